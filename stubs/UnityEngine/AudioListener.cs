// Stand-in for UnityEngine.AudioListener (Unity is not available here): the ears of the scene; `pause` pauses all audio.
namespace UnityEngine {
	public class AudioListener : Behaviour {
		public static bool pause { get; set; }
	}
}
