using UnityEngine;

/// <summary>
/// Camera standing at the field that watches the aircraft.
/// </summary>
public class CameraTower : MonoBehaviour {

	public Transform plane;

	public void enable () {
		GetComponent<Camera>().enabled = true;
	}

	void LateUpdate () {
		if(plane != null) transform.LookAt(plane);
	}
}
