using UnityEngine;

/// <summary>
/// Switches on the HUD scripts once an aircraft is in the scene.
/// </summary>
public class HUDBotoes : MonoBehaviour {

	public MonoBehaviour[] scripts;

	public void ativarScripts () {
		for(int i = 0; i < scripts.Length; i++){
			scripts[i].enabled = true;
		}
	}
}
