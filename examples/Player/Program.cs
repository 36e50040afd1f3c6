using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// <summary>
	/// The engine's part: registers the scenes, loads the first one and turns each line of standard input into
	/// what a player does.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			RegisterAll();
			Application.LoadLevel(args.Length > 0 ? args[0] : "MenuScene");
			Engine.Step();
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			{
				Execute(line);
			}
			// As when a Unity game quits, the saved game is written out.
			PlayerPrefs.Save();
		}

		public static void RegisterAll()
		{
			MenuSceneBuilder.Register();
			LoadingSceneBuilder.Register();
			FlightSceneBuilder.Register();
			DebugSceneBuilder.Register();
			AdsTestSceneBuilder.Register();
		}

		public static void Execute(string line)
		{
			string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
			{
				return;
			}
			switch (w[0])
			{
			case "click":
				GameObject o = GameObject.Find(w[1]);
				Button b = o != null ? o.GetComponent<Button>() : null;
				if (b != null && b.enabled)
				{
					b.onClick.Invoke();
				}
				else
				{
					Engine.Output("no button " + w[1]);
				}
				break;
			case "key":
				Input.PressKey((KeyCode) Enum.Parse(typeof(KeyCode), w[1]));
				Engine.Step();
				break;
			case "touch":
				Input.SetTouch(new Vector2(Number(w[1]), Number(w[2])), (TouchPhase) Enum.Parse(typeof(TouchPhase), w[3]));
				Engine.Step();
				break;
			case "axis":
				Input.SetAxis(w[1], Number(w[2]));
				break;
			case "wait":
				Engine.Run(Number(w[1]));
				break;
			case "fly":
				Transform plane;
				for (int i = 1; i < w.Length && (plane = Plane()) != null; i++)
				{
					Fly(plane, w[i][0], Number(w[i].Substring(1)));
				}
				break;
			case "pass":
				GameObject target = GameObject.Find(w[1]);
				plane = Plane();
				if (target == null)
				{
					Engine.Output("no object " + w[1]);
				}
				else if (plane != null)
				{
					Vector3 at = target.transform.position;
					plane.position = at;
					Engine.Run(0.1f);
					plane.position = at + Vector3.up * 200;
					Engine.Run(0.1f);
				}
				break;
			case "show":
				foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
				{
					Show(t.gameObject, t.text);
				}
				foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>())
				{
					Show(t.gameObject, t.text);
				}
				break;
			default:
				Engine.Output("unknown command " + w[0]);
				break;
			}
		}

		static Transform Plane()
		{
			TGPlaneControl plane = UnityEngine.Object.FindObjectOfType<TGPlaneControl>();
			if (plane == null)
			{
				Engine.Output("no aircraft");
				return null;
			}
			if (UnityEngine.Object.FindObjectOfType<TGDestroyAircraft>().isDestroyed)
			{
				Engine.Output("aircraft crashed");
				return null;
			}
			return plane.transform;
		}

		// The game has no flight model: the player's hand moves the aircraft. 'h': that many metres above the start,
		// then 0.2 s; 'p', 'r': pitches the nose up or rolls by that many degrees, 5 degrees a frame.
		static void Fly(Transform plane, char move, float value)
		{
			if (move == 'h')
			{
				float ground = UnityEngine.Object.FindObjectOfType<LoadAircraftOfMenu>().initpos.y;
				plane.position = new Vector3(plane.position.x, ground + value, plane.position.z);
				Engine.Run(0.2f);
				return;
			}
			for (int i = 0; i < Mathf.Abs(value) / 5; i++)
			{
				plane.Rotate(move == 'p' ? -5 * Mathf.Sign(value) : 0, 0, move == 'r' ? 5 * Mathf.Sign(value) : 0);
				Engine.Step();
			}
		}

		static void Show(GameObject o, string text)
		{
			if (!string.IsNullOrEmpty(text))
			{
				Engine.Output(o.name + ": " + text);
			}
		}

		static float Number(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}
	}
}
