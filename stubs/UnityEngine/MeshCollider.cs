// Stand-in for UnityEngine.MeshCollider (Unity is not available here): `size` stands in for the extent of its mesh.
namespace UnityEngine {
	public class MeshCollider : Collider {
		public Vector3 size = Vector3.one;

		internal override Vector3 LocalSize { get { return size; } }
	}
}
