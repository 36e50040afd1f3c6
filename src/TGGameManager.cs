/*
 * Ends the current mission. On success it records a status for the static current airplane and
 * mission and unlocks the next-numbered mission, then it returns to MenuScene through the Loading
 * scene. ButtonPlay sets the static fields before the scene load, and as statics they keep their
 * values across scenes.
 */
using UnityEngine;

public class TGGameManager : MonoBehaviour
{
    public bool airplaneFinishedTheMission = false;

    public static DefinitionMission currentMission = null;

    public static DefinitionAirplane currentAirplane = null;

    private void Start()
    {
        TGMediation.ResumeGame();
    }

    public void FinishMission(bool success, bool isLanded)
    {
        Time.timeScale = 1;
        airplaneFinishedTheMission = true;
        if (success == true)
        {
            // Names starting with "Mission_00_" record and unlock nothing, but they still add to
            // the reward count below.
            if (currentMission.name.StartsWith("Mission_00_") == false)
            {
                if (isLanded == true)
                {
                    PlayerPrefsHelper.SetMissionStatus(currentAirplane.name, currentMission.name, MissionStatus.LandCompleted);
                }
                else
                {
                    PlayerPrefsHelper.SetMissionStatus(currentAirplane.name, currentMission.name, MissionStatus.Completed);
                }

                // The name parts are prefix, number and city. "Mission_09_Town" unlocks
                // "Mission_10_Town", "Mission_03_Town" unlocks the zero-padded "Mission_04_Town",
                // and number 20 unlocks nothing because 21 is not below 21.
                string[] stringSplit = currentMission.name.Split('_');
                int missionNumber = int.Parse(stringSplit[1]);
                missionNumber += 1;
                if (missionNumber < 21)
                {
                    string missionNumberString = (missionNumber < 10) ? "0" + missionNumber : "" + missionNumber;
                    PlayerPrefsHelper.SetMissionStatus(currentAirplane.name, stringSplit[0] + "_" + missionNumberString + "_" + stringSplit[2], MissionStatus.Unlocked);
                }
            }
        }
        if (success)
        {
            TGMediation.AddRewardCount(1);
        }

        LoadingScene.SceneToLoad = "MenuScene";
        Application.LoadLevel("Loading");
    }

    public bool CanFinishMission()
    {
        return !airplaneFinishedTheMission;
    }
}
