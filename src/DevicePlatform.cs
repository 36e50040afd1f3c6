using UnityEngine;

namespace Garrario
{
	/// <summary>
	/// Tells whether the game runs on a phone or tablet.
	/// </summary>
	public static class DevicePlatform
	{
		public static bool IsMobile () {
			return Application.isMobilePlatform;
		}
	}
}
