using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh world for each test: the engine stand-in emptied, an empty saved game, the game's statics back to their
/// start values and every scene of the start registered.
/// </summary>
public static class TestWorld
{
	public static void Start(string scene = null)
	{
		Engine.Reset();
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		MissionController.controlMode = MissionController.ControlMode.DefaultMode;
		PauseScript.missionCompleted = false;
		Garrario.HUDAutoPilot.autoPilotOn = false;
		TGGameManager.currentMission = null;
		TGGameManager.currentAirplane = null;
		LoadingScene.SceneToLoad = string.Empty;
		TGHeyZap.initialized = false;
		typeof(TGMediation).GetField("onRewardedFinish", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
		LocalNotification.scheduled.Clear();
		Player.Program.RegisterAll();
		if (scene != null)
		{
			Application.LoadLevel(scene);
			Engine.Step();
		}
	}
}
