// Stand-in for the Heyzap ads SDK (HZBannerShowOptions): where the banner goes.
namespace Heyzap
{
	public class HZBannerShowOptions
	{
		public string Position = "bottom";
	}
}
