/*
 * Handles the Escape (back) key in the menu. If no dialog is open, it shows the close-game prompt;
 * otherwise it hides every open dialog. The first check runs before anything is hidden, so one
 * press never both closes a dialog and opens the prompt.
 */
using UnityEngine;

public class DeviceBackButton : MonoBehaviour
{
	public GameObject OffersScreen;
	public GameObject FuelScreen;
	public GameObject CloseGameScreen;
	public GameObject ErrorDialogPanel;

	void performAcition(){
		if (!CloseGameScreen.activeSelf && !OffersScreen.activeSelf && !FuelScreen.activeSelf && !ErrorDialogPanel.activeSelf){
			CloseGameScreen.SetActive(true);
		}else if (CloseGameScreen.activeSelf){	
			CloseGameScreen.SetActive(false);
		}

		if (OffersScreen.activeSelf){
			OffersScreen.SetActive(false);
		}

		if (FuelScreen.activeSelf){
			FuelScreen.SetActive(false);
		}

		if (ErrorDialogPanel.activeSelf){
			ErrorDialogPanel.SetActive(false);
		}
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) performAcition();
	}
}
