/*
 * Moves this object with objeto each frame while keeping its starting offset. Start stores the
 * initial position and Euler angles as offsets, then unparents the object. Update adds those
 * offsets to the target's current values.
 */
using UnityEngine;

public class FollowAircraft : MonoBehaviour {

	public GameObject objeto;

	Vector3 firstPosition;
	Vector3 firstRotation;

	Vector3 deslocPosition = Vector3.zero;
	Vector3 deslocRotation = Vector3.zero; 

	void Start () {
		firstPosition = transform.position;
		firstRotation = transform.localEulerAngles;
		gameObject.transform.parent = null;
	}
	
	// Update is called once per frame
	void Update () {
		if( objeto != null){
			deslocPosition.x = firstPosition.x + objeto.transform.position.x;
			deslocPosition.y = firstPosition.y + objeto.transform.position.y;
			deslocPosition.z = firstPosition.z +  objeto.transform.position.z;
			// Angles add per axis: an offset of 10 on a target at 355 gives 365, which Unity
			// treats as 5.
			deslocRotation.x = firstRotation.x + objeto.transform.localEulerAngles.x;
			deslocRotation.y = firstRotation.y + objeto.transform.localEulerAngles.y;
			deslocRotation.z = firstRotation.z + objeto.transform.localEulerAngles.z;
			transform.position = deslocPosition;
			transform.localEulerAngles = deslocRotation;
		}
	}
}
