// Stand-in for UnityEngine.UI.Image (Unity is not available here): a UI sprite.
namespace UnityEngine.UI {
	public class Image : Graphic {
		public Sprite sprite;
	}
}
