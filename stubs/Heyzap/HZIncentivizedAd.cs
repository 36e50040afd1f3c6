// Stand-in for the Heyzap ads SDK (HZIncentivizedAd): a fetch is always available; Show tells "show", then
// "incentivized_result_complete" (watched to the end), then "hide".
namespace Heyzap
{
	public static class HZIncentivizedAd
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
			Tell("incentivized_result_complete");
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
