// Stand-in for UnityEngine.UI.RawImage (Unity is not available here): a UI texture.
namespace UnityEngine.UI {
	public class RawImage : Graphic {
		public Texture texture;
	}
}
