/*
 * Drives MenuScene through Player.Program script lines and reads the visible labels. It covers the
 * city, airplane and mission lists with their locked and done marks, the city and mission named on
 * the play button, fuel spent by play and free flight, the purchase and fuel-offer branches, size
 * and control layout reaching the flight, and the back key. Fuel and last city are read back
 * through PlayerPrefsHelper.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menu as a player meets it: the lists with their marks, the selection shown on the play button,
/// play and free flight with their locked and empty tank branches, sizes, control layout and the back key.
/// </summary>
public class MenuTests
{
	static void Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			Player.Program.Execute(line);
		}
	}

	/// <summary>
	/// Reads the first Text on the named object or its children; a missing object throws instead of
	/// returning null.
	/// </summary>
	static string Text(string name)
	{
		return GameObject.Find(name).GetComponentInChildren<Text>().text;
	}

	/// <summary>
	/// GameObject.Find sees only active objects, so this tells whether the object is shown.
	/// </summary>
	static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	[Fact]
	public void ListsShowLockedItemsAndTheProgressTheFlightSaved()
	{
		TestWorld.Start("MenuScene");
		// Locked list entries end in " - locked" and locked mission numbers in " locked";
		// fighter_14 has no entry at all.
		Assert.Equal("New York", Text("newyork"));
		Assert.Equal("Bargteheide - locked", Text("bargteheide"));
		Assert.Equal("ailerontrainner", Text("ailerontrainner"));
		Assert.Equal("cezna_172 - locked", Text("cezna_172"));
		Assert.False(Active("fighter_14"));
		Assert.Equal("01", Text("Mission_Mission_01_newyork"));
		Assert.Equal("02 locked", Text("Mission_Mission_02_newyork"));

		// Finishing mission 01 in flight marks it done, unlocks 02 and makes 02 the mission named
		// on the play button.
		Do("click ButtonPlay", "wait 3");
		Object.FindObjectOfType<TGGameManager>().FinishMission(true, false);
		Do("wait 3");
		Assert.Equal("01 done", Text("Mission_Mission_01_newyork"));
		Assert.Equal("02", Text("Mission_Mission_02_newyork"));
		Assert.Equal("03 locked", Text("Mission_Mission_03_newyork"));
		Assert.Equal("New York - 02", Text("TextPlayMission"));

		// Progress is kept per airplane.
		Do("click cezna_172");
		Assert.Equal("01", Text("Mission_Mission_01_newyork"));
		Assert.Equal("New York - 01", Text("TextPlayMission"));
	}

	[Fact]
	public void ChoosingCityAirplaneAndMissionChangesThePlayButton()
	{
		TestWorld.Start();
		// Bargteheide is owned through its product key, and its mission 02 is unlocked for
		// ailerontrainner, so choosing the city selects 02. Picking 01 switches to it, and picking
		// locked 03 keeps 01.
		PlayerPrefs.SetInt(InAppManager.GetProductBundleId("bargteheide"), 1);
		PlayerPrefsHelper.SetMissionStatus("ailerontrainner", "Mission_02_bargteheide", MissionStatus.Unlocked);
		Application.LoadLevel("MenuScene");
		Do("wait 0.1");
		Assert.Equal("New York - 01", Text("TextPlayMission"));

		Do("click bargteheide");
		Assert.Equal("Bargteheide - 02", Text("TextPlayMission"));
		Assert.Equal("Bargteheide", Text("TextFreeFlight"));
		Do("click Mission_Mission_01_bargteheide");
		Assert.Equal("Bargteheide - 01", Text("TextPlayMission"));
		Do("click Mission_Mission_03_bargteheide");
		Assert.Equal("Bargteheide - 01", Text("TextPlayMission"));

		// A locked airplane turns the play button label into "$" but still becomes the selected
		// airplane.
		Do("click military", "click fighter_14");
		Assert.Equal("$", Text("TextButtonPlay"));
		Assert.Equal("fighter_14", Object.FindObjectOfType<MenuContainerAirplaneGroups>().GetSelectedAirplaneName());
	}

	[Fact]
	public void PlaySpendsFuelAndFliesTheChosenAirplaneInTheChosenCity()
	{
		TestWorld.Start("MenuScene");
		// Play goes through Loading to BuildAircraft and spends one fuel (10 to 9). Free flight
		// spends another (8) and flies with no mission types.
		Do("click ButtonPlay", "wait 0.1");
		Assert.Equal("Loading", Application.loadedLevelName);
		Do("wait 3");
		Assert.Equal("BuildAircraft", Application.loadedLevelName);
		Assert.Equal(9, PlayerPrefsHelper.GetFuel());
		Assert.Equal("newyork", PlayerPrefsHelper.GetLastCity());
		Assert.Equal("ailerontrainner", Garrario.AircraftsPrefab.selectedAircraft);
		Assert.NotNull(GameObject.Find("ailerontrainner"));

		Application.LoadLevel("MenuScene");
		Do("wait 0.1", "click ButtonFreeFlight", "wait 3");
		Assert.Equal("BuildAircraft", Application.loadedLevelName);
		Assert.Equal(8, PlayerPrefsHelper.GetFuel());
		Assert.Empty(TGGameManager.currentMission.missionTypes);
	}

	[Fact]
	public void LockedItemsStartTheirPurchaseAndAnEmptyTankShowsTheFuelOffer()
	{
		TestWorld.Start("MenuScene");
		// A locked city starts a purchase that fails here and shows the error, and the selection
		// stays on New York.
		Do("click bargteheide");
		Assert.Equal("Purchase failed", Text("ErrorDialogPanel"));
		Assert.Equal("New York - 01", Text("TextPlayMission"));

		// With locked cezna_172 chosen, play and free flight only show the error: there is no
		// scene change and fuel stays at 10.
		Do("click BtnErrorOk", "click cezna_172", "click ButtonPlay", "click ButtonFreeFlight", "wait 0.1");
		Assert.True(Active("ErrorDialogPanel"));
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Assert.Equal(10, PlayerPrefsHelper.GetFuel());

		// A completed purchase drops the lock mark from the list entry and clears the play button
		// label.
		Unibiller.CompletePurchase(InAppManager.GetProductBundleId("cezna_172"), "receipt");
		Assert.Equal("cezna_172", Text("cezna_172"));
		Assert.Equal("", Text("TextButtonPlay"));

		// With an empty tank, play opens the fuel offer instead of loading.
		TGMediation.SetRewardCount(0);
		Do("click ButtonPlay", "wait 0.1");
		Assert.True(Active("ImageBuyFuel"));
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void ChosenSizeAndControlLayoutReachTheFlight()
	{
		TestWorld.Start("MenuScene");
		Assert.False(Active("ArrowLeft"));
		// BtnSize2 gets the scale_on sprite, two right arrows take the control mode label to 3,
		// and the left arrow appears once past the first mode.
		Do("click BtnSize2", "click ArrowRight", "wait 1", "click ArrowRight", "wait 1");
		Assert.Equal("scale_on", GameObject.Find("BtnSize2").GetComponent<Image>().sprite.name);
		Assert.Equal("3", Text("TextControlMode"));
		Assert.True(Active("ArrowLeft"));

		// The static mode is reset just before play, so the MirrorDefault seen in flight must come
		// from the menu choice applied on play.
		MissionController.controlMode = MissionController.ControlMode.DefaultMode;
		Do("click ButtonPlay", "wait 3");
		// Size 2 gives a scale of 1.5 on the flown airplane.
		Assert.Equal(1.5f, GameObject.Find("ailerontrainner").transform.localScale.x);
		Assert.Equal(MissionController.ControlMode.MirrorDefault, MissionController.controlMode);
	}

	[Fact]
	public void BackKeyOpensAndClosesTheQuitDialogAndClosesPanels()
	{
		TestWorld.Start("MenuScene");
		// Escape opens the quit dialog, and a second Escape closes it. With offers, the fuel offer
		// and an error open together, one Escape closes them all without opening the quit dialog.
		Do("key Escape");
		Assert.True(Active("QuitDialogPanel"));
		Do("key Escape");
		Assert.False(Active("QuitDialogPanel"));

		Do("click BtnOffers", "click ButtonFuel");
		Object.FindObjectOfType<MenuController>().ShowErrorMessage("No connection");
		Assert.Equal("No connection", Text("ErrorDialogPanel"));
		Do("key Escape");
		Assert.False(Active("OffersPanel") || Active("ImageBuyFuel") || Active("ErrorDialogPanel") || Active("QuitDialogPanel"));

		// Escape then BtnQuitYes asks the engine to quit.
		Do("key Escape", "click BtnQuitYes");
		Assert.True(Engine.QuitRequested);
	}
}
