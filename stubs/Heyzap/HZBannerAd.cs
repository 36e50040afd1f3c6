// Stand-in for the Heyzap ads SDK (HZBannerAd): a 320x50 banner that loads at once ("available"), then "show";
// Hide tells "hide"; its dimensions are known while it is shown.
using UnityEngine;

namespace Heyzap
{
	public static class HZBannerAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		static readonly HZAdChannel channel = new HZAdChannel();
		static HZBannerShowOptions shown;

		public static void SetDisplayListener(AdDisplayListener l)
		{
			channel.Listen(l == null ? null : new System.Action<string, string>(l));
		}

		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			shown = options;
			channel.Tell("available", "show");
		}

		public static void Hide()
		{
			if (shown != null)
			{
				shown = null;
				channel.Tell("hide");
			}
		}

		public static void Destroy()
		{
			shown = null;
		}

		public static bool GetCurrentBannerDimensions(out Rect banner)
		{
			banner = new Rect(0, 0, 0, 0);
			if (shown == null)
			{
				return false;
			}
			banner = new Rect(0, shown.Position == "top" ? 0 : Screen.height - 50, 320, 50);
			return true;
		}
	}
}
