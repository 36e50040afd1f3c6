// Stand-in for UnityEngine.SkinnedMeshRenderer (Unity is not available here): a Renderer holding the settings the code sets.
namespace UnityEngine {
	public class SkinnedMeshRenderer : Renderer { }
}
