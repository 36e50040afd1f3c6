// Stand-in for UnityEngine.MeshFilter (Unity is not available here): only found and destroyed by the code.
namespace UnityEngine {
	public class MeshFilter : Component { }
}
