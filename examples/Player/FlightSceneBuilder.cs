/*
 * Registers the flight scene and the resources it loads: one aircraft prefab per name in the three
 * InAppManager aircraft groups, and one skybox prefab per city. TypeOf sorts a name into an
 * AircraftPadrao by its prefix or suffix. Aircraft turns that kind into a length, control
 * surfaces, gear and spoiler flags, and a collider scaled by the length. Build lays out the scene
 * in dependency order: terrain and per-kind flight settings, the game and joystick cameras, the
 * HUD scripts and buttons, reset and rewind, ground materials, the mission objects, and last the
 * pause menu and back-button handler, which need objects made earlier.
 */
using UnityEngine;
using static Player.SceneParts;
using UnityEngine.UI;

namespace Player
{
	/// <summary>
	/// Scene "BuildAircraft" (field, HUD, sticks, cameras, pause, rewind, reset, mission objects), the prefabs
	/// "Aircrafts/name" of every airplane of the store and the skyboxes "SkyboxPrefabs/city".
	/// </summary>
	public static class FlightSceneBuilder
	{
		// The fields in LoadAircraftOfMenu's stage order (groundMats), then the free starting city.
		public static readonly string[] Cities = {
			"bargteheide", "elfarobeach", "foggyfield", "gaushornermoor", "golfcourse", "heringsdorfairport", "luebeckairport",
			"schollhall", "sportplaza", "stpeter", "summerpark", "tellingstedt", "wiesbeischiphorst", "winterpark", "newyork"
		};

		public static void Register()
		{
			// The lambda captures the foreach variable name, which is a fresh variable on each
			// iteration, so each prefab builder sees its own aircraft name.
			foreach (string[] group in new[] { InAppManager.rcSmall, InAppManager.rcMilitary, InAppManager.rcCommercial })
			{
				foreach (string name in group)
				{
					Engine.RegisterResource("Aircrafts/" + name, Engine.MakePrefab(name, root => Aircraft(root, name)));
				}
			}
			foreach (string city in Cities)
			{
				// Every city, including the free starting one, gets a skybox prefab, while the
				// ground materials in Build cover only the first 14.
				Engine.RegisterResource("SkyboxPrefabs/" + city, Engine.MakePrefab(city, root => root.AddComponent<cubemapFollowPlane>()));
			}
			Engine.RegisterScene("BuildAircraft", Build);
		}

		/// <summary>
		/// Checks run in order and the first match wins. An "arbus" or "boing" prefix gives Jato
		/// before any "war" test. A name ending in "after_world_war" is a Fighter, not WW2. Any
		/// other name containing "war", or starting with "zero" or "foker", is WW2, and everything
		/// else is Cessna.
		/// </summary>
		static AircraftBuilder.AircraftPadrao TypeOf(string name)
		{
			if (name.StartsWith("arbus") || name.StartsWith("boing"))
				return AircraftBuilder.AircraftPadrao.Jato;
			if (name.StartsWith("fighter") || name.EndsWith("after_world_war"))
				return AircraftBuilder.AircraftPadrao.Fighter;
			if (name.Contains("war") || name.StartsWith("zero") || name.StartsWith("foker"))
				return AircraftBuilder.AircraftPadrao.WW2;
			return AircraftBuilder.AircraftPadrao.Cessna;
		}

		static void Aircraft(GameObject root, string name)
		{
			AircraftBuilder.AircraftPadrao type = TypeOf(name);
			// Length in units is 40 for Jato, 16 for Fighter, and 8 for WW2 and Cessna. It sizes
			// the collider and the creator distances below.
			float length = type == AircraftBuilder.AircraftPadrao.Jato ? 40 : type == AircraftBuilder.AircraftPadrao.Fighter ? 16 : 8;
			// Only Jato has spoilers. For the other kinds the spoiler arrays stay empty and no
			// SPOILER parts are created.
			bool spoilers = type == AircraftBuilder.AircraftPadrao.Jato;

			// Only WW2 aircraft are marked tail-wheel.
			root.AddComponent<TGPlaneControl>().isTailWheel = type == AircraftBuilder.AircraftPadrao.WW2;
			root.AddComponent<Rigidbody>().isKinematic = true;
			AirplaneController ac = root.AddComponent<AirplaneController>();
			ac.aileronsLeft = Surfaces(root, "AILERON_LEFT_0", true);
			ac.aileronsRight = Surfaces(root, "AILERON_RIGHT_0", true);
			ac.elevatorsLeft = Surfaces(root, "ELEVATOR_LEFT_0", true);
			ac.elevatorsRight = Surfaces(root, "ELEVATOR_RIGHT_0", true);
			ac.rudders = Surfaces(root, "RUDDER_0", true);
			ac.spoilersLeft = Surfaces(root, "SPOILER_LEFT_0", spoilers);
			ac.spoilersRight = Surfaces(root, "SPOILER_RIGHT_0", spoilers);
			// Ailerons, elevators and spoilers turn about the local x axis and the rudder about y.
			// Vector3 is a struct, so each field holds its own copy.
			ac.aileronAxis = ac.elevatorAxis = ac.spoilersAxis = new Vector3(1, 0, 0);
			ac.rudderAxis = new Vector3(0, 1, 0);
			ac.surfaceMaxAngle = 25;
			ac.rudderMaxAngle = 30;
			ac.spoilerMaxAngle = 60;
			root.AddComponent<Garrario.TGAutoPilot>();
			AircraftInfo info = root.AddComponent<AircraftInfo>();
			info.aircraftName = name;
			info.aircraftType = type;
			info.aircraftSize = length;
			// Every kind except Cessna is marked as having gear.
			info.haveGear = type != AircraftBuilder.AircraftPadrao.Cessna;
			info.haveSpoiler = spoilers;
			TGAircraftCreator creator = root.AddComponent<TGAircraftCreator>();
			creator.eixoDistancia = length;
			// Half the length: 20 for a Jato, 8 for a Fighter, 4 otherwise.
			creator.dist = length / 2;

			Child(root, "[PIVOT_CENTER_OF_GRAVITY]").transform.localPosition = new Vector3(0, 1, 0);
			GameObject smoke = Child(root, "EngineSmokeParticle");
			smoke.AddComponent<ParticleSystem>();
			smoke.AddComponent<controlSmokeEmissionRate>();

			GameObject colliders = Child(root, "COLLIDERS");
			colliders.AddComponent<TGDestroyAircraft>();
			GameObject body = Child(colliders, "AircraftCollider");
			body.layer = LayerMask.NameToLayer("Aircraft");
			// With the collider height at length / 8, a center at 0.5 + length / 16 keeps its
			// bottom half a unit above the root. For a Jato, the height is 5 and the center is 3.
			body.transform.localPosition = new Vector3(0, 0.5f + length / 16, 0);
			body.AddComponent<MeshCollider>().size = new Vector3(length, length / 8, length);
			body.AddComponent<DetectCollision>();
			body.AddComponent<AirplaneCollisionTest>();
		}

		/// <summary>
		/// Returns a one-element array holding a new child with the given name, or an empty array
		/// when present is false, in which case no child is made.
		/// </summary>
		static GameObject[] Surfaces(GameObject root, string name, bool present)
		{
			return present ? new[] { Child(root, name) } : new GameObject[0];
		}

		static void Build()
		{
			GameObject terrain = new GameObject("Terrain");
			terrain.tag = "Ground";
			// The terrain sits at y = -0.6 and its 1-unit-tall box is centered half a unit lower.
			// The collider therefore spans y -1.6 to -0.6 over 4000 by 4000 units around the
			// origin.
			terrain.transform.position = new Vector3(0, -0.6f, 0);
			terrain.AddComponent<TerrainScript>();
			terrain.AddComponent<MeshRenderer>();
			BoxCollider ground = terrain.AddComponent<BoxCollider>();
			ground.center = new Vector3(0, -0.5f, 0);
			ground.size = new Vector3(4000, 1, 4000);

			AirplanesConfigs configs = new GameObject("AirplanesConfigs").AddComponent<AirplanesConfigs>();
			// Per-kind flight values for the four AircraftPadrao kinds that TypeOf returns: each
			// kind gets an altitude, a climb rate, a takeoff distance and a turn radius.
			configs.cessnaFlyingAltitude = 100;
			configs.fighterFlyingAltitude = 300;
			configs.jatoFlyingAltitude = 500;
			configs.ww2FlyingAltitude = 150;
			configs.cessnaClimbRate = 5;
			configs.fighterClimbRate = 30;
			configs.jatoClimbRate = 12;
			configs.ww2ClimbRate = 10;
			configs.cessnaDistanceToTakeoff = 300;
			configs.fighterDistanceToTakeoff = 600;
			configs.jatoDistanceToTakeoff = 2000;
			configs.ww2DistanceToTakeoff = 400;
			configs.cessnaTurnRadius = 150;
			configs.fighterTurnRadius = 400;
			configs.jatoTurnRadius = 1500;
			configs.ww2TurnRadius = 250;

			GameObject gameCamera = new GameObject("GameCamera");
			gameCamera.tag = "MainCamera";
			gameCamera.AddComponent<Camera>();
			gameCamera.AddComponent<GameCamera>();
			gameCamera.AddComponent<TouchToMouse>();

			Camera joystickCamera = new GameObject("CameraJoystick").AddComponent<Camera>();
			joystickCamera.orthographic = true;
			joystickCamera.orthographicSize = 5;
			joystickCamera.depth = 2;
			// With orthographic size 5, this camera shows y 4995 to 5005. The sticks at y 4997.5
			// and the minimap background at y 5003 fall inside that view, far above the field.
			// Depth 2 draws it after cameras of lower depth.
			joystickCamera.transform.position = new Vector3(0, 5000, -10);
			joystickCamera.gameObject.AddComponent<AudioListener>();
			new GameObject("RemoveAudioListener").AddComponent<RemoveAudioListerFromScene>();
			GameObject stickLeft = Stick("JoystickLeft", -6);
			stickLeft.AddComponent<Joystick3DLeft>();
			GameObject stickRight = Stick("JoystickRight", 6);
			stickRight.AddComponent<Joystick3DRight>();

			GameObject probe = new GameObject("ReflectionProbe");
			probe.AddComponent<ReflectionProbe>();
			probe.AddComponent<ReflectionProbeUpdate>();

			GameObject hud = new GameObject("HUD");
			HUDControl hudControl = hud.AddComponent<HUDControl>();
			hudControl.flapBtnOnOff = new[] { Named(new Sprite(), "SpoilerButton"), Named(new Sprite(), "GearButton"), Named(new Sprite(), "ButtonOff") };
			HUDThrottle throttle = hud.AddComponent<HUDThrottle>();
			throttle.throttleText = Child(hud, "TextThrottle").AddComponent<Text>();
			HUDInfoMinimap info = hud.AddComponent<HUDInfoMinimap>();
			info.altitudeText = Child(hud, "TextAltitude").AddComponent<Text>();
			HUDExtra extra = hud.AddComponent<HUDExtra>();
			extra.aircraftText = Child(hud, "TextAircraft").AddComponent<Text>();
			HUDCamera hudCamera = hud.AddComponent<HUDCamera>();
			Garrario.HUDAutoPilot autoPilot = hud.AddComponent<Garrario.HUDAutoPilot>();
			hud.AddComponent<HUDBotoes>().scripts = new MonoBehaviour[] { throttle, info, extra, hudCamera };
			// Disabled MonoBehaviours get no Update calls, so the throttle, info, extra and camera
			// scripts listed in HUDBotoes stay idle until something enables them.
			throttle.enabled = info.enabled = extra.enabled = hudCamera.enabled = false;
			// The pause button calls AbrirPause on the HUDInfoMinimap, whose PauseMenu is only
			// assigned at the end of Build, once the menu exists.
			Button pause = ButtonAt(hud, "BtnPause", info, "AbrirPause");
			Button autoPilotButton = ButtonAt(hud, "BtnAutoPilot", autoPilot, "BtnAutoPilot");
			Button cameraButton = ButtonAt(hud, "BtnCamera", hudCamera, "ChangeCamera");

			Camera minimap = new GameObject("CameraMinimap").AddComponent<Camera>();
			GameObject minimapBG = Child(hud, "MiniMapBG");
			minimapBG.AddComponent<RectTransform>().sizeDelta = new Vector2(300, 300);
			minimapBG.transform.position = new Vector3(6, 5003, 0);
			CameraMinimapFollowAircraft follow = minimap.gameObject.AddComponent<CameraMinimapFollowAircraft>();
			// The follow script receives the background's RectTransform added just above and the
			// joystick camera whose view contains that background.
			follow.miniCameraBG = minimapBG.GetComponent<RectTransform>();
			follow.cameraJoystick = joystickCamera;

			GameObject panelControls = Child(hud, "PanelControls");
			GameObject resetObject = Child(hud, "BtnReset");
			ResetAirplane reset = resetObject.AddComponent<ResetAirplane>();
			// The click calls Reset with false as its argument.
			resetObject.AddComponent<Button>().onClick.AddCall(reset, "Reset", false);
			reset.Gear = Child(panelControls, "ImageGear").AddComponent<Image>();
			reset.flap = Child(panelControls, "ImageFlap").AddComponent<Image>();
			reset.panelControls = panelControls;
			reset.hudControl = hudControl;

			GameObject rewindObject = Child(hud, "BtnRewind");
			RewindButton rewind = rewindObject.AddComponent<RewindButton>();
			Button rewindButton = rewindObject.AddComponent<Button>();
			rewindButton.onClick.AddCall(rewind, "Clicked");
			rewind.resetBtn = resetObject;
			rewind.replayIconDisplay = Child(hud, "ReplayIcon");
			// Two hidden arrow objects under the replay icon, rewind first and replay second.
			rewind.setas = new[] { Arrow(rewind.replayIconDisplay, "ArrowRewind"), Arrow(rewind.replayIconDisplay, "ArrowReplay") };
			rewind.txtTimer = Child(rewind.replayIconDisplay, "TextRewindTimer").AddComponent<Text>();
			rewind.playGame = ButtonAt(hud, "BtnPlayAfterRewind", rewind, "resumeGame").gameObject;
			rewind.playGame.SetActive(false);
			// The five HUD buttons handed to the rewind script. The reset entry reads back the
			// Button added to BtnReset earlier, so that step must come first.
			rewind.DisplayHudButtons = new[] { pause, autoPilotButton, cameraButton, rewindButton, resetObject.GetComponent<Button>() };

			LoadAircraftOfMenu load = new GameObject("LoadAircraftOfMenu").AddComponent<LoadAircraftOfMenu>();
			// Only the 14 fields get materials. groundMats[i] is named "Ground_" + Cities[i], from
			// Ground_bargteheide at index 0 to Ground_winterpark at 13, so newyork, the 15th city,
			// gets none.
			load.groundMats = new Material[14];
			for (int i = 0; i < load.groundMats.Length; i++)
			{
				load.groundMats[i] = Named(new Material(), "Ground_" + Cities[i]);
			}
			load.CameraButton = cameraButton;
			load.hudControl = hudControl;

			// Mission objects must exist before the pause menu, which finds PanelMission under the
			// controller by name, and before the back-button handler, which takes the controller's
			// description panel.
			MissionController mission = MissionObjectsBuilder.Build();

			GameObject pauseMenu = new GameObject("PauseMenu");
			PauseScript pauseScript = pauseMenu.AddComponent<PauseScript>();
			pauseScript.joysticks = new[] { stickLeft, stickRight };
			pauseScript.panelMission = mission.transform.FindChild("PanelMission").gameObject;
			ButtonAt(pauseMenu, "BtnResume", pauseScript, "ResumeGame");
			ButtonAt(pauseMenu, "BtnBackToMenu", pauseScript, "BackToMenu");
			pauseScript.leavepanel = Child(pauseMenu, "LeavePanel");
			Child(pauseScript.leavepanel, "TextLeave").AddComponent<Text>().text = "Leave the flight?";
			ButtonAt(pauseScript.leavepanel, "BtnYes", pauseScript, "Yestomenu");
			ButtonAt(pauseScript.leavepanel, "BtnNo", pauseScript, "Notomenu");
			// The leave panel and the whole pause menu are hidden only after their buttons are
			// wired, and the menu is reached through info.PauseMenu.
			pauseScript.leavepanel.SetActive(false);
			pauseMenu.SetActive(false);
			info.PauseMenu = pauseMenu;

			DeviceBackButtonInGame back = new GameObject("DeviceBackButtonInGame").AddComponent<DeviceBackButtonInGame>();
			back.pauseSC = pauseScript;
			back.panelDescription = mission.panelDescription;
			back.leaveGamePanel = pauseScript.leavepanel;
		}

		/// <summary>
		/// A stick is a 3 by 3 by 1 box collider at the given x, 2.5 units below the joystick
		/// camera's center, with an empty child named Object002.
		/// </summary>
		static GameObject Stick(string name, float x)
		{
			GameObject stick = new GameObject(name);
			stick.transform.position = new Vector3(x, 4997.5f, 0);
			stick.AddComponent<BoxCollider>().size = new Vector3(3, 3, 1);
			Child(stick, "Object002");
			return stick;
		}

		/// <summary>
		/// Creates a hidden UI object with a RectTransform under the parent.
		/// </summary>
		static GameObject Arrow(GameObject parent, string name)
		{
			GameObject arrow = Child(parent, name);
			arrow.AddComponent<RectTransform>();
			arrow.SetActive(false);
			return arrow;
		}

		/// <summary>
		/// Adds a Button to a new child and registers a click call of the named method on target.
		/// It returns the Button so the caller can list or hide it.
		/// </summary>
		static Button ButtonAt(GameObject parent, string name, Object target, string method)
		{
			Button button = Child(parent, name).AddComponent<Button>();
			button.onClick.AddCall(target, method);
			return button;
		}
	}
}
