/*
 * Declares a MonoBehaviour whose Start and Update are empty.
 */
using UnityEngine;

public class FSDynamics : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
