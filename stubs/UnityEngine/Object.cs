// Stand-in for UnityEngine.Object (Unity is not available here): base of engine objects; compares equal to null once destroyed.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal Object ShallowCopy () {
			var copy = (Object)MemberwiseClone();
			copy.id = ++nextId;
			return copy;
		}

		static bool IsNull (Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool (Object o) { return !IsNull(o); }
		public static bool operator == (Object a, Object b) {
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) {
			var o = other as Object;
			return (other == null || o != null) && this == o;
		}
		public override int GetHashCode () { return id; }

		public static Object Instantiate (Object original) { return Cloner.Instantiate(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Cloner.Instantiate(original, true, position, rotation);
		}
		public static T Instantiate<T> (T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)Instantiate((Object)original, position, rotation);
		}

		public static void Destroy (Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy (Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DestroyImmediate (Object obj) { Engine.DestroyNow(obj); }

		/// <summary>
		/// DontDestroyOnLoad on an object that is not a root keeps its whole root here; Unity
		/// accepts only root objects and warns otherwise.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			var go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType (Type type) {
			var all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static T[] FindObjectsOfType<T> () where T : Object {
			var all = FindObjectsOfType(typeof(T));
			var result = new T[all.Length];
			Array.Copy(all, result, all.Length);
			return result;
		}
		public static Object[] FindObjectsOfType (Type type) {
			var found = new List<Object>();
			if (type.IsAssignableFrom(typeof(GameObject)))
				foreach (var go in Engine.objects) if (!go.destroyed && !go.isAsset && go.activeInHierarchy) found.Add(go);
			foreach (var c in Engine.components)
				if (type.IsInstanceOfType(c) && !c.destroyed && !c.gameObject.isAsset && c.gameObject.activeInHierarchy) found.Add(c);
			return found.ToArray();
		}
	}
}
