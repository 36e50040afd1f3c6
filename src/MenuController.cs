/*
 * Sets up the main menu scene. Awake finds and hides the error and quit panels and the city plus
 * image, and builds sprite lookups keyed by lower-cased, trimmed names. It then fixes
 * leftOffsetPixels at -78 and canvasX at 2560, loads and sorts the city list, and has the
 * airplane-group and city containers build their buttons from those values. Start then schedules
 * an interstitial, hides the offer and fuel buttons for owned products, and credits fuel for time
 * spent away. Purchase callbacks, the fuel reminder and the plane-size buttons go through the
 * public methods.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class MenuController : MonoBehaviour
{
	[HideInInspector]
	public bool hasMultipleAirplaneGroups;

	public Sprite[] airplaneTextures;
	public Sprite[] citiesTextures;
	public Sprite[] missionNumberSprites;
	public Sprite upperOwnedImage;
	public Sprite upperBuyImage;
	public Sprite lowerOwnedImage;
	public Sprite lowerBuyImage;
	public Sprite doneMissionSprite;
	public Sprite landDoneMissionSprite;

	public UnityEngine.UI.Text[] txtSizesPlane;
	public float[] sizesPlane;
	public GameObject offerButton;
	public GameObject buttonFuelImg;

	public GameObject[] buttonsScale;
	public Sprite[] scaleImgs;

	[HideInInspector]
	public Dictionary<string, Sprite> airplaneTexturesDictionary;
	[HideInInspector]
	public Dictionary<string, Sprite> citiesTexturesDictionary;
	/// <summary>
	/// Static, so the list is shared beyond this object; Awake replaces it on each menu load.
	/// </summary>
	[HideInInspector]
	public static List<DefinitionCity> citiesDefinitions;

	public GameObject airplaneGroupButtonTemplate;
	public GameObject cityButtonTemplate;

	public GameObject airplanesContainerTemplate;
	public GameObject missionsContainerTemplate;
	public GameObject lockedImagePrefab;

	/// <summary>
	/// Set in Awake and passed to the containers as the gap between buttons.
	/// </summary>
	[HideInInspector]
	public int leftOffsetPixels;
	/// <summary>
	/// Canvas width in UI units, read by other scripts as the right edge of the visible area.
	/// </summary>
	[HideInInspector]
	public int canvasX;

	[HideInInspector]
	public GameObject imageCityPlus;

	[HideInInspector]
	public Dictionary<string, MenuButtonCity> citiesButtonsBundles;
	[HideInInspector]
	public Dictionary<string, MenuButtonAirplane> airplanesButtonsBundles;

	private ButtonPlay buttonPlay;
	/// <summary>
	/// Stays false while Awake builds buttons, so purchase callbacks in that window only save the
	/// receipt.
	/// </summary>
	private bool enableInAppCallback;

	[HideInInspector]
	public GameObject offerScreen;
	[HideInInspector]
	public GameObject fuelScreen;
	[HideInInspector]
	public GameObject errormessage;

	public GameObject iOSSubscriptionButton;
	public GameObject AndroidSubscriptionButton;

	void Start()
	{
		this.Invoke("ShowInterstitial", 0.2f);

		InAppManager.CheckPremium();

		// A stored 1 under the all-pack product's Id hides the offer button; the premium
		// subscription's hides the fuel button.
		if (PlayerPrefs.GetInt(Unibiller.GetPurchasableItemById(InAppManager.GetProductBundleId("packall")).Id) == 1)
		{
			offerButton.SetActive(false);
		}
		if (PlayerPrefs.GetInt(Unibiller.GetPurchasableItemById(InAppManager.GetProductBundleId("premiumsubscribe")).Id) == 1)
		{
			buttonFuelImg.SetActive(false);
		}

		checkPush();
	}

	private GameObject errorMessage;
	private GameObject quitMessage;

	public void QuitGame()
	{
		Application.Quit();
	}

	private void ShowInterstitial()
	{
		TGMediation.ShowInterstitial();
	}

	void Awake()
	{
		// GameObject.Find returns only active objects, so these panels must start active in the
		// scene; they are hidden at once and kept for later.
		errorMessage = GameObject.Find("ErrorDialogPanel");
		errorMessage.SetActive(false);
		quitMessage = GameObject.Find("QuitDialogPanel");
		quitMessage.SetActive(false);

		TGMediation.HideBanner();

		this.enableInAppCallback = false;

		InAppManager.OwnProducts();

		this.buttonPlay = GameObject.FindObjectOfType<ButtonPlay>();
		this.imageCityPlus = GameObject.Find("ImageCityPlus");
		this.imageCityPlus.SetActive(false);

		this.airplaneTexturesDictionary = new Dictionary<string, Sprite>();
		this.citiesTexturesDictionary = new Dictionary<string, Sprite>();
		this.citiesButtonsBundles = new Dictionary<string, MenuButtonCity>();
		this.airplanesButtonsBundles = new Dictionary<string, MenuButtonAirplane>();

		// Add throws if two sprites share the same lower-cased, trimmed name.
		for (int i = 0; i < this.airplaneTextures.Length; i++)
		{
			this.airplaneTexturesDictionary.Add(this.airplaneTextures[i].name.ToLower().Trim(), this.airplaneTextures[i]);
		}
		for (int i = 0; i < this.citiesTextures.Length; i++)
		{
			this.citiesTexturesDictionary.Add(this.citiesTextures[i].name.ToLower().Trim(), this.citiesTextures[i]);
		}

		TGMediation.ResumeGame();

		// These must be set before LoadAirplaneGroups and LoadCities below receive them.
		this.leftOffsetPixels = -78;
		this.canvasX = 2560;
		
		MenuController.citiesDefinitions = new List<DefinitionCity>();
		TextAsset citiesXML = Resources.Load("Menu/Data/Cities/Cities") as TextAsset;
		ObjectDefinition.LoadXmlIntoList(citiesXML.text, MenuController.citiesDefinitions);
		MenuController.citiesDefinitions.Sort((DefinitionCity city1, DefinitionCity city2) => { return city1.menuOrder.CompareTo(city2.menuOrder); });

		GameObject.FindObjectOfType<MenuContainerAirplaneGroups>().LoadAirplaneGroups(this.leftOffsetPixels, this.canvasX);
		GameObject.FindObjectOfType<MenuContainerCities>().LoadCities(this.leftOffsetPixels, this.canvasX);
		
		this.enableInAppCallback = true;

		iOSSubscriptionButton.SetActive(false);
		AndroidSubscriptionButton.SetActive(true);
	}

	public string GetSelectedAirplaneName()
	{
		return this.buttonPlay.GetSelectedAirplane();
	}
	
	public void ShowErrorMessage(string message)
	{
		errorMessage.SetActive(true);
		errorMessage.transform.GetComponentInChildren<Text>().text = message;
	}

	public void UpdatePurchaseInfo(string bundleId, string receipt)
	{
		// The receipt is always saved; button state changes only after Awake has finished, and
		// city bundles are checked before airplane bundles.
		PlayerPrefsHelper.SetItemReceipt(bundleId, receipt);

		if (this.enableInAppCallback)
		{
			if (this.citiesButtonsBundles.ContainsKey(bundleId))
			{
				Debug.Log (bundleId);
				this.citiesButtonsBundles[bundleId].SetItemPurchased();
			}
			else if (this.airplanesButtonsBundles.ContainsKey(bundleId))
			{
				this.airplanesButtonsBundles[bundleId].SetItemPurchased();
			}
		}
	}

	public void setPush()
	{
		// A flag of 1 means a reminder was already scheduled, so it is cancelled before a new one
		// is sent.
		if (PlayerPrefs.GetInt("PUSHCHECK") == 1)
		{
			LocalNotification.CancelNotification(1);
		}
		else
		{
			PlayerPrefs.SetInt("PUSHCHECK", 1);
		}

		// Example: 7 units of fuel store 3, so the reminder fires after 3 * 3600 seconds; a full
		// tank sends nothing.
		PlayerPrefs.SetInt("PUSHGAS", (PlayerPrefsHelper.GetFuel() - 10) * -1);
		int gas = PlayerPrefs.GetInt("PUSHGAS") * 3600;
		if(gas>0)
		{
			LocalNotification.SendNotification(1, gas, "RC Flight Simulator", "Your fuel is complete! come back now to play RC Flight Simulator.", new Color32(0xff, 0x44, 0x44, 255), true, true, true, "app_icon");
		}

		// Saved as file-time ticks so checkPush can measure the time away.
		System.DateTime stime = System.DateTime.Now;
		long ltime = stime.ToFileTime();
		string str_ltime = ltime.ToString();
		PlayerPrefs.SetString("PUSHTIME", str_ltime);
	}

	private void checkPush()
	{
		// Runs only after setPush has set the flag; clearing it keeps the same absence from being
		// credited twice.
		if (PlayerPrefs.GetInt("PUSHCHECK") == 1)
		{
			string str_ltime = PlayerPrefs.GetString("PUSHTIME");
			System.DateTime sNowTime = System.DateTime.Now;
			long lNowTime = sNowTime.ToFileTime();
			
			// A missing time counts as now, which credits zero hours.
			if (str_ltime == string.Empty)
				str_ltime = lNowTime.ToString();
			
			long lLastTime = long.Parse(str_ltime);
			
			DateTime stime1 = DateTime.FromFileTime(lLastTime);
			DateTime stime2 = DateTime.FromFileTime(lNowTime);
			TimeSpan interval = stime2 - stime1;
			
			ButtonFuel buttonFuel = GameObject.FindObjectOfType<ButtonFuel>();
			
			PlayerPrefs.SetInt("PUSHCHECK", 0);
			// One unit per whole hour away; partial hours are dropped.
			TGMediation.AddRewardCount((int)interval.TotalHours);
			buttonFuel.UpdateFuel();
		}
	}

	/// <summary>
	/// Highlights only the clicked scale button and saves its size under "scale"; sizesPlane needs
	/// an entry for every button index.
	/// </summary>
	public void btnSize(int clickedId)
	{
		for( int i =0; i < buttonsScale.Length; i++)
		{
			if( i == clickedId )
			{
				this.buttonsScale[i].gameObject.GetComponent<Image>().sprite = this.scaleImgs[1];
				PlayerPrefs.SetFloat("scale", this.sizesPlane[i]);
			}
			else 
			{
				this.buttonsScale[i].gameObject.GetComponent<Image>().sprite = this.scaleImgs[0];
			}
		}
	}
}
