using UnityEngine;

/// <summary>
/// Camera button: switches between the chase camera (0) and the tower camera (1).
/// </summary>
public class HUDCamera : MonoBehaviour {

	public static int idCamera;
	CameraTower tower;

	public void Start () {
		tower = FindObjectOfType<CameraTower>();
	}

	public void ChangeCamera () {
		idCamera = idCamera == 0 ? 1 : 0;
		tower.GetComponent<Camera>().enabled = idCamera == 1;
	}
}
