// Stand-in for UnityEngine.TextMesh (Unity is not available here): 3D text; holds text and font size.
namespace UnityEngine {
	public class TextMesh : Component {
		public string text = "";
		public int fontSize = 13;
	}
}
