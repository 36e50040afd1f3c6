using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Orbit camera around the aircraft.
	/// </summary>
	public class TGMouseOrbit : MonoBehaviour {

		public Transform target;
		public float distance;
	}
}
