using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Cockpit camera with the cabin meshes it shows.
	/// </summary>
	public class CameraCockpit : MonoBehaviour {

		public GameObject cabine;
		public GameObject cabineLow;
	}
}
