using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// A cockpit lever: its travel, axis and aircraft.
	/// </summary>
	public class LeverCockpit : MonoBehaviour {

		public float maxLever;
		public Vector3 axisTranslate;
		public int cockpitType;
		public GameObject aircraft;
	}
}
