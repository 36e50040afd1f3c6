using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Gear lever.
	/// </summary>
	public class LEVERGear : LeverCockpit {
	}
}
