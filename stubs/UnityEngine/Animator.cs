// Stand-in for UnityEngine.Animator (Unity is not available here): only found and destroyed by the code.
namespace UnityEngine {
	public class Animator : Behaviour { }
}
