// Stand-in for UnityEngine.GUITexture (Unity is not available here): screen-space texture with colour and pixel inset.
namespace UnityEngine {
	public class GUITexture : Behaviour {
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}
}
