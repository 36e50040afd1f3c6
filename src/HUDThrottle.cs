using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the throttle set on the sticks.
/// </summary>
public class HUDThrottle : MonoBehaviour {

	public Text throttleText;

	public void Start () {
		Update();
	}

	void Update () {
		throttleText.text = (int)(Joystick3DLeft.JoyThrottle * 100) + "%";
	}
}
