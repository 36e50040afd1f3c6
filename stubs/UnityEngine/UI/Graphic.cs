// Stand-in for UnityEngine.UI.Graphic (Unity is not available here): base of UI elements that draw; holds a colour.
namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		public Color color = Color.white;
	}
}
