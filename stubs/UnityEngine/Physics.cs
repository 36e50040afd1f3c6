// Stand-in for UnityEngine.Physics (Unity is not available here): each fixed step moves rigidbodies by their velocity
// and sends trigger messages for overlapping collider bounds; Raycast tests collider bounds.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Physics {
		static Dictionary<long, Collider[]> touching = new Dictionary<long, Collider[]>();

		static List<Collider> LiveColliders () {
			var list = new List<Collider>();
			foreach (var c in Engine.components) {
				var col = c as Collider;
				if (col != null && !col.destroyed && col.enabled && !col.gameObject.isAsset && col.gameObject.activeInHierarchy) list.Add(col);
			}
			return list;
		}

		internal static void Simulate (float dt) {
			foreach (var c in Engine.components.ToArray()) {
				var rb = c as Rigidbody;
				if (rb == null || rb.destroyed || rb.isKinematic || rb.gameObject.isAsset || !rb.gameObject.activeInHierarchy) continue;
				var t = rb.transform;
				// Unlike Unity, velocity alone moves the body: no gravity, drag or collision
				// response is applied, so non-trigger colliders pass through each other.
				t.position += rb.velocity * dt;
				var w = rb.angularVelocity;
				if (w != Vector3.zero) t.rotation = Quaternion.AngleAxis(w.magnitude * Mathf.Rad2Deg * dt, w) * t.rotation;
			}

			var cols = LiveColliders();
			var bounds = new Bounds[cols.Count];
			var bodies = new Rigidbody[cols.Count];
			for (int i = 0; i < cols.Count; i++) { bounds[i] = cols[i].bounds; bodies[i] = cols[i].attachedRigidbody; }
			var now = new Dictionary<long, Collider[]>();
			var events = new List<KeyValuePair<string, Collider[]>>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++) {
					Collider a = cols[i], b = cols[j];
					// Unlike Unity, a pair with no trigger is skipped, so OnCollision messages are
					// never sent; a trigger pair also needs no Rigidbody here, and overlap is
					// tested on bounds boxes.
					if (!a.isTrigger && !b.isTrigger) continue;
					if (a.gameObject == b.gameObject || (bodies[i] != null && bodies[i] == bodies[j])) continue;
					if (!bounds[i].Intersects(bounds[j])) continue;
					long key = a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
					var pair = new[] { a, b };
					now[key] = pair;
					events.Add(new KeyValuePair<string, Collider[]>(touching.ContainsKey(key) ? "OnTriggerStay" : "OnTriggerEnter", pair));
				}
			foreach (var old in touching)
				if (!now.ContainsKey(old.Key)) events.Add(new KeyValuePair<string, Collider[]>("OnTriggerExit", old.Value));
			touching = now;
			foreach (var e in events) {
				Send(e.Value[0], e.Key, e.Value[1]);
				Send(e.Value[1], e.Key, e.Value[0]);
			}
		}

		// Sends to the collider's object and, like Unity, to its rigidbody's object when that is another one.
		static void Send (Collider to, string message, Collider other) {
			if (to.destroyed || !to.gameObject.activeInHierarchy) return;
			SendTo(to.gameObject, message, other);
			var rb = to.attachedRigidbody;
			if (rb != null && rb.gameObject != to.gameObject) SendTo(rb.gameObject, message, other);
		}

		static void SendTo (GameObject go, string message, Collider other) {
			foreach (var c in go.comps.ToArray()) {
				var mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed && mb.awoken && !mb.pending) mb.Call(message, other, true);
			}
		}

		// Like Unity's default layers: everything but "Ignore Raycast" (2).
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			bool hit = false;
			float best = float.PositiveInfinity;
			foreach (var col in LiveColliders()) {
				float d;
				if (col.gameObject.layer == 2 || !col.bounds.IntersectRay(ray, out d) || d > best) continue;
				best = d;
				hit = true;
				hitInfo = new RaycastHit { collider = col, distance = d, point = ray.GetPoint(d) };
			}
			return hit;
		}

		internal static void Reset () { touching = new Dictionary<long, Collider[]>(); }
	}
}
