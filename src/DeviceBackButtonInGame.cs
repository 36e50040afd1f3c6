/*
 * Maps the back key during play to one action per press. In order, it closes the description panel
 * through MissionController, hides the leave-game panel, or toggles the pause menu through
 * HUDInfoMinimap and PauseScript.
 */
using UnityEngine;

public class DeviceBackButtonInGame : MonoBehaviour
{
	private HUDInfoMinimap hudInfo;
	public PauseScript pauseSC;
	public GameObject panelDescription;
	public GameObject leaveGamePanel;
	MissionController missionController;
	void Start () {
		hudInfo = FindObjectOfType(typeof(HUDInfoMinimap)) as HUDInfoMinimap;
		missionController = FindObjectOfType<MissionController>();
	}

	void performAcition(){
		if (panelDescription.activeSelf) {
				missionController.BtnClose ();
		}else if (leaveGamePanel.activeSelf) {
				leaveGamePanel.SetActive (false);
		} else {	
			if (!hudInfo.PauseMenu.activeSelf) {
					hudInfo.AbrirPause ();
			} else {
					pauseSC.ResumeGame ();
			}
		}
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) performAcition();
	}
}
