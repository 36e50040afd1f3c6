// Stand-in for UnityEngine.GameObject (Unity is not available here): named holder of a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> comps = new List<Component>();
		internal bool isAsset, keep;
		internal bool active = true;
		Transform trans;

		/// <summary>
		/// Any int is stored here, whereas Unity logs an error for a layer outside 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted here, whereas Unity throws when the tag is not defined in the Tag
		/// Manager.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public GameObject (string name) {
			this.name = name;
			isAsset = Engine.assetDepth > 0;
			Engine.Register(this);
			trans = (Transform)AddRaw(typeof(Transform));
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); } }
		public bool CompareTag (string t) { return tag == t; }

		public void SetActive (bool value) {
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (Type type) {
			// Returns null without a message, whereas Unity also logs an error that a Transform is
			// already on the object.
			if (type == typeof(Transform)) return null;
			if (type == typeof(RectTransform) || type.Namespace == "UnityEngine.UI") UseRectTransform();
			if (type == typeof(RectTransform)) return trans;
			var c = AddRaw(type);
			Engine.Added(c);
			return c;
		}

		internal Component AddRaw (Type type) {
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			Engine.Register(c);
			return c;
		}

		// Unity swaps the Transform for a RectTransform when a UI component is added.
		internal void UseRectTransform () {
			if (trans is RectTransform) return;
			var rt = new RectTransform();
			rt.go = this;
			rt.CopyPoseFrom(trans);
			trans.destroyed = true;
			Engine.components.Remove(trans);
			comps[0] = rt;
			Engine.components.Add(rt);
			trans = rt;
		}

		public T GetComponent<T> () {
			foreach (var c in comps) if (c is T && !c.destroyed) return (T)(object)c;
			return default(T);
		}
		public Component GetComponent (Type type) {
			foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponentInChildren<T> () { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T> (bool includeInactive) {
			var all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) {
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T> (GameObject go, bool includeInactive, List<T> list) {
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (var c in go.comps) if (c is T && !c.destroyed) list.Add((T)(object)c);
			foreach (var t in go.trans.kids) Collect(t.gameObject, includeInactive, list);
		}
		public T GetComponentInParent<T> () {
			for (var t = trans; t != null; t = t.parent) {
				if (!t.gameObject.activeInHierarchy) continue;
				var c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage (string methodName) {
			bool received = false;
			if (activeInHierarchy)
				foreach (var c in comps.ToArray()) {
					var mb = c as MonoBehaviour;
					if (mb != null && !mb.destroyed && mb.Call(methodName)) received = true;
				}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (var go in Engine.objects) {
				if (go.destroyed || go.isAsset || go.name != parts[0] || !go.activeInHierarchy) continue;
				if (parts.Length == 1) return go;
				var t = go.trans.Find(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

	}
}
