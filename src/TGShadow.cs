using UnityEngine;

/// <summary>
/// The aircraft's shadow on the ground: follows the plane, and goes when the plane crashes.
/// </summary>
public class TGShadow : MonoBehaviour {

	public Transform plane;
	TGDestroyAircraft destroyAircraft;

	void Start () {
		destroyAircraft = FindObjectOfType<TGDestroyAircraft>();
	}

	void Update () {
		if(destroyAircraft.isDestroyed){
			Destroy(gameObject);
		}else if(plane != null){
			transform.position = new Vector3(plane.position.x, transform.position.y, plane.position.z);
		}
	}
}
