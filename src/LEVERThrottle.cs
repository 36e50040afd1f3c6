using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Throttle lever.
	/// </summary>
	public class LEVERThrottle : LeverCockpit {
	}
}
