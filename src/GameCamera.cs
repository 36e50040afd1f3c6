using UnityEngine;

/// <summary>
/// Main camera: chases the aircraft from behind and above.
/// </summary>
public class GameCamera : MonoBehaviour {

	public float distance = 15, height = 4;
	Transform plane;

	void LateUpdate () {
		if(plane == null){
			TGPlaneControl current = FindObjectOfType<TGPlaneControl>();
			if(current == null) return;
			plane = current.transform;
		}
		transform.position = plane.position + Quaternion.Euler(0, plane.eulerAngles.y, 0) * new Vector3(0, height, -distance);
		transform.LookAt(plane);
	}
}
