using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the name of the current aircraft.
/// </summary>
public class HUDExtra : MonoBehaviour {

	public Text aircraftText;

	public void Start () {
		aircraftText.text = FindObjectOfType<TGPlaneControl>().name;
	}
}
