/*
 * Plain data holder pairing a position and rotation with a distance.
 */
using UnityEngine;

public class RingPosition {

	public Vector3 position;
	public Quaternion rotation;
	public float distance;

}
