using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// A wheel that turns as the aircraft rolls.
	/// </summary>
	public class RotatingWheels : MonoBehaviour {

		public TGPlaneControl planeControl;
		public GameObject aircraft;
	}
}
