// Stand-in for UnityEngine.Input (Unity is not available here): touches, keys and axes that the host sets; the
// device lies flat (acceleration).
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		static readonly List<Touch> touchList = new List<Touch>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>
		/// Always (0, 0, -1) here, whereas Unity reports the real accelerometer.
		/// </summary>
		public static Vector3 acceleration { get { return new Vector3(0f, 0f, -1f); } }
		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static Touch GetTouch (int index) { return touchList[index]; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
		public static float GetAxis (string axisName) {
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		// ---- host API ----

		public static void SetTouch (Vector2 screenPos, TouchPhase phase) {
			var t = new Touch { fingerId = 0, position = screenPos, phase = phase };
			int i = touchList.FindIndex(x => x.fingerId == 0);
			if (i >= 0) touchList[i] = t; else touchList.Add(t);
			mousePosition = screenPos;
		}
		public static void PressKey (KeyCode key) { keysDown.Add(key); }
		public static void SetAxis (string axisName, float value) { axes[axisName] = value; }

		internal static void EndFrame () {
			keysDown.Clear();
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touchList.Count; i++) {
				var t = touchList[i];
				// Touches that are not removed become Stationary, whereas Unity marks them Moved
				// whenever the finger moves.
				t.phase = TouchPhase.Stationary;
				touchList[i] = t;
			}
		}

		internal static void Reset () {
			touchList.Clear(); keysDown.Clear(); axes.Clear();
			mousePosition = Vector3.zero;
		}
	}
}
