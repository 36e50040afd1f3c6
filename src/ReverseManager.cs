using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Thrust reverser sound and animation.
	/// </summary>
	public class ReverseManager : MonoBehaviour {

		public AudioSource reverseSound;
		public string animationName;
		public float speed;
	}
}
