/*
 * Declares a MonoBehaviour whose Start and Update are empty.
 */
using UnityEngine;

public class FSWheels : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
