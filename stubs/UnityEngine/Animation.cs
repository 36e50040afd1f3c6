// Stand-in for UnityEngine.Animation (Unity is not available here): only found and destroyed by the code.
namespace UnityEngine {
	public class Animation : Behaviour { }
}
