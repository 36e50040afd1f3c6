using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Gear animation of the base prefab; the constructor removes it.
	/// </summary>
	public class TGGearAnimation : MonoBehaviour {
	}
}
