// Stand-in for UnityEngine.Texture2D (Unity is not available here): a named texture placeholder (no pixels).
namespace UnityEngine {
	public class Texture2D : Texture { }
}
