// Stand-in for UnityEngine.UI.ScrollRect (Unity is not available here): the normalized scroll position moves `content`
// inside the ScrollRect's own rectangle (0: content's left edge at the view's left, 1: right edge at the view's right).
namespace UnityEngine.UI {
	public class ScrollRect : MonoBehaviour {
		public RectTransform content;

		public float horizontalNormalizedPosition {
			set {
				Rect view = ((RectTransform)transform).rect, area = content.rect;
				float left = content.localPosition.x + area.x;
				float target = view.x - value * (area.width - view.width);
				content.anchoredPosition += new Vector2(target - left, 0f);
			}
		}
	}
}
