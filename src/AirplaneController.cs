using UnityEngine;

/// <summary>
/// Turns the control surfaces by the stick inputs (-1..1) times their max angles: ailerons in
/// opposite directions, the spoiler of the wing that goes down rising with them.
/// </summary>
public class AirplaneController : MonoBehaviour {

	public float inputAileron, inputElevator, inputRudder;
	public GameObject[] aileronsLeft, aileronsRight, elevatorsLeft, elevatorsRight, rudders, spoilersLeft, spoilersRight;
	public Vector3 aileronAxis, elevatorAxis, rudderAxis, spoilersAxis;
	public float surfaceMaxAngle, rudderMaxAngle, spoilerMaxAngle;
	public string[] animationNames;
	public float[] animationTimes;

	void FixedUpdate () {
		turn(aileronsLeft, aileronAxis, inputAileron * surfaceMaxAngle);
		turn(aileronsRight, aileronAxis, -inputAileron * surfaceMaxAngle);
		turn(elevatorsLeft, elevatorAxis, inputElevator * surfaceMaxAngle);
		turn(elevatorsRight, elevatorAxis, inputElevator * surfaceMaxAngle);
		turn(rudders, rudderAxis, inputRudder * rudderMaxAngle);
		turn(spoilersLeft, spoilersAxis, Mathf.Max(0, -inputAileron) * spoilerMaxAngle);
		turn(spoilersRight, spoilersAxis, Mathf.Max(0, inputAileron) * spoilerMaxAngle);
	}

	void turn (GameObject[] surfaces, Vector3 axis, float angle) {
		for(int i = 0; i < surfaces.Length; i++){
			surfaces[i].transform.localRotation = Quaternion.Euler(axis * angle);
		}
	}
}
