// Stand-in for UnityEngine.MonoBehaviour (Unity is not available here): script base; engine messages are found by reflection.
using System;
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, pending;

		internal bool CanUpdate { get { return isEnabled && !destroyed && gameObject.activeInHierarchy; } }

		internal void DoAwake () {
			awoken = true;
			Call("Awake");
		}

		// Calls a message method if this script defines one; an IEnumerator result runs as a coroutine.
		internal bool Call (string method, object arg = null, bool withArg = false) {
			var m = Engine.FindMethod(GetType(), method, withArg ? 1 : 0);
			if (m == null) return false;
			try {
				var ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new object[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
				var result = m.Invoke(this, args);
				var routine = result as IEnumerator;
				if (routine != null) StartCoroutine(routine);
			} catch (Exception e) {
				Engine.LogException(e);
			}
			return true;
		}

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public void Invoke (string methodName, float time) { Engine.Invoke(this, methodName, time, 0f); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke (string methodName) { Engine.CancelInvoke(this, methodName); }

	}
}
