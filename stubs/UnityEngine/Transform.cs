// Stand-in for UnityEngine.Transform (Unity is not available here): position, rotation and scale in a parent hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public enum Space { World = 0, Self = 1 }

	public class Transform : Component, IEnumerable {
		internal Vector3 lpos;
		internal Quaternion lrot = Quaternion.identity;
		internal Vector3 lscale = Vector3.one;
		internal Transform par;
		internal readonly List<Transform> kids = new List<Transform>();

		internal void CopyPoseFrom (Transform old) {
			lpos = old.lpos; lrot = old.lrot; lscale = old.lscale;
			par = old.par;
			if (par != null) par.kids[par.kids.IndexOf(old)] = this;
			kids.AddRange(old.kids);
			foreach (var k in kids) k.par = this;
			old.kids.Clear();
			old.par = null;
		}

		public Vector3 localPosition { get { return lpos; } set { lpos = value; } }
		public Quaternion localRotation { get { return lrot; } set { lrot = value; } }
		public Vector3 localScale { get { return lscale; } set { lscale = value; } }
		public Vector3 localEulerAngles { get { return lrot.eulerAngles; } set { lrot = Quaternion.Euler(value); } }

		public Vector3 position {
			get { return par == null ? lpos : par.TransformPoint(lpos); }
			set { lpos = par == null ? value : par.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return par == null ? lrot : par.rotation * lrot; }
			set { lrot = par == null ? value : Quaternion.Inverse(par.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return par == null ? lscale : Vector3.Scale(par.lossyScale, lscale); } }

		public Vector3 TransformPoint (Vector3 p) {
			p = lpos + lrot * Vector3.Scale(lscale, p);
			return par == null ? p : par.TransformPoint(p);
		}
		public Vector3 InverseTransformPoint (Vector3 p) {
			if (par != null) p = par.InverseTransformPoint(p);
			return Unscale(Quaternion.Inverse(lrot) * (p - lpos), lscale);
		}
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }

		static Vector3 Unscale (Vector3 v, Vector3 s) {
			return new Vector3(s.x == 0f ? 0f : v.x / s.x, s.y == 0f ? 0f : v.y / s.y, s.z == 0f ? 0f : v.z / s.z);
		}

		public Transform parent { get { return par; } set { SetParent(value, true); } }
		public Transform root { get { var t = this; while (t.par != null) t = t.par; return t; } }
		public int childCount { get { return kids.Count; } }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
		/// throws a UnityException about the transform child being out of bounds.
		/// </summary>
		public Transform GetChild (int index) { return kids[index]; }
		/// <summary>
		/// The children are copied first, so reparenting or destroying them inside a foreach still
		/// visits every child; Unity enumerates the live list, where removals can skip children.
		/// </summary>
		public IEnumerator GetEnumerator () { return kids.ToArray().GetEnumerator(); }
		public bool IsChildOf (Transform p) {
			for (var t = this; t != null; t = t.par) if (t == p) return true;
			return false;
		}

		public void SetParent (Transform p) { SetParent(p, true); }
		public void SetParent (Transform p, bool worldPositionStays) {
			if (p == par || (p != null && p.IsChildOf(this))) return;
			bool wasActive = gameObject.activeInHierarchy;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (par != null) par.kids.Remove(this);
			par = p;
			if (p != null) p.kids.Add(this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				lscale = p == null ? scale : Unscale(scale, p.lossyScale);
			}
			if (wasActive != gameObject.activeInHierarchy) Engine.ActiveChanged(gameObject, !wasActive);
		}

		public Transform Find (string name) {
			var t = this;
			foreach (var part in name.Split('/')) {
				Transform next = null;
				foreach (var k in t.kids) if (k.name == part) { next = k; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild (string name) { return Find(name); }

		public void Translate (Vector3 t) { Translate(t, Space.Self); }
		public void Translate (Vector3 t, Space space) { position += space == Space.Self ? TransformDirection(t) : t; }
		public void Translate (float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate (float x, float y, float z, Space space) { Translate(new Vector3(x, y, z), space); }

		public void Rotate (Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate (Vector3 euler, Space space) {
			if (space == Space.Self) lrot = lrot * Quaternion.Euler(euler);
			else rotation = Quaternion.Euler(euler) * rotation;
		}
		public void Rotate (float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt (Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt (Vector3 worldPosition, Vector3 worldUp) {
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero) rotation = Quaternion.LookRotation(dir, worldUp);
		}
	}
}
