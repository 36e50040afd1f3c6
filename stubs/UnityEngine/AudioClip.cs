// Stand-in for UnityEngine.AudioClip (Unity is not available here): a named asset placeholder (no data).
namespace UnityEngine {
	public class AudioClip : Object { }
}
