using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the aircraft's altitude beside the minimap and opens the pause menu.
/// </summary>
public class HUDInfoMinimap : MonoBehaviour {

	public GameObject PauseMenu;
	public Text altitudeText;
	Transform plane;

	public void Start () {
		plane = FindObjectOfType<TGPlaneControl>().transform;
	}

	void Update () {
		if(plane != null) altitudeText.text = (int)plane.position.y + " m";
	}

	public void AbrirPause () {
		PauseMenu.SetActive(true);
	}
}
