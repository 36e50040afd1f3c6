using UnityEngine;

/// <summary>
/// Circles lookObject about the world up axis at speed degrees per second; a negative speed
/// reverses the direction.
/// </summary>
public class RotateAround : MonoBehaviour {
	public GameObject lookObject;
	public float speed = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(lookObject){
			transform.RotateAround(lookObject.transform.position, Vector3.up, -speed * Time.deltaTime);
		}
	}
}
