using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Landing gear sound and animation.
	/// </summary>
	public class GearManager : MonoBehaviour {

		public AudioSource gearSound;
		public string animationName;
		public float speed;
	}
}
