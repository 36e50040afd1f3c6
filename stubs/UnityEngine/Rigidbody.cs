// Stand-in for UnityEngine.Rigidbody (Unity is not available here): when not kinematic, moves by velocity each fixed step.
namespace UnityEngine {
	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}
}
