/*
 * Checks three pieces of core logic: the text record reader, the clamp on the fuel count in
 * TGMediation, and what TGGameManager.FinishMission writes to the per-airplane mission progress.
 * The Finish helper starts a fresh TestWorld on every call, sets the airplane and mission, and
 * finishes the mission, so each call stands on its own.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The record reader, the fuel counter and the mission progress that a finished mission saves.
/// </summary>
public class CoreTests
{
	[Fact]
	public void LoadXmlIntoListReadsEachRecordAndItsFields()
	{
		List<DefinitionCity> cities = new List<DefinitionCity>();
		// Each <City> block becomes one record, and each <field="value"/> line inside it sets the
		// field of that name. menuOrder is read as a number, so it is turned back into text to
		// compare all three fields in one array.
		ObjectDefinition.LoadXmlIntoList("<City>\n\t<name=\"paris\"/>\n\t<displayName=\"Paris\"/>\n\t<menuOrder=\"2\"/>\n</City>\n"
			+ "<City>\n\t<name=\"rio\"/>\n\t<displayName=\"Rio de Janeiro\"/>\n\t<menuOrder=\"1\"/>\n</City>", cities);

		Assert.Equal(2, cities.Count);
		Assert.Equal(new[] { "paris", "Paris", "2" }, new[] { cities[0].name, cities[0].displayName, "" + cities[0].menuOrder });
		Assert.Equal(new[] { "rio", "Rio de Janeiro", "1" }, new[] { cities[1].name, cities[1].displayName, "" + cities[1].menuOrder });
	}

	[Fact]
	public void FuelCounterStaysWithinZeroToTen()
	{
		TestWorld.Start();
		// The count is clamped to 0..10 on every write: 15 gives 10, -3 gives 0, 0 + 4 gives 4, 4
		// - 9 = -5 gives 0, and the maximum + 1 gives 10.
		TGMediation.SetRewardCount(15);
		Assert.Equal(10, TGMediation.GetRewardCount());
		TGMediation.SetRewardCount(-3);
		Assert.Equal(0, TGMediation.GetRewardCount());
		TGMediation.AddRewardCount(4);
		Assert.Equal(4, TGMediation.GetRewardCount());
		TGMediation.AddRewardCount(-9);
		Assert.Equal(0, TGMediation.GetRewardCount());
		TGMediation.SetRewardToMax();
		TGMediation.AddRewardCount(1);
		Assert.Equal(10, TGMediation.GetRewardCount());
	}

	/// <summary>
	/// Finishes the named mission successfully for airplane "cessna" and returns the fuel count
	/// afterwards; landed chooses between the Completed and LandCompleted statuses.
	/// </summary>
	static int Finish(string mission, bool landed)
	{
		TestWorld.Start();
		TGGameManager.currentAirplane = new DefinitionAirplane { name = "cessna" };
		TGGameManager.currentMission = new DefinitionMission { name = mission };
		new GameObject("TGGameManager").AddComponent<TGGameManager>().FinishMission(true, landed);
		return TGMediation.GetRewardCount();
	}

	static MissionStatus Status(string mission)
	{
		return PlayerPrefsHelper.GetMissionStatus("cessna", mission);
	}

	[Fact]
	public void FinishMissionRecordsTheStatusAndUnlocksTheNext()
	{
		// The next mission comes from the two-digit number in the name, so 07 unlocks 08 and 09
		// unlocks 10, and MenuScene is queued as the scene to load.
		Finish("Mission_07_paris", false);
		Assert.Equal(MissionStatus.Completed, Status("Mission_07_paris"));
		Assert.Equal(MissionStatus.Unlocked, Status("Mission_08_paris"));
		Assert.Equal("MenuScene", LoadingScene.SceneToLoad);

		Finish("Mission_09_paris", true);
		Assert.Equal(MissionStatus.LandCompleted, Status("Mission_09_paris"));
		Assert.Equal(MissionStatus.Unlocked, Status("Mission_10_paris"));
	}

	[Fact]
	public void FinishMissionUnlocksNothingPastTwentyNorForMissionZero()
	{
		// Mission 20 unlocks no mission 21. Mission 00 records no status for itself or for 01,
		// while the returned fuel count is 1.
		Finish("Mission_20_paris", false);
		Assert.Equal(MissionStatus.Completed, Status("Mission_20_paris"));
		Assert.Equal(MissionStatus.Locked, Status("Mission_21_paris"));

		Assert.Equal(1, Finish("Mission_00_paris", false));
		Assert.Equal(MissionStatus.Locked, Status("Mission_00_paris"));
		Assert.Equal(MissionStatus.Locked, Status("Mission_01_paris"));
	}
}
