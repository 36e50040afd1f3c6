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
