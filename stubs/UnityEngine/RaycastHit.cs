// Stand-in for UnityEngine.RaycastHit (Unity is not available here): result of Physics.Raycast.
namespace UnityEngine {
	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
}
