// Stand-in for UnityEngine.UI.Button (Unity is not available here): onClick keeps persistent calls (target, method,
// argument) as a scene file does; Instantiate remaps their targets; Invoke calls them by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.UI {
	public class Button : Selectable {
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		[Serializable]
		public class PersistentCall {
			public Object target;
			public string methodName;
			public object argument;
		}

		[Serializable]
		public class ButtonClickedEvent {
			public List<PersistentCall> calls = new List<PersistentCall>();
			[NonSerialized] List<Action> listeners = new List<Action>();

			public void AddCall (Object target, string methodName, object argument = null) {
				calls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
			}

			public void AddListener (Action call) { listeners.Add(call); }

			public void Invoke () { Engine.HostCall(InvokeCalls); }

			void InvokeCalls () {
				foreach (var call in calls.ToArray()) {
					if (call.target == null) continue;
					int n = call.argument == null ? 0 : 1;
					MethodInfo m = null;
					// This takes the first method with the name and parameter count, whatever the
					// parameter type; Unity's persistent calls also record the listener's argument
					// mode.
					foreach (var mi in call.target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if (mi.Name == call.methodName && mi.GetParameters().Length == n && !mi.IsGenericMethodDefinition) { m = mi; break; }
					if (m == null) {
						Debug.LogError("Method " + call.methodName + " not found on " + call.target.name);
						continue;
					}
					try { m.Invoke(call.target, n == 0 ? null : new[] { call.argument }); } catch (Exception e) { Engine.LogException(e); }
				}
				foreach (var listener in listeners.ToArray()) {
					try { listener(); } catch (Exception e) { Engine.LogException(e); }
				}
			}
		}
	}
}
