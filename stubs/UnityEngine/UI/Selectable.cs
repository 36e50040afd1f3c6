// Stand-in for UnityEngine.UI.Selectable (Unity is not available here): a UI element that can be interactable.
namespace UnityEngine.UI {
	public class Selectable : MonoBehaviour {
	}
}
