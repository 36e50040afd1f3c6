// Stand-in for UnityEngine.ParticleSystem (Unity is not available here): lifetime only (no particles).
namespace UnityEngine {
	public class ParticleSystem : Component {
		public float startLifetime = 5f;

		public void Play () { }
		public void Stop () { }
	}
}
