/*
 * Drives the BuildAircraft flight scene as a player would, through touches, axes, clicks and
 * Player.Program script lines, and reads the results off control-surface angles, Time.timeScale
 * and which objects exist. Fly resets the world, stores the control layout and size in
 * PlayerPrefs, sets a one-loop mission and the airplane, loads the scene and steps one frame
 * before returning the plane. Every test calls it first. Engine.Step advances one frame and
 * Engine.Run a given span, and the asserted values depend on those waits.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scene "BuildAircraft" played like a player: load, sticks, autopilot, crash and reset, rewind, pause and back key.
/// </summary>
public class FlightTests
{
	/// <summary>
	/// Screen positions of the left and right stick centres, their shared height, and the drag
	/// length. Drags of 300 in the tests below give the full -25 degree elevator and 100% throttle.
	/// </summary>
	const float LeftX = 358, RightX = 2202, StickY = 384, Travel = 300;

	static GameObject Fly(string mission = "Mission_03_foggyfield", string airplane = "cezna_172", int control = 0, float scale = 0)
	{
		TestWorld.Start();
		PlayerPrefs.SetInt("Control", control);
		PlayerPrefs.SetFloat("scale", scale);
		TGGameManager.currentMission = new DefinitionMission { name = mission };
		TGGameManager.currentMission.missionTypes.Add(DefinitionMission.MissionType.Loop);
		TGGameManager.currentMission.missionQuantity.Add(1);
		TGGameManager.currentAirplane = new DefinitionAirplane { name = airplane };
		Application.LoadLevel("BuildAircraft");
		Engine.Step();
		return Object.FindObjectOfType<TGPlaneControl>().gameObject;
	}

	static void Click(string name)
	{
		Player.Program.Execute("click " + name);
	}

	static float Angle(GameObject plane, string surface, int axis)
	{
		// Local Euler angles come back in 0..360, so values above 180 are shifted down; a surface
		// at 335 reads as -25.
		float a = plane.transform.FindChild(surface).localEulerAngles[axis];
		return a > 180 ? a - 360 : a;
	}

	static void Drag(float x, float y, float toX, float toY)
	{
		// The touch is moved but never ended, so the stick is still held when the caller asserts
		// after the 0.2 second run.
		Input.SetTouch(new Vector2(x, y), TouchPhase.Began);
		Engine.Step();
		Input.SetTouch(new Vector2(toX, toY), TouchPhase.Moved);
		Engine.Run(0.2f);
	}

	[Fact]
	public void LoadPutsTheChosenAircraftAtTheFieldsPose()
	{
		GameObject plane = Fly("Mission_03_foggyfield", "fighter_14", 0, 2);

		Assert.Equal("fighter_14", plane.name);
		Assert.Equal(new Vector3(6.5f, -0.1f, 48), plane.transform.position);
		Assert.Equal(180, plane.transform.eulerAngles.y, 2);
		Assert.Equal(Vector3.one * 2, plane.transform.localScale);
		Assert.Equal("Ground_foggyfield", Object.FindObjectOfType<TerrainScript>().GetComponent<MeshRenderer>().material.name);
		Assert.Equal(-500, Object.FindObjectOfType<cubemapFollowPlane>().transform.position.y);
		Assert.True(Object.FindObjectOfType<HUDThrottle>().enabled);
		Assert.False(GameObject.Find("BtnCamera").GetComponent<Button>().enabled);
		Engine.Run(1.1f);
		Assert.True(GameObject.Find("BtnCamera").GetComponent<Button>().enabled);
	}

	[Fact]
	public void UnknownFieldSpawnsOnTheTerrain()
	{
		GameObject plane = Fly("Mission_01_newyork");

		Assert.True(new Vector3(0, -0.1f, 0) == plane.transform.position);
		Assert.Equal("Ground_bargteheide", Object.FindObjectOfType<TerrainScript>().GetComponent<MeshRenderer>().material.name);
	}

	/// <summary>
	/// Layout 1 puts the pitch stick on the right and the throttle on the left, and layout 0 swaps
	/// them. The diagonal pitch drag also moves a second surface: the left aileron (x axis) in
	/// layout 1, the rudder (y axis) in layout 0.
	/// </summary>
	[Theory]
	[InlineData(1, RightX, LeftX)]
	[InlineData(0, LeftX, RightX)]
	public void SticksMoveTheSurfacesByLayout(int control, float pitchStick, float throttleStick)
	{
		GameObject plane = Fly(control: control);

		Drag(pitchStick, StickY, pitchStick + Travel, StickY + Travel);
		Assert.Equal(-25, Angle(plane, "ELEVATOR_LEFT_0", 0), 2);
		Assert.Equal(-25, Angle(plane, "ELEVATOR_RIGHT_0", 0), 2);
		Assert.NotEqual(0, Angle(plane, control == 1 ? "AILERON_LEFT_0" : "RUDDER_0", control == 1 ? 0 : 1));

		// Lifting the finger brings the elevator back to 0 within 0.2 seconds.
		Input.SetTouch(new Vector2(pitchStick, StickY), TouchPhase.Ended);
		Engine.Run(0.2f);
		Assert.Equal(0, Angle(plane, "ELEVATOR_LEFT_0", 0), 2);

		// A straight upward drag of 300 on the throttle stick shows as full throttle.
		Drag(throttleStick, StickY, throttleStick, StickY + Travel);
		Assert.Equal("100%", GameObject.Find("TextThrottle").GetComponent<Text>().text);
	}

	[Fact]
	public void KeyboardAxesSteerOffMobile()
	{
		GameObject plane = Fly();
		// Keyboard axes steer only off mobile. An aileron axis of 0.5 gives half of the 25 degree
		// throw: +12.5 on the left aileron and -12.5 on the right.
		Application.isMobilePlatform = false;
		Input.SetAxis("aileron", 0.5f);

		Engine.Run(0.2f);
		Assert.Equal(12.5f, Angle(plane, "AILERON_LEFT_0", 0), 2);
		Assert.Equal(-12.5f, Angle(plane, "AILERON_RIGHT_0", 0), 2);
	}

	[Fact]
	public void AutopilotLevelsTheWingsAndHoldsItsAltitude()
	{
		GameObject plane = Fly();
		// With the autopilot on, a 45 degree bank at height 100 gives the full 25 degree aileron
		// while the elevator stays at 0. Level at height 20, the ailerons return to 0 and the
		// elevator rises above 10. A second click switches it off, and the elevator goes back to
		// 0.
		Click("BtnAutoPilot");
		plane.transform.position = new Vector3(0, 100, 0);
		plane.transform.eulerAngles = new Vector3(0, 0, 45);

		Engine.Run(0.2f);
		Assert.Equal(25, Angle(plane, "AILERON_LEFT_0", 0), 2);
		Assert.Equal(0, Angle(plane, "ELEVATOR_LEFT_0", 0), 2);

		plane.transform.eulerAngles = Vector3.zero;
		plane.transform.position = new Vector3(0, 20, 0);
		Engine.Run(0.2f);
		Assert.Equal(0, Angle(plane, "AILERON_LEFT_0", 0), 2);
		Assert.True(Angle(plane, "ELEVATOR_LEFT_0", 0) > 10);

		Click("BtnAutoPilot");
		Engine.Run(0.2f);
		Assert.Equal(0, Angle(plane, "ELEVATOR_LEFT_0", 0), 2);
	}

	[Fact]
	public void GroundContactCrashesAndResetBringsThePlaneBack()
	{
		// The start pose is read only after a first reset and a 1.2 second wait, by which time the
		// terrain renderer is on.
		Fly();
		Click("BtnReset");
		Engine.Run(1.2f);
		Assert.True(Object.FindObjectOfType<TerrainScript>().GetComponent<MeshRenderer>().enabled);
		GameObject plane = Object.FindObjectOfType<TGPlaneControl>().gameObject;
		Vector3 start = plane.transform.position;
		// The fly line "h-1" makes ground contact: the plane is marked destroyed and its body
		// turns kinematic. Passing the finish zone afterwards leaves it where it crashed.
		Player.Program.Execute("fly h-1");
		Assert.True(Object.FindObjectOfType<TGDestroyAircraft>().isDestroyed);
		Assert.True(plane.GetComponent<Rigidbody>().isKinematic);
		Vector3 crashed = plane.transform.position;
		Player.Program.Execute("pass FinishMissionZone");
		Assert.Equal(crashed, plane.transform.position);

		// Reset replaces the plane. The old object compares equal to null through Unity's
		// destroyed-object check, the new one sits at the start pose, and each listed component
		// exists once, so nothing is built twice. The reset button stays disabled until about 1.1
		// seconds later.
		Click("BtnReset");
		Engine.Run(0.2f);
		GameObject again = Object.FindObjectOfType<TGPlaneControl>().gameObject;
		Assert.True(plane == null);
		Assert.Equal(start, again.transform.position);
		Assert.False(Object.FindObjectOfType<TGDestroyAircraft>().isDestroyed);
		Assert.Single(Object.FindObjectsOfType<TGDestroyAircraft>());
		Assert.Single(Object.FindObjectsOfType<JoystickManche>());
		Assert.Single(Object.FindObjectsOfType<CameraTower>());
		Assert.Single(Object.FindObjectsOfType<TGShadow>());
		Assert.False(GameObject.Find("BtnReset").GetComponent<Button>().enabled);
		Engine.Run(1.1f);
		Assert.True(GameObject.Find("BtnReset").GetComponent<Button>().enabled);
	}

	/// <summary>
	/// Pitch 20 and roll 40 crash on the one-unit box placed one unit above the plane. Pitch 350,
	/// that is -10, and roll 20 do not.
	/// </summary>
	[Theory]
	[InlineData(20, 0, true)]
	[InlineData(350, 0, false)]
	[InlineData(0, 40, true)]
	[InlineData(0, 20, false)]
	public void ContactCrashesOnlyPastTheLimits(float pitch, float roll, bool crash)
	{
		GameObject plane = Fly();
		plane.transform.position = new Vector3(0, 50, 0);
		plane.transform.eulerAngles = new Vector3(pitch, 0, roll);
		Engine.Step();
		GameObject tree = new GameObject("Tree");
		tree.transform.position = plane.transform.position + new Vector3(0, 1, 0);
		tree.AddComponent<BoxCollider>().size = Vector3.one;

		Engine.Run(0.2f);
		Assert.Equal(crash, Object.FindObjectOfType<TGDestroyAircraft>().isDestroyed);
	}

	[Fact]
	public void RewindGoesBackThenReplaysAndWaitsForThePlayer()
	{
		// The plane moves at 10 along z for 3 seconds before rewind is clicked.
		GameObject plane = Fly();
		Vector3 start = plane.transform.position;
		plane.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
		Engine.Run(3);
		Vector3 clicked = plane.transform.position;

		// Rewind runs at timeScale 3. After 0.5 s the plane is more than 5 units behind the
		// clicked point, and after 2 more it is within 1 of the start. It then replays, and 11.5
		// later it stops at timeScale 0 back at the clicked point, with the velocity restored.
		Click("BtnRewind");
		Assert.Equal(3, Time.timeScale);
		Engine.Run(0.5f);
		Assert.True(plane.transform.position.z < clicked.z - 5);
		Engine.Run(2);
		Assert.True(Vector3.Distance(start, plane.transform.position) < 1);
		Engine.Run(11.5f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Vector3.Distance(clicked, plane.transform.position) < 1);
		Assert.Equal(new Vector3(0, 0, 10), plane.GetComponent<Rigidbody>().velocity);

		// Only BtnPlayAfterRewind brings back normal time, and the button then goes away.
		Click("BtnPlayAfterRewind");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("BtnPlayAfterRewind"));
	}

	[Fact]
	public void PauseResumeLeaveAndTheBackKey()
	{
		Fly();
		// Pause stops time and hides the left joystick and the mission panel; resume brings both
		// back.
		Click("BtnPause");
		Assert.Equal(0, Time.timeScale);
		Assert.Null(GameObject.Find("JoystickLeft"));
		Assert.Null(GameObject.Find("PanelMission"));
		Click("BtnResume");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.Find("JoystickLeft"));
		Assert.NotNull(GameObject.Find("PanelMission"));

		// While flying, Escape opens the pause menu. With panels open, it closes the innermost one
		// first: the leave panel, then the pause menu, which restores time 1. It also closes the
		// help panel opened by BtnHelp(0) without stopping time.
		Player.Program.Execute("key Escape");
		Assert.NotNull(GameObject.Find("PauseMenu"));
		Click("BtnBackToMenu");
		Click("BtnNo");
		Assert.Null(GameObject.Find("LeavePanel"));
		Click("BtnBackToMenu");
		Player.Program.Execute("key Escape");
		Assert.Null(GameObject.Find("LeavePanel"));
		Player.Program.Execute("key Escape");
		Assert.Null(GameObject.Find("PauseMenu"));
		Assert.Equal(1, Time.timeScale);

		Object.FindObjectOfType<MissionController>().BtnHelp(0);
		Player.Program.Execute("key Escape");
		Assert.Null(GameObject.Find("PanelDescription"));
		Assert.Equal(1, Time.timeScale);

		// Confirming leave goes through the loading scene with MenuScene as its target.
		Click("BtnPause");
		Click("BtnBackToMenu");
		Click("BtnYes");
		Engine.Step();
		Assert.Equal("MenuScene", LoadingScene.SceneToLoad);
		Assert.NotNull(Object.FindObjectOfType<LoadingScene>());
	}
}
