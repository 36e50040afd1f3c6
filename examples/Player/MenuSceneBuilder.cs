/*
 * Builds the main menu scene in code, creating the objects, template prefabs and button bindings
 * that the menu scripts use. On the first load only, when no InAppManager exists, it creates the
 * billing manager, the ad mediation object and the screen fade. Later loads reuse the existing
 * InAppManager for the purchase buttons. The fuel, play and free flight buttons come first, then
 * MenuController with its list containers, sprites and templates, then the size buttons, offers,
 * dialogs, control layout and showcase, and StoreObjects.Build runs last. The helpers at the end
 * create RectTransform-based UI objects and wire Button clicks to named methods.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// <summary>
	/// Scene "MenuScene": the menu canvas with the objects, inspector values, templates and button calls that
	/// MenuController, the list containers, the play, free flight and fuel buttons, the dialogs, the control layout
	/// panel and the showcase scripts look up; the billing and ad singletons on the first load only.
	/// </summary>
	public static class MenuSceneBuilder
	{
		// The packs of the offers panel, each with its purchase button.
		public static readonly string[] Offers = { InAppManager.IAP_ALL_PRODUCTS, InAppManager.IAP_PREMIUM_SUBSCRIBE,
			InAppManager.IAP_PACK_SMALL, InAppManager.IAP_PACK_MILITARY, InAppManager.IAP_PACK_COMMERCIAL, InAppManager.IAP_PACK_EUROPE,
			InAppManager.IAP_PACK_AMERICA };

		public static void Register()
		{
			Engine.RegisterScene("MenuScene", Build);
		}

		static void Build()
		{
			// The three singletons are created together, but only the InAppManager is checked.
			// When one exists, the mediation object and the screen fade are not made again.
			if (Object.FindObjectOfType<InAppManager>() == null)
			{
				new GameObject("InAppManager").AddComponent<InAppManager>().includedOnFree = new[] { "ailerontrainner", "newyork" };
				new GameObject("TGMediation").AddComponent<TGMediation>();
				GameObject fade = new GameObject("ScreenFade");
				ScreenFade screenFade = fade.AddComponent<ScreenFade>();
				screenFade.currentGUITexture = fade.AddComponent<GUITexture>();
				screenFade.currentCamera = fade.AddComponent<Camera>();
			}
			// Looked up again so that inApp is the existing manager on later loads, or the one
			// just created on the first load.
			InAppManager inApp = Object.FindObjectOfType<InAppManager>();

			// The canvas is the only UI object created with no parent.
			Transform canvas = UI("Canvas", null).transform;

			// Fuel, play and free flight first: their Start runs before the lists select into them.
			GameObject fuel = UI("ButtonFuel", canvas);
			ButtonFuel buttonFuel = fuel.AddComponent<ButtonFuel>();
			// Clicking the fuel button itself calls openCloseBtn with false, while the close
			// button inside the panel calls it with true.
			Wire(fuel, buttonFuel, "openCloseBtn", false);
			GameObject fuelImage = NewImage("ImageFuel", fuel.transform);
			GameObject buyFuel = NewImage("ImageBuyFuel", fuel.transform);
			buttonFuel.fuelOffers = buyFuel;
			GameObject fuelPanel = NewImage("ImagePanel", buyFuel.transform);
			NewText("TextFuelOffer", fuelPanel.transform, "More fuel: watch a video or buy");
			Wire(NewImage("BtnWatchVideo", fuelPanel.transform), buttonFuel, "rewarded");
			Wire(NewImage("BtnBuyFuel", fuelPanel.transform), buttonFuel, "buyFuel");
			Wire(NewImage("BtnCloseFuel", fuelPanel.transform), buttonFuel, "openCloseBtn", true);
			// Template for one fuel unit: an image with a "[#]" text child.
			buttonFuel.litFuelPrefab = Engine.MakePrefab("LitFuel", o => { o.AddComponent<RectTransform>(); o.AddComponent<Image>(); NewText("FuelUnit", o.transform, "[#]"); });

			GameObject play = NewImage("ButtonPlay", canvas);
			ButtonPlay buttonPlay = play.AddComponent<ButtonPlay>();
			Wire(play, buttonPlay, "Play");
			buttonPlay.ownedSprite = NewSprite("play_owned");
			buttonPlay.downloadSprite = NewSprite("play_download");
			buttonPlay.buySprite = NewSprite("play_buy");
			buttonPlay.FuelOffer = buyFuel;
			NewText("TextButtonPlay", play.transform, "");
			NewText("TextPlayMission", play.transform, "");
			GameObject freeFlight = NewImage("ButtonFreeFlight", canvas);
			Wire(freeFlight, freeFlight.AddComponent<ButtonFreeFlight>(), "OnClick");
			// The free flight label is stored on ButtonPlay, although it lives under the free
			// flight button.
			buttonPlay.freeFlightText = NewText("TextFreeFlight", freeFlight.transform, "");

			MenuController menu = new GameObject("MenuController").AddComponent<MenuController>();
			menu.buttonFuelImg = fuelImage;
			GameObject groups = UI("AirplaneGroups", canvas);
			// The scroll content is a child RectTransform created on the spot. The city list and
			// the container templates follow the same pattern.
			groups.AddComponent<ScrollRect>().content = UI("AirplaneGroupsContent", groups.transform).GetComponent<RectTransform>();
			// Airplane buttons in the list come from this template, and the lambda stores the
			// template's picture and label on its MenuButtonAirplane.
			groups.AddComponent<MenuContainerAirplaneGroups>().airplaneButtonTemplate = ListButton<MenuButtonAirplane>("AirplaneButton", "AirplaneName", (b, p, l) => { b.picture = p; b.label = l; });
			GameObject citiesList = UI("Cities", canvas);
			citiesList.AddComponent<ScrollRect>().content = UI("CitiesContent", citiesList.transform).GetComponent<RectTransform>();
			citiesList.AddComponent<MenuContainerCities>();

			// One sprite per aircraft name, flattened in the group order rcSmall, rcMilitary,
			// rcCommercial, which is the same order FlightSceneBuilder.Register walks.
			menu.airplaneTextures = NewSprites(InAppManager.rcSmall, InAppManager.rcMilitary, InAppManager.rcCommercial);
			// One sprite per city: 15 in all, including newyork.
			menu.citiesTextures = NewSprites(FlightSceneBuilder.Cities);
			menu.missionNumberSprites = new Sprite[20];
			for (int i = 0; i < 20; i++)
			{
				// Index i holds mission_(i + 1), so missionNumberSprites[0] is mission_1 and [19]
				// is mission_20.
				menu.missionNumberSprites[i] = NewSprite("mission_" + (i + 1));
			}
			menu.upperOwnedImage = NewSprite("upper_owned");
			menu.upperBuyImage = NewSprite("upper_buy");
			menu.lowerOwnedImage = NewSprite("lower_owned");
			menu.lowerBuyImage = NewSprite("lower_buy");
			menu.doneMissionSprite = NewSprite("mission_done");
			menu.landDoneMissionSprite = NewSprite("mission_land_done");
			menu.cityButtonTemplate = ListButton<MenuButtonCity>("CityButton", "CityName", (b, p, l) => { b.picture = p; b.label = l; });
			menu.airplaneGroupButtonTemplate = Engine.MakePrefab("GroupButton", o => {
				o.AddComponent<RectTransform>().sizeDelta = new Vector2(300, 100);
				o.AddComponent<Image>();
				o.AddComponent<Button>();
				NewText("GroupName", o.transform, "");
			});
			menu.airplanesContainerTemplate = Engine.MakePrefab("AirplanesContainer", o => {
				o.AddComponent<RectTransform>();
				o.AddComponent<ScrollRect>().content = UI("Content", o.transform).GetComponent<RectTransform>();
			});
			// This template is not given to MenuController. It is kept in a local so that the
			// MissionsContainer template below can hand it to its MenuContainerMissions.
			GameObject missionTemplate = Engine.MakePrefab("MissionButton", o => {
				o.AddComponent<RectTransform>().sizeDelta = new Vector2(400, 400);
				MenuButtonMission mission = o.AddComponent<MenuButtonMission>();
				Wire(o, mission, "OnClick");
				mission.image = NewImage("MissionImage", o.transform).GetComponent<Image>();
				mission.label = NewText("MissionNumber", o.transform, "");
			});
			menu.missionsContainerTemplate = Engine.MakePrefab("MissionsContainer", o => {
				o.AddComponent<RectTransform>();
				o.AddComponent<ScrollRect>().content = UI("Content", o.transform).GetComponent<RectTransform>();
				o.AddComponent<MenuContainerMissions>().missionTemplate = missionTemplate;
			});
			menu.lockedImagePrefab = Engine.MakePrefab("LockedImage", o => { o.AddComponent<RectTransform>(); o.AddComponent<Image>(); });

			menu.scaleImgs = new[] { NewSprite("scale_off"), NewSprite("scale_on") };
			// Size factors line up with the buttons by index. For example, BtnSize2 calls
			// btnSize(2), shows "Large" and matches factor 1.5.
			menu.sizesPlane = new[] { 0.5f, 1f, 1.5f };
			string[] sizeNames = { "Small", "Medium", "Large" };
			menu.buttonsScale = new GameObject[3];
			menu.txtSizesPlane = new Text[3];
			for (int i = 0; i < 3; i++)
			{
				menu.buttonsScale[i] = NewImage("BtnSize" + i, canvas);
				Wire(menu.buttonsScale[i], menu, "btnSize", i);
				menu.txtSizesPlane[i] = NewText("TextSize" + i, menu.buttonsScale[i].transform, sizeNames[i]);
			}

			GameObject offersPanel = UI("OffersPanel", canvas);
			NewText("TextOffers", offersPanel.transform, "Offers");
			menu.offerButton = NewImage("BtnOffers", canvas);
			// Opening and closing call GameObject.SetActive on the panel with true and false, so
			// no script is involved.
			Wire(menu.offerButton, offersPanel, "SetActive", true);
			foreach (string offer in Offers)
			{
				// One button per entry of Offers, each calling StartPurchase with that pack's id.
				Wire(NewImage("BtnOffer_" + offer, offersPanel.transform), inApp, "StartPurchase", offer);
			}
			Wire(NewImage("BtnRestore", offersPanel.transform), inApp, "RestoreAllPurchases");
			Wire(NewImage("BtnCloseOffers", offersPanel.transform), offersPanel, "SetActive", false);
			// The panel is hidden only after all its buttons exist.
			offersPanel.SetActive(false);
			menu.iOSSubscriptionButton = NewImage("BtnSubscribeIOS", canvas);
			menu.AndroidSubscriptionButton = NewImage("BtnSubscribeAndroid", canvas);
			// Both platform buttons buy the same premium subscription, and MenuController holds
			// both objects.
			Wire(menu.iOSSubscriptionButton, inApp, "StartPurchase", InAppManager.IAP_PREMIUM_SUBSCRIBE);
			Wire(menu.AndroidSubscriptionButton, inApp, "StartPurchase", InAppManager.IAP_PREMIUM_SUBSCRIBE);

			GameObject error = NewImage("ErrorDialogPanel", canvas);
			NewText("TextError", error.transform, "");
			Wire(NewImage("BtnErrorOk", error.transform), error, "SetActive", false);
			GameObject quit = NewImage("QuitDialogPanel", canvas);
			NewText("TextQuit", quit.transform, "Quit the game?");
			// Yes calls QuitGame on MenuController, while No only hides the dialog.
			Wire(NewImage("BtnQuitYes", quit.transform), menu, "QuitGame");
			Wire(NewImage("BtnQuitNo", quit.transform), quit, "SetActive", false);
			NewImage("ImageCityPlus", canvas);
			// The back-button handler gets the offers, fuel, quit and error panels.
			DeviceBackButton back = new GameObject("DeviceBackButton").AddComponent<DeviceBackButton>();
			back.OffersScreen = offersPanel;
			back.FuelScreen = buyFuel;
			back.CloseGameScreen = quit;
			back.ErrorDialogPanel = error;

			GameObject layout = UI("ControlPanel", canvas);
			ControlPanelScript control = layout.AddComponent<ControlPanelScript>();
			control.ControlBG = NewImage("ControlBG", layout.transform);
			// Four control markers on the control background, placed through
			// RectTransform.position: Aileron at (300, 0), Elevator at (300, 200), Trote at (-300,
			// 200) and Rudder at (-300, 0).
			control.Aileron = Place("Aileron", control.ControlBG.transform, 300, 0);
			control.Elevator = Place("Elevator", control.ControlBG.transform, 300, 200);
			control.Trote = Place("Trote", control.ControlBG.transform, -300, 200);
			control.Rudder = Place("Rudder", control.ControlBG.transform, -300, 0);
			control.rightArrow = NewImage("ArrowRight", layout.transform);
			control.leftArrow = NewImage("ArrowLeft", layout.transform);
			Wire(control.rightArrow, control, "RightArrow");
			Wire(control.leftArrow, control, "LeftArrow");
			control.numberMode = NewText("TextControlMode", layout.transform, "");

			GameObject showcase = new GameObject("Showcase");
			GameObject aircraft = new GameObject("ShowcaseAircraft");
			aircraft.transform.SetParent(showcase.transform);
			GameObject camera = new GameObject("ShowcaseCamera");
			camera.transform.SetParent(showcase.transform);
			// The showcase camera starts 10 units behind and 2 units above the origin, and
			// RotateAround receives the showcase aircraft as the object to look at.
			camera.transform.position = new Vector3(0, 2, -10);
			camera.AddComponent<Camera>();
			camera.AddComponent<RotateAround>().lookObject = aircraft;
			GameObject shadow = new GameObject("ShowcaseShadow");
			shadow.transform.SetParent(showcase.transform);
			shadow.AddComponent<MeshRenderer>();
			shadow.AddComponent<MenuShadow>();
			NewImage("Curtain", canvas).AddComponent<MoveRightAndDestroy>();

			// StoreObjects.Build runs after every menu object above exists.
			StoreObjects.Build();
		}

		/// <summary>
		/// Makes a 400 by 300 list button template: an image, a T component whose click calls its
		/// OnClick, and a Picture image and a label named labelName, which are handed to wire to be
		/// stored on the T.
		/// </summary>
		static GameObject ListButton<T>(string name, string labelName, System.Action<T, Image, Text> wire) where T : MonoBehaviour
		{
			return Engine.MakePrefab(name, o => {
				o.AddComponent<RectTransform>().sizeDelta = new Vector2(400, 300);
				o.AddComponent<Image>();
				T item = o.AddComponent<T>();
				Wire(o, item, "OnClick");
				wire(item, NewImage("Picture", o.transform).GetComponent<Image>(), NewText(labelName, o.transform, ""));
			});
		}

		/// <summary>
		/// Every UI object gets a RectTransform. The parent is set only when one is given, so null
		/// leaves the object at the scene root.
		/// </summary>
		static GameObject UI(string name, Transform parent)
		{
			GameObject o = new GameObject(name);
			o.AddComponent<RectTransform>();
			if (parent != null)
			{
				o.transform.SetParent(parent);
			}
			return o;
		}

		static GameObject NewImage(string name, Transform parent)
		{
			GameObject o = UI(name, parent);
			o.AddComponent<Image>();
			return o;
		}

		/// <summary>
		/// Internal so that other builders in the assembly can create labels the same way.
		/// </summary>
		internal static Text NewText(string name, Transform parent, string text)
		{
			Text t = UI(name, parent).AddComponent<Text>();
			t.text = text;
			return t;
		}

		/// <summary>
		/// Sets position rather than localPosition, so x and y are world coordinates, not offsets
		/// from the parent.
		/// </summary>
		static RectTransform Place(string name, Transform parent, float x, float y)
		{
			RectTransform r = NewImage(name, parent).GetComponent<RectTransform>();
			r.position = new Vector3(x, y, 0);
			return r;
		}

		/// <summary>
		/// The argument defaults to null for the calls that pass none.
		/// </summary>
		static void Wire(GameObject o, Object target, string method, object argument = null)
		{
			o.AddComponent<Button>().onClick.AddCall(target, method, argument);
		}

		static Sprite NewSprite(string name)
		{
			return SceneParts.Named(new Sprite(), name);
		}

		/// <summary>
		/// Flattens the groups into one array with one sprite per name, keeping group order first
		/// and then name order.
		/// </summary>
		static Sprite[] NewSprites(params string[][] groups)
		{
			System.Collections.Generic.List<Sprite> sprites = new System.Collections.Generic.List<Sprite>();
			foreach (string[] names in groups)
			{
				foreach (string name in names)
				{
					sprites.Add(NewSprite(name));
				}
			}
			return sprites.ToArray();
		}
	}
}
