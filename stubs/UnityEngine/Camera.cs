// Stand-in for UnityEngine.Camera (Unity is not available here): maps between world and screen for orthographic and
// perspective cameras from the Screen size and the camera's transform.
using System;

namespace UnityEngine {
	public class Camera : Behaviour {
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float depth;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public static Camera main {
			get {
				foreach (var c in Engine.components) {
					var cam = c as Camera;
					if (cam != null && !cam.destroyed && cam.enabled && !cam.gameObject.isAsset && cam.gameObject.activeInHierarchy && cam.CompareTag("MainCamera")) return cam;
				}
				return null;
			}
		}

		public Rect pixelRect {
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public float aspect { get { var p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; } }

		// Half the view's height at distance z in front of the camera.
		float HalfHeight (float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(v.z);
			var p = pixelRect;
			if (h == 0f) return new Vector3(p.x + p.width / 2f, p.y + p.height / 2f, v.z);
			return new Vector3(p.x + (v.x / (h * aspect) + 1f) * 0.5f * p.width, p.y + (v.y / h + 1f) * 0.5f * p.height, v.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			var p = pixelRect;
			float h = HalfHeight(position.z);
			float x = ((position.x - p.x) / p.width * 2f - 1f) * h * aspect;
			float y = ((position.y - p.y) / p.height * 2f - 1f) * h;
			return transform.position + transform.rotation * new Vector3(x, y, position.z);
		}

		public Ray ScreenPointToRay (Vector3 position) {
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, farClipPlane));
			return new Ray(near, far - near);
		}
	}
}
