using UnityEngine;

/// <summary>
/// Crash of the aircraft: marks it destroyed, stops it and lets ResetAirplane prepare the reset.
/// </summary>
public class TGDestroyAircraft : MonoBehaviour {

	public bool isDestroyed;
	public Material aircraftMaterial;

	public void DestroyAirplane () {
		isDestroyed = true;
		Debug.Log ("TGDestroyAircraft: aircraft destroyed");
		Rigidbody body = FindObjectOfType<TGPlaneControl>().GetComponent<Rigidbody>();
		body.velocity = Vector3.zero;
		body.angularVelocity = Vector3.zero;
		body.isKinematic = true;
		FindObjectOfType<ResetAirplane>().loadInDestroy();
	}
}
