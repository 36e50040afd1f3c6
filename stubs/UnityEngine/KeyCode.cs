// Stand-in for UnityEngine.KeyCode (Unity is not available here): the keys the game reads, with Unity's values.
namespace UnityEngine {
	public enum KeyCode { Escape = 27 }
}
