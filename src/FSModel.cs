/*
 * Declares a MonoBehaviour whose Start and Update are empty.
 */
using UnityEngine;

public class FSModel : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
