// Stand-in for the Heyzap ads SDK (HeyzapAds): starting it needs no network here.
namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisherId, int options)
		{
		}
	}
}
