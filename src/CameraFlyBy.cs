using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Fly-by camera placed by the aircraft's size.
	/// </summary>
	public class CameraFlyBy : MonoBehaviour {

		public float aircraftSize;
		public GameObject aircraft;
	}
}
