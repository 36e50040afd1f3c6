using UnityEngine;

/// <summary>
/// Keeps the skybox centred under the aircraft.
/// </summary>
public class cubemapFollowPlane : MonoBehaviour {

	Transform plane;

	public void Start () {
		plane = FindObjectOfType<TGPlaneControl>().transform;
	}

	void Update () {
		if(plane != null) transform.position = new Vector3(plane.position.x, transform.position.y, plane.position.z);
	}
}
