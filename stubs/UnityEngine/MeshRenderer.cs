// Stand-in for UnityEngine.MeshRenderer (Unity is not available here): a Renderer holding the settings the code sets.
namespace UnityEngine {
	public class MeshRenderer : Renderer { }
}
