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
		public T GetComponentInChildren<T> () { return go.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T> () { return go.GetComponentInParent<T>(); }
	}
}
