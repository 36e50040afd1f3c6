// Stand-in for UnityEngine.Sprite (Unity is not available here): a named asset placeholder (no data).
namespace UnityEngine {
	public class Sprite : Object { }
}
