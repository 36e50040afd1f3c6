/*
 * Data only: the column's base and turning objects, paired with JOYSTICK_BASE and JOYSTICK_TURN
 * parts, and its type.
 */
using UnityEngine;

namespace Thetis.USIM {

	/// <summary>
	/// Cockpit control column.
	/// </summary>
	public class JoystickCockpit : MonoBehaviour {

		public const int JOYSTICK_CESSNA = 0;

		public GameObject joystickBase;
		public GameObject joystickTurn;
		public int JOYSTICK_TYPE;
		public float maxBase;
	}
}
