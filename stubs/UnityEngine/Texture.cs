// Stand-in for UnityEngine.Texture (Unity is not available here): a named asset placeholder (no data).
namespace UnityEngine {
	public class Texture : Object { }
}
