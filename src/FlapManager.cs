using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Flap positions, their sounds and animation.
	/// </summary>
	public class FlapManager : MonoBehaviour {

		public float[] flaps;
		public AudioSource flapSound;
		public AudioSource dingSound;
		public string animationName;
	}
}
