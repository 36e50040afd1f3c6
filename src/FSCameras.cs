/*
 * Declares a MonoBehaviour whose Start and Update are empty.
 */
using UnityEngine;

public class FSCameras : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
