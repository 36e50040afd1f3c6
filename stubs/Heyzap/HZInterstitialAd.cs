// Stand-in for the Heyzap ads SDK (HZInterstitialAd): a fetch is always available; Show tells "show", then "hide".
namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		static readonly HZAdChannel channel = new HZAdChannel();

		public static void SetDisplayListener(AdDisplayListener l)
		{
			channel.Listen(l == null ? null : new System.Action<string, string>(l));
		}

		public static void Fetch()
		{
			channel.Tell("available");
		}

		public static void Show()
		{
			channel.Tell("show", "hide");
		}
	}
}
