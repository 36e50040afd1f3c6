// Stand-in for UnityEngine.UI.Text (Unity is not available here): a UI label.
namespace UnityEngine.UI {
	public class Text : Graphic {
		public string text = "";
	}
}
