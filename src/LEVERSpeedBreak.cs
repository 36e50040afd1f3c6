using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Speed brake lever.
	/// </summary>
	public class LEVERSpeedBreak : LeverCockpit {
	}
}
