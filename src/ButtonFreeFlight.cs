/*
 * Starts a free flight with the airplane and mission held by the scene's ButtonPlay. An unowned
 * airplane opens the "packall" purchase, zero fuel shows the fuel offer, and otherwise the choice
 * is recorded and BuildAircraft is loaded through the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonFreeFlight : MonoBehaviour
{
    private MenuController menuController;

    private ButtonPlay buttonPlay;

    // Use this for initialization
    private void Start()
    {
        menuController = FindObjectOfType<MenuController>();
        buttonPlay = FindObjectOfType<ButtonPlay>();
    }

    public void OnClick()
    {
        Time.timeScale = 1;
        if (buttonPlay.selectedAirplane != null && buttonPlay.selectedAirplane.owned == false)
        {
            buttonPlay.inAppManager.StartPurchase("packall");
            return;
        }
        if (PlayerPrefsHelper.GetFuel() > 0)
        {
            if (buttonPlay.selectedAirplane != null && buttonPlay.selectedMission != null)
            {
                // The mission name is split on '_' and its third part is saved as the city, so the
                // name needs at least three parts.
                PlayerPrefsHelper.SetLastCity(buttonPlay.selectedMission.name.Split('_')[2]);
                PlayerPrefsHelper.SetLastAirplane(buttonPlay.airplaneGroups.GetSelectedAirplaneGroupName(), buttonPlay.airplaneGroups.GetSelectedAirplaneName());
                TGMediation.AddRewardCount(-1);
                menuController.setPush();
                LoadingScene.SceneToLoad = "BuildAircraft";
                // Replacing missionTypes with an empty list is what sets this apart from
                // ButtonPlay.Play; it changes the selected mission object itself.
                buttonPlay.selectedMission.missionTypes = new System.Collections.Generic.List<DefinitionMission.MissionType>();
                TGGameManager.currentMission = buttonPlay.selectedMission;
                TGGameManager.currentAirplane = buttonPlay.selectedAirplane;
                Application.LoadLevel("Loading");
            }
            return;
        }

        buttonPlay.FuelOffer.SetActive(true);
    }
}
