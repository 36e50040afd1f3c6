// Stand-in for UnityEngine.Material (Unity is not available here): a named asset placeholder (no data).
namespace UnityEngine {
	public class Material : Object { }
}
