using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Camera that looks at the aircraft.
	/// </summary>
	public class TGSmoothLookAt : MonoBehaviour {

		public Transform target;
	}
}
