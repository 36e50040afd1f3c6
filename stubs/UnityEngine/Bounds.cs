// Stand-in for UnityEngine.Bounds (Unity is not available here): axis-aligned bounding box.
namespace UnityEngine {
	public struct Bounds {
		public Vector3 center;
		public Vector3 extents;

		public Bounds (Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		public bool Intersects (Bounds b) {
			Vector3 a0 = min, a1 = max, b0 = b.min, b1 = b.max;
			return a0.x <= b1.x && a1.x >= b0.x && a0.y <= b1.y && a1.y >= b0.y && a0.z <= b1.z && a1.z >= b0.z;
		}

		public void Encapsulate (Vector3 p) {
			Vector3 lo = min, hi = max;
			for (int i = 0; i < 3; i++) { lo[i] = Mathf.Min(lo[i], p[i]); hi[i] = Mathf.Max(hi[i], p[i]); }
			center = (lo + hi) * 0.5f; extents = (hi - lo) * 0.5f;
		}

		public bool IntersectRay (Ray ray, out float distance) {
			float tMin = 0f, tMax = float.PositiveInfinity;
			Vector3 lo = min, hi = max;
			distance = 0f;
			for (int i = 0; i < 3; i++) {
				float o = ray.origin[i], d = ray.direction[i];
				if (Mathf.Abs(d) < 1E-09f) {
					if (o < lo[i] || o > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o) / d, t2 = (hi[i] - o) / d;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				tMin = Mathf.Max(tMin, t1); tMax = Mathf.Min(tMax, t2);
				if (tMin > tMax) return false;
			}
			distance = tMin;
			return true;
		}
	}
}
