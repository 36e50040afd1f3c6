/*
 * Builds the mission objects for the flight scene and returns the MissionController, so the caller
 * can reach its panels. The controller gets five checklist rows, each with name and time texts and
 * a help button that calls BtnHelp with the row index. It also gets the help panel with 13 images,
 * the completion panel, the floating maneuver text prefab and four target prefabs. Beside it, the
 * game manager, a finish trigger zone, TGManouver and the hidden ATC dialog are created as
 * separate scene objects.
 */
using UnityEngine;
using static Player.SceneParts;
using UnityEngine.UI;

namespace Player
{
	/// <summary>
	/// The mission objects of scene "BuildAircraft": MissionController with its checklist panel, help panel, completion
	/// panel, floating text and target prefabs, and beside it the game manager, a finish zone, TGManouver and the ATC
	/// dialog.
	/// </summary>
	public static class MissionObjectsBuilder
	{
		public static MissionController Build()
		{
			MissionController mc = new GameObject("MissionController").AddComponent<MissionController>();
			GameObject panel = Child(mc.gameObject, "PanelMission");
			mc.manouverDisplay = new GameObject[5];
			mc.manouverName = new Text[5];
			mc.manouverTime = new Text[5];
			mc.starCompletedBtn = new GameObject[5];
			// Row i is named with i and its help button calls BtnHelp(i), so BtnHelp3 passes 3.
			// All four arrays share that index.
			for (int i = 0; i < 5; i++)
			{
				GameObject row = Child(panel, "Manouver" + i);
				mc.manouverDisplay[i] = row;
				mc.manouverName[i] = Child(row, "ManouverName" + i).AddComponent<Text>();
				mc.manouverTime[i] = Child(row, "ManouverTime" + i).AddComponent<Text>();
				mc.starCompletedBtn[i] = Child(row, "BtnHelp" + i);
				mc.starCompletedBtn[i].AddComponent<Image>();
				mc.starCompletedBtn[i].AddComponent<Button>().onClick.AddCall(mc, "BtnHelp", i);
			}
			// Index 0 is the empty star and index 1 the completed one.
			mc.starCompletedImg = new[] { Named(new Sprite(), "StarEmpty"), Named(new Sprite(), "StarCompleted") };

			mc.panelDescription = Child(mc.gameObject, "PanelDescription");
			mc.panelDescriptionBtn = Child(mc.panelDescription, "PanelDescriptionImage");
			mc.panelDescriptionBtn.AddComponent<RawImage>();
			Child(mc.panelDescription, "BtnCloseHelp").AddComponent<Button>().onClick.AddCall(mc, "BtnClose");
			mc.panelDescription.SetActive(false);
			// Help image [id - 1] for ids 1..13.
			mc.panelDescriptionImgs = new Texture[13];
			for (int i = 0; i < mc.panelDescriptionImgs.Length; i++)
			{
				mc.panelDescriptionImgs[i] = Named(new Texture2D(), "Help" + (i + 1));
			}

			mc.MissionCompletePanel = Child(mc.gameObject, "MissionCompletePanel");
			mc.MissionCompleteFeedback = Label(mc.MissionCompletePanel, "MissionCompleteFeedback", "MISSION COMPLETED");
			mc.MissionCompleteIsLanded = Label(mc.MissionCompletePanel, "MissionCompleteIsLanded", "LANDED, MISSION COMPLETED");
			// Both completion labels start scaled to zero, so they are not visible even while the
			// panel is shown.
			mc.MissionCompleteFeedback.transform.localScale = Vector3.zero;
			mc.MissionCompleteIsLanded.transform.localScale = Vector3.zero;
			// The try-to-land button sits under the feedback label, so it inherits that label's
			// zero scale.
			Child(mc.MissionCompleteFeedback, "BtnTryToLand").AddComponent<Button>().onClick.AddCall(mc, "BtnTryToLand");
			Child(mc.MissionCompletePanel, "BtnGoToMenu").AddComponent<Button>().onClick.AddCall(mc, "BtnGoToMenu");
			mc.MissionCompletePanel.SetActive(false);
			mc.fireWorkParticle = Child(mc.gameObject, "FireWorkParticle");
			mc.fireWorkParticle.SetActive(false);

			mc.manouverText = Engine.MakePrefab("ManouverText", root => {
				root.AddComponent<TextMesh>().fontSize = 2;
				root.AddComponent<ManouverTextManager>();
				// Each floating text removes itself after 3 seconds, and its shadow child carries
				// its own TextMesh and ManouverTextManager.
				root.AddComponent<DestroyAfterSeconds>().TimeToDestroy = 3f;
				GameObject shadow = Child(root, "ManouverTextShadow");
				shadow.AddComponent<TextMesh>().fontSize = 2;
				shadow.AddComponent<ManouverTextManager>();
			});
			// One trigger prefab per target tag. The pole's 100-tall box centered at y 50 spans 0
			// to 100 above its root, and the goal's 40-tall box at y 20 spans 0 to 40, so both
			// rest on the root. The ring and balloon boxes are centered on it.
			mc.manouverPrefs = new[] {
				Target("Pole", "pole", new Vector3(0, 50, 0), new Vector3(10, 100, 10)),
				Target("Ring", "ring", Vector3.zero, new Vector3(60, 60, 10)),
				Target("Balloon", "balloon", Vector3.zero, new Vector3(20, 20, 20)),
				Target("Goal", "square", new Vector3(0, 20, 0), new Vector3(80, 40, 10))
			};

			new GameObject("TGGameManager").AddComponent<TGGameManager>();
			GameObject finish = new GameObject("FinishMissionZone");
			// The finish zone is a 60 by 20 by 60 trigger centered 300 units along -x.
			finish.transform.position = new Vector3(-300, 0, 0);
			BoxCollider zone = finish.AddComponent<BoxCollider>();
			zone.isTrigger = true;
			zone.size = new Vector3(60, 20, 60);
			finish.AddComponent<FinishMissionCollider>();
			new GameObject("TGManouver").AddComponent<TGManouver>();

			HUDATC atc = new GameObject("HUDATC").AddComponent<HUDATC>();
			atc.dialog = Child(atc.gameObject, "ATCDialog");
			atc.dialogTitle = Child(atc.dialog, "ATCTitle").AddComponent<Text>();
			atc.dialogText = Child(atc.dialog, "ATCText").AddComponent<Text>();
			atc.dialog.SetActive(false);
			return mc;
		}

		/// <summary>
		/// Each target is a prefab tagged with the given tag, carrying a trigger box with the given
		/// center and size and a MissionsColliders script.
		/// </summary>
		static GameObject Target(string name, string tag, Vector3 center, Vector3 size)
		{
			return Engine.MakePrefab(name, root => {
				root.tag = tag;
				BoxCollider box = root.AddComponent<BoxCollider>();
				box.isTrigger = true;
				box.center = center;
				box.size = size;
				root.AddComponent<MissionsColliders>();
			});
		}

		/// <summary>
		/// Adds a Text with the given string to a new named child and returns that child's
		/// GameObject.
		/// </summary>
		static GameObject Label(GameObject parent, string name, string text)
		{
			GameObject o = Child(parent, name);
			o.AddComponent<Text>().text = text;
			return o;
		}
	}
}
