/*
 * Builds a debug flight setup from parts registered ahead of time. Register stores the camera rig,
 * the blank airplane model, its materials and its sounds as resources under AircraftCreator paths,
 * then registers DebugScene. When that scene is built, a TGConstructor inside a prefab reads the
 * airplane's configuration file, with one base prefab per aircraft kind from BasePrefab. The
 * aircraft it leaves under its root is handed to DebugSceneScript. Model, Numbered, Mesh and Part
 * only create empty named objects with positions and components, and no mesh data is assigned
 * here.
 */
using System;
using System.IO;
using Thetis.USIM;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// Scene "DebugScene": TGConstructor builds the sample airplane from its configuration file as a prefab (one base
	/// prefab per AircraftPadrao, the CAMERAS rig and a blank model whose empty parts carry the names the constructor
	/// looks for), and DebugSceneScript instantiates and installs it.
	/// </summary>
	public static class DebugSceneBuilder
	{
		/// <summary>
		/// Each name becomes a camera part of the CAMERAS rig. The FindChild calls in Register look
		/// up Cockpit, FlyBy, Orbit and Tower by these names, so renaming one here breaks those
		/// lookups.
		/// </summary>
		static readonly string[] Cameras = { "Cockpit", "Clear", "Wing", "Orbit", "Rudder", "FlyBy", "Gear", "Tower", "Turbine" };
		/// <summary>
		/// Each name becomes a part of the model that carries an AudioSource, all placed at (0, 1,
		/// 0).
		/// </summary>
		static readonly string[] Sounds = { "Sound_stage1", "Sound_stage2", "Sound_far", "Sound_airframestress", "Sound_roll", "Sound_stall",
			"Sound_windsounds", "Sound_peoplescreaming", "Sound_peopletalking", "Sound_explosion", "Sound_seatbelt" };

		public static void Register()
		{
			Engine.RegisterResource("AircraftCreator/CommonItens/CAMERAS", Engine.MakePrefab("CAMERAS", rig => {
				foreach (string name in Cameras)
				{
					Part(rig, name, Vector3.zero).AddComponent<Camera>();
				}
				// FindChild searches the rig's children by name, so these lookups must come after
				// the loop that created them.
				rig.transform.FindChild("Cockpit").gameObject.AddComponent<CameraCockpit>();
				rig.transform.FindChild("FlyBy").gameObject.AddComponent<CameraFlyBy>();
				rig.transform.FindChild("Orbit").gameObject.AddComponent<TGMouseOrbit>();
				rig.transform.FindChild("Orbit").gameObject.AddComponent<TGSmoothLookAt>();
				rig.transform.FindChild("Tower").gameObject.AddComponent<TGSmoothLookAt>();
			}));
			Engine.RegisterResource("AircraftCreator/ailerontrainner", Engine.MakePrefab("ailerontrainner", Model));
			foreach (string material in new[] { "ailerontrainnerMat", "ailerontrainnerCabine", "Pilot", "ailerontrainnerExtra" })
			{
				Engine.RegisterResource("AircraftCreator/Texture/" + material, new Material { name = material });
			}
			foreach (string sound in new[] { "FlapSound", "DingSound", "GearSound", "ReverseSound" })
			{
				Engine.RegisterResource("AircraftCreator/Sounds/" + sound, new AudioClip { name = sound });
			}

			Engine.RegisterScene("DebugScene", () => {
				new GameObject("AirplanesConfigs").AddComponent<AirplanesConfigs>();
				GameObject aircraft = null;
				Engine.MakePrefab("TGConstructor", root => {
					TGConstructor constructor = root.AddComponent<TGConstructor>();
					constructor.install = false;
					// Builds one base prefab per AircraftPadrao value, in the order Enum.GetValues
					// returns them, so entry i matches the i-th value of that order.
					constructor.aircraftPadraoPrefabs = Array.ConvertAll((AircraftBuilder.AircraftPadrao[])Enum.GetValues(typeof(AircraftBuilder.AircraftPadrao)), BasePrefab);
					// The configuration file is located on disk through FileInfo, under
					// Resources/AircraftCreator/Configs in the application's base directory.
					constructor.createWithFile(new FileInfo(Path.Combine(AppContext.BaseDirectory, "Resources/AircraftCreator/Configs/ailerontrainner.txt")));
					// Takes the root's first child as the built aircraft. The DebugSceneScript
					// assignment below reads this captured variable, so it relies on MakePrefab
					// running the builder before it returns and on createWithFile leaving the
					// aircraft as child 0.
					aircraft = root.transform.GetChild(0).gameObject;
				});
				new GameObject("DebugSceneScript").AddComponent<DebugSceneScript>().prefabToInstall = aircraft;
			});
		}

		/// <summary>The physics rig of one kind of aircraft; the model goes under "_model".</summary>
		static GameObject BasePrefab(AircraftBuilder.AircraftPadrao kind)
		{
			return Engine.MakePrefab(kind.ToString(), root => {
				Part(root, "_model", Vector3.zero);
				// A USIM part at the origin holds the front wheel pivot one unit forward along +z,
				// so the pivot's position is relative to USIM.
				Part(Part(root, "USIM", Vector3.zero), BuilderVARIABLES.USIM_WHEEL_PIVOT_FRONT, new Vector3(0, 0, 1));
				// Kinematic, so forces and gravity do not move the body.
				root.AddComponent<Rigidbody>().isKinematic = true;
				root.AddComponent<TGPlaneControl>();
				root.AddComponent<TGControlAnimator>();
				root.AddComponent<TGEnginesManager>();
				root.AddComponent<AircraftInfo>();
			});
		}

		/// <summary>A small single engine airplane, nose towards +z, as blank parts named like its meshes.</summary>
		static void Model(GameObject model)
		{
			Part(model, BuilderVARIABLES.PIVOT_CENTER_OF_GRAVITY, new Vector3(0, 1, 0));
			// Fuselage and wing are the two parts named with the AIRCRAFT_COLLIDER suffix. Their
			// sizes give a body 6 units long along z and a span of 10 units along x.
			Mesh(Part(model, "Fuselage" + BuilderVARIABLES.AIRCRAFT_COLLIDER, new Vector3(0, 1, 0))).AddComponent<MeshCollider>().size = new Vector3(1, 1, 6);
			Mesh(Part(model, "Wing" + BuilderVARIABLES.AIRCRAFT_COLLIDER, new Vector3(0, 1.5f, 0))).AddComponent<MeshCollider>().size = new Vector3(10, 0.2f, 1.5f);
			Part(model, BuilderVARIABLES.CAMERA_PILOT_HEAD, new Vector3(0, 1.6f, 0.3f));
			Mesh(Part(model, BuilderVARIABLES.CABINE, new Vector3(0, 1.4f, 0.3f)));
			GameObject low = Mesh(Part(model, BuilderVARIABLES.CABINE_LOW, new Vector3(0, 1.2f, 0.3f)));
			// Instrument parts sit under the low cabin, so their offsets are relative to it, and
			// their names wrap the constant in square brackets.
			Mesh(Part(low, "[" + BuilderVARIABLES.CSA_ALTIMETER + "]", new Vector3(0.2f, 0.2f, 0.3f)));
			// The joystick turn part is nested 0.2 above the joystick base and gets no mesh
			// components.
			Part(Mesh(Part(low, "[" + BuilderVARIABLES.JOYSTICK_BASE + "]", new Vector3(0, 0, 0.2f))), "[" + BuilderVARIABLES.JOYSTICK_TURN + "]", new Vector3(0, 0.2f, 0));
			Mesh(Part(low, "[" + BuilderVARIABLES.LEVER_THROTTLE + "]", new Vector3(0, 0.1f, 0.4f)));
			Mesh(Part(model, BuilderVARIABLES.GLASS, new Vector3(0, 1.8f, 0.8f)));
			Numbered(model, BuilderVARIABLES.ENGINE_RIGHT, new Vector3(0, 1, 2));
			Mesh(Part(model, BuilderVARIABLES.WHEEL_MAIN_FRONT, new Vector3(0, 0.3f, 1.5f)));
			Mesh(Part(model, BuilderVARIABLES.WHEEL_MAIN_LEFT, new Vector3(-1, 0.3f, -0.3f)));
			Mesh(Part(model, BuilderVARIABLES.WHEEL_MAIN_RIGHT, new Vector3(1, 0.3f, -0.3f)));
			Numbered(model, BuilderVARIABLES.AILERON_LEFT, new Vector3(-4, 1.5f, -0.5f));
			Numbered(model, BuilderVARIABLES.AILERON_RIGHT, new Vector3(4, 1.5f, -0.5f));
			Numbered(model, BuilderVARIABLES.FLAPS_LEFT, new Vector3(-2, 1.5f, -0.5f));
			Numbered(model, BuilderVARIABLES.FLAPS_RIGHT, new Vector3(2, 1.5f, -0.5f));
			Numbered(model, BuilderVARIABLES.ELEVATOR_LEFT, new Vector3(-1, 1.2f, -4));
			Numbered(model, BuilderVARIABLES.ELEVATOR_RIGHT, new Vector3(1, 1.2f, -4));
			Numbered(model, BuilderVARIABLES.RUDDER, new Vector3(0, 2, -4.2f));
			Mesh(Part(model, BuilderVARIABLES.LIGHT_RED, new Vector3(-5, 1.5f, 0)));
			Mesh(Part(model, BuilderVARIABLES.LIGHT_GREEN, new Vector3(5, 1.5f, 0)));
			Mesh(Part(model, BuilderVARIABLES.LIGHT_WHITE, new Vector3(0, 2.5f, -4.5f)));
			foreach (string sound in Sounds)
			{
				Part(model, sound, new Vector3(0, 1, 0)).AddComponent<AudioSource>();
			}
		}

		/// <summary>
		/// Makes a mesh part after replacing every "_X" in the name with "_0". For example, "A_X"
		/// becomes "A_0", and a name without "_X" is kept as it is.
		/// </summary>
		static void Numbered(GameObject model, string name, Vector3 position)
		{
			Mesh(Part(model, name.Replace("_X", "_0"), position));
		}

		/// <summary>
		/// Adds a MeshFilter and a MeshRenderer with no mesh assigned and returns the same part, so
		/// calls can be nested around Part.
		/// </summary>
		static GameObject Mesh(GameObject part)
		{
			part.AddComponent<MeshFilter>();
			part.AddComponent<MeshRenderer>();
			return part;
		}

		/// <summary>
		/// Creates the named part through SceneParts.Child and sets its position relative to its
		/// parent, then returns it for chaining.
		/// </summary>
		static GameObject Part(GameObject parent, string name, Vector3 position)
		{
			GameObject part = SceneParts.Child(parent, name);
			part.transform.localPosition = position;
			return part;
		}
	}
}
