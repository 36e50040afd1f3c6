using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Air traffic control dialog of the flight HUD: shows a title and a message for a while.
/// </summary>
public class HUDATC : MonoBehaviour {

	public GameObject dialog;
	public Text dialogTitle;
	public Text dialogText;

	public void setDialogMissionComplete(int milliseconds, string title, string text){
		dialogTitle.text = title;
		dialogText.text = text;
		dialog.SetActive(true);
		CancelInvoke("HideDialog");
		Invoke("HideDialog", milliseconds / 1000f);
	}

	void HideDialog(){
		dialog.SetActive(false);
	}
}
