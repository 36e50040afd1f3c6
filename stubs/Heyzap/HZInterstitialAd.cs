// Stand-in for the Heyzap ads SDK (HZInterstitialAd): a fetch is always available; Show tells "show", then "hide".
namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		static AdDisplayListener listener;

		public static void SetDisplayListener(AdDisplayListener l)
		{
			listener = l;
		}

		public static void Fetch()
		{
			Tell("available");
		}

		public static void Show()
		{
			Tell("show");
			Tell("hide");
		}

		static void Tell(string state)
		{
			if (listener != null)
			{
				listener(state, "default");
			}
		}
	}
}
