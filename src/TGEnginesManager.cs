using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Engine sounds and views of a built aircraft: holds its camera rig.
	/// </summary>
	public class TGEnginesManager : MonoBehaviour {

		public GameObject cameras;
	}
}
