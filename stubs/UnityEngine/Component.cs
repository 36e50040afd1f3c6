// Stand-in for UnityEngine.Component (Unity is not available here): a part attached to a GameObject.
using System;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag (string t) { return go.CompareTag(t); }
		[Obsolete("Property camera has been deprecated. Use GetComponent<Camera>() instead.")]
		public Component camera { get { throw new NotSupportedException("Use GetComponent<Camera>() instead."); } }

		public T GetComponent<T> () { return go.GetComponent<T>(); }
		public Component GetComponent (Type type) { return go.GetComponent(type); }
		public T GetComponentInChildren<T> () { return go.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T> (bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T> () { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T> () { return go.GetComponentInParent<T>(); }
		public void SendMessage (string methodName) { go.SendMessage(methodName); }
	}
}
