// Stand-in for UnityEngine.ParticleSystem (Unity is not available here): play state and lifetime only (no particles).
namespace UnityEngine {
	public class ParticleSystem : Component {
		public float startLifetime = 5f;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}
}
