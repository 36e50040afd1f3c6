using UnityEngine;

namespace Garrario
{
	/// <summary>
	/// HUD button that switches the autopilot on and off.
	/// </summary>
	public class HUDAutoPilot : MonoBehaviour
	{
		public static bool autoPilotOn;

		public void BtnAutoPilot () {
			autoPilotOn = !autoPilotOn;
		}
	}
}
