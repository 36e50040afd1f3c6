using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Animates the control surfaces; holds the flap angles.
	/// </summary>
	public class TGControlAnimator : MonoBehaviour {

		public float[] flapangles;
	}
}
