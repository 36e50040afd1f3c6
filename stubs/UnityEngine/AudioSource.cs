// Stand-in for UnityEngine.AudioSource (Unity is not available here): holds the clip and settings (no sound).
namespace UnityEngine {
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool loop;
	}
}
