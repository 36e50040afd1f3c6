/*
 * Holds the menu's current mission and airplane selection and starts play with them. Menu code
 * sets the selection through SetSelectedMission and SetSelectedAirplane, which also update the
 * button's caption and sprite. Play then opens the "packall" purchase for an unowned airplane,
 * shows FuelOffer when fuel is zero, or stores the choice in TGGameManager's static fields and
 * loads BuildAircraft through the Loading scene. ButtonFreeFlight reads the same public fields.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ButtonPlay : MonoBehaviour {

    [HideInInspector]
    public DefinitionMission selectedMission;

    [HideInInspector]
    public DefinitionAirplane selectedAirplane;

    private Text buttonText;

    [HideInInspector]
    public InAppManager inAppManager;

    /// <summary>
    /// Set once loading begins, so later Play calls do nothing; only Start resets it.
    /// </summary>
    private bool clicked = false;

    private MenuController menuController;

    [HideInInspector]
    public MenuContainerAirplaneGroups airplaneGroups;

    public Sprite ownedSprite;
    public Sprite downloadSprite;
    public Sprite buySprite;

    private Image currentBackground;
    public GameObject FuelOffer;

    private Text missionText;

    public Text freeFlightText;

    // Use this for initialization
    void Start () {
        airplaneGroups = FindObjectOfType<MenuContainerAirplaneGroups>();
        menuController = FindObjectOfType<MenuController>();
        currentBackground = GetComponent<Image>();
        clicked = false;
        buttonText = GameObject.Find("TextButtonPlay").GetComponent<Text>();
         inAppManager = FindObjectOfType<InAppManager>();
         missionText = GetComponent<Transform>().FindChild("TextPlayMission").GetComponent<Text>();
    }

    void OnEnable()
    {
        // Restores normal time scale whenever the button becomes enabled.
        Time.timeScale = 1;
    }

    public void Play () {
        Time.timeScale = 1;
        if (!clicked)
        {
            if (selectedAirplane != null && selectedAirplane.owned == false)
            {
                 inAppManager.StartPurchase("packall");
                return;
            }

            // With fuel but no airplane or no mission selected, Play does nothing and clicked
            // stays false, so a later click can still start.
            if (PlayerPrefsHelper.GetFuel() > 0)
            {
                if (selectedAirplane != null && selectedMission != null)
                {
                    PlayerPrefsHelper.SetLastCity(this.selectedMission.name.Split('_')[2]);
                    PlayerPrefsHelper.SetLastAirplane(airplaneGroups.GetSelectedAirplaneGroupName(), airplaneGroups.GetSelectedAirplaneName());
                    TGMediation.AddRewardCount(-1);
                    menuController.setPush();
                    clicked = true;
                    LoadingScene.SceneToLoad = "BuildAircraft";
                    TGGameManager.currentMission = this.selectedMission;
                    TGGameManager.currentAirplane = this.selectedAirplane;
                    Application.LoadLevel("Loading");
                }
            }
            else
            {
                FuelOffer.SetActive(true);
            }
            
        }
        
	}

    /// <summary>
    /// The mission name is read as '_'-separated parts. Part 2 selects the city in
    /// MenuController.citiesDefinitions by trimmed, case-insensitive name, and part 1 is appended,
    /// so "M_07_Town" shows "&lt;Town display name&gt; - 07". First() throws if no city name
    /// matches.
    /// </summary>
    public void SetSelectedMission(DefinitionMission mission)
    {
        selectedMission = mission;

        if (mission != null)
        {
            missionText.text = MenuController.citiesDefinitions.Where( c => c.name.ToLower().Trim() == selectedMission.name.Split('_')[2].ToLower().Trim() ).First().displayName
                                    + " - " + selectedMission.name.Split('_')[1];

            freeFlightText.text = MenuController.citiesDefinitions.Where(c => c.name.ToLower().Trim() == selectedMission.name.Split('_')[2].ToLower().Trim()).First().displayName;
        }
        else
        {
            missionText.text = string.Empty;
        }
        
    }

    /// <summary>
    /// A null airplane is ignored, and the previous selection and caption stay.
    /// </summary>
    public void SetSelectedAirplane(DefinitionAirplane airplane)
    {
        if (airplane == null)
            return;

        selectedAirplane = airplane;

        if (airplane != null && airplane.owned == false)
        {
            // Not owned
            if (airplane.price == null || airplane.price.Trim().Length == 0)
            {
                buttonText.text = "$";
            }
            else
            {
                buttonText.text = airplane.price;
            }

            // Change to buy sprite
            currentBackground.sprite = buySprite;
        }
        else
        {
            // Change to owned sprite
            buttonText.text = string.Empty;
            currentBackground.sprite = ownedSprite;
        }
    }

    /// <summary>
    /// Sets the caption directly and picks the sprite from the two flags. Owned and downloaded
    /// gives ownedSprite, owned but not downloaded gives downloadSprite, and not owned gives
    /// buySprite whatever downloaded is.
    /// </summary>
    public void SetTextAndImage(string text, bool owned, bool downloaded)
    {
        buttonText.text = text;
        if (owned && downloaded)
        {
            // Change to owned sprite
            currentBackground.sprite = ownedSprite;
        }
        else if (owned && !downloaded)
        {
            // Change to download sprite
            currentBackground.sprite = downloadSprite;
        }
        else
        {
            // Change to buy sprite
            currentBackground.sprite = buySprite;
        }
    }

    /// <summary>
    /// Returns the selected airplane's name, or an empty string when nothing is selected.
    /// </summary>
    public string GetSelectedAirplane()
    {
        if (selectedAirplane != null)
        {
            return selectedAirplane.name;
        }

        return string.Empty;
    }
}
