using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Wing animation.
	/// </summary>
	public class WingManager : MonoBehaviour {

		public string animationName;
	}
}
