// Stand-in for UnityEngine.TextAsset (Unity is not available here): text read by Resources.Load.
namespace UnityEngine {
	public class TextAsset : Object {
		public TextAsset (string text) { this.text = text; }
		public string text { get; private set; }
	}
}
