using UnityEngine;

/// <summary>
/// State of the HUD's flap, gear and smoke buttons for the current aircraft.
/// </summary>
public class HUDControl : MonoBehaviour {

	public Sprite[] flapBtnOnOff;
	public bool flapIsOn, gearIsOn, smokeIsOn;
	AircraftInfo aircraft;

	public void findAircraft () {
		aircraft = FindObjectOfType<AircraftInfo>();
	}

	public void ReassignPlane () {
		findAircraft();
	}
}
