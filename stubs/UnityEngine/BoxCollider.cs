// Stand-in for UnityEngine.BoxCollider (Unity is not available here): box of `size` around `center` (local space).
namespace UnityEngine {
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return size; } }
	}
}
