/*
 * Flies missions built in code and checks the mission panel rows, the targets placed for them, how
 * passes and flown manoeuvres are counted, completion feedback, landing, and what is saved on the
 * way back to the menu. Fly takes (type, quantity) pairs, loads BuildAircraft with ailerontrainner
 * and steps one frame. Player.Program lines "pass", "fly", "click" and "wait" then act as the
 * player. Rows appear as ManouverNameN and ManouverTimeN, with the count shown as done/needed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Missions in flight: checklist and targets, counting passes and manoeuvres, completion, landing and the
/// way back to the menu.
/// </summary>
public class MissionTests
{
	/// <summary>
	/// Arguments are read in pairs, type then quantity: (1, 1, 11, 2) asks for one Loop and two
	/// Rings. An odd count reads past the end and throws.
	/// </summary>
	static void Fly(string name, params int[] typeAndQuantity)
	{
		TestWorld.Start();
		TGGameManager.currentMission = new DefinitionMission { name = name };
		for (int i = 0; i < typeAndQuantity.Length; i += 2)
		{
			TGGameManager.currentMission.missionTypes.Add((DefinitionMission.MissionType) typeAndQuantity[i]);
			TGGameManager.currentMission.missionQuantity.Add(typeAndQuantity[i + 1]);
		}
		TGGameManager.currentAirplane = new DefinitionAirplane { name = "ailerontrainner" };
		Application.LoadLevel("BuildAircraft");
		Engine.Step();
	}

	static string Shown(string name)
	{
		GameObject o = GameObject.Find(name);
		// Null when the object is missing or inactive, so an absent row can be asserted as null.
		return o == null ? null : o.GetComponent<Text>().text;
	}

	static void PassTargets()
	{
		// The targets are listed once before any pass, so removing passed targets does not disturb
		// the loop.
		foreach (MissionsColliders target in Object.FindObjectsOfType<MissionsColliders>())
		{
			Player.Program.Execute("pass " + target.name);
		}
	}

	[Fact]
	public void RowsAndTargetsAppear()
	{
		// Types 1, 11 and 10 show as Loop, Ring and Pass from behind Pole, and no fourth row
		// exists. Ring targets are placed between heights 150 and 350, and the pole at height 0.
		Fly("Mission_03_newyork", 1, 1, 11, 2, 10, 1);
		Assert.Equal(new[] { "Loop", "0/1", "Ring", "0/2", "Pass from behind Pole", "0/1", null },
			new[] { Shown("ManouverName0"), Shown("ManouverTime0"), Shown("ManouverName1"), Shown("ManouverTime1"),
				Shown("ManouverName2"), Shown("ManouverTime2"), Shown("ManouverName3") });
		MissionsColliders[] targets = Object.FindObjectsOfType<MissionsColliders>();
		Assert.Equal(new[] { "ring", "ring", "pole" }, targets.Select(t => t.tag));
		Assert.All(targets.Take(2), t => Assert.InRange(t.transform.position.y, 150, 350));
		Assert.Equal(0, targets[2].transform.position.y);
	}

	[Fact]
	public void TargetsPassedAndLoopAreCounted()
	{
		Fly("Mission_03_newyork", 11, 2, 12, 1, 13, 1, 1, 1);
		// Passing every target fills the three target rows, removes the targets and shows a GOAL
		// PASSED text. The loop row counts only after the fly line "h200 p360", and its help
		// button then shows the StarCompleted sprite.
		PassTargets();
		Assert.Equal(new[] { "2/2", "1/1", "1/1", "0/1" },
			new[] { Shown("ManouverTime0"), Shown("ManouverTime1"), Shown("ManouverTime2"), Shown("ManouverTime3") });
		Assert.Empty(Object.FindObjectsOfType<MissionsColliders>());
		Assert.Contains(Object.FindObjectsOfType<TextMesh>(), t => t.text == "GOAL \nPASSED");
		Player.Program.Execute("fly h200 p360");
		Assert.Equal("1/1", Shown("ManouverTime3"));
		Assert.Equal("StarCompleted", GameObject.Find("BtnHelp3").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void PanelLandingRowAndLandingEndTheMission()
	{
		Fly("Mission_03_newyork", 12, 1);
		PassTargets();
		// 1.5 seconds after the last target, the completion feedback is up and time runs at 0.1.
		// Choosing to land restores time 1 and replaces the rows with a single landing row.
		Engine.Run(1.5f);
		Assert.NotNull(GameObject.Find("MissionCompleteFeedback"));
		Assert.Equal(0.1f, Time.timeScale);
		Player.Program.Execute("fly h200 p360");
		Player.Program.Execute("click BtnTryToLand");
		Player.Program.Execute("wait 1.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new[] { "Land the aircraft", "0/1" }, new[] { Shown("ManouverName0"), Shown("ManouverTime0") });
		// Landing shows MissionCompleteIsLanded. Four seconds later the mission scene is gone and
		// LandCompleted is saved.
		Player.Program.Execute("fly h100 h0");
		Player.Program.Execute("wait 3");
		Assert.NotNull(GameObject.Find("MissionCompleteIsLanded"));
		Player.Program.Execute("wait 4");
		Assert.Null(Object.FindObjectOfType<MissionController>());
		Assert.Equal(MissionStatus.LandCompleted, PlayerPrefsHelper.GetMissionStatus("ailerontrainner", "Mission_03_newyork"));
	}

	[Fact]
	public void BackInTheMenuTheMissionIsDoneTheNextUnlockedAndFuelRose()
	{
		Fly("Mission_01_newyork", 12, 1);
		PlayerPrefs.SetInt("REWARDED_INITIALIZED", 1);
		// Fuel 4 becomes 5 once the finished mission returns to the menu, where 01 shows as done
		// and 02 as unlocked.
		TGMediation.SetRewardCount(4);
		PassTargets();
		Player.Program.Execute("wait 1.5");
		Player.Program.Execute("click BtnGoToMenu");
		Player.Program.Execute("wait 3");
		Assert.NotNull(Object.FindObjectOfType<MenuController>());
		Assert.Equal(new[] { "01 done", "02" }, new[] { Shown("MissionNumber"), GameObject.Find("Mission_Mission_02_newyork").GetComponentInChildren<Text>().text });
		Assert.Equal(5, PlayerPrefsHelper.GetFuel());
	}

	[Fact]
	public void FinishZoneEndsTheMissionOnceAlsoAfterACrashAndReset()
	{
		Fly("Mission_03_newyork", 1, 1);
		PlayerPrefs.SetInt("REWARDED_INITIALIZED", 1);
		TGMediation.SetRewardCount(4);
		Engine.Step();
		// The finish zone still ends the mission after a crash and reset, and only once: fuel
		// rises by one, from 4 to 5.
		Object.FindObjectOfType<TGDestroyAircraft>().DestroyAirplane();
		Player.Program.Execute("click BtnReset");
		Player.Program.Execute("wait 1.5");
		Player.Program.Execute("pass FinishMissionZone");
		Assert.Equal(MissionStatus.LandCompleted, PlayerPrefsHelper.GetMissionStatus("ailerontrainner", "Mission_03_newyork"));
		Assert.Equal(5, PlayerPrefsHelper.GetFuel());
	}

	/// <summary>
	/// Each row flies the moves with the counted manoeuvre as row 0 and the one it must not be
	/// taken for as row 1; only row 0 may reach 1/1. For example, p370 is a loop but not an outside
	/// loop, and p100 then r370 is a barrel roll, not an aileron roll.
	/// </summary>
	[Theory]
	[InlineData("h200 p370", Missions.Loop, Missions.OutsideLoop)]
	[InlineData("h200 p-370", Missions.OutsideLoop, Missions.Loop)]
	[InlineData("h200 r370", Missions.AileronRoll, Missions.BarrelRoll)]
	[InlineData("h200 p100 r370", Missions.BarrelRoll, Missions.AileronRoll)]
	[InlineData("h200 p190 r190", Missions.Immelmann, Missions.HalfCuban)]
	[InlineData("h200 p230 r-190", Missions.HalfCuban, Missions.Immelmann)]
	[InlineData("h200 p230 r190 p230 r190", Missions.CubanEight, Missions.Immelmann)]
	[InlineData("h200 p230 r190 r370 p230 r190", Missions.AileronRoll, Missions.CubanEight)]
	[InlineData("h100 h0", Missions.Landing, Missions.Loop)]
	public void ManoeuvreRules(string moves, Missions counted, Missions notCounted)
	{
		Fly("Mission_03_newyork", (int) counted, 1, (int) notCounted, 1);
		Player.Program.Execute("fly " + moves);
		Assert.Equal(new[] { "1/1", "0/1" }, new[] { Shown("ManouverTime0"), Shown("ManouverTime1") });
	}
}
