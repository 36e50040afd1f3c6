using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Flap lever.
	/// </summary>
	public class LEVERFlap : LeverCockpit {
	}
}
