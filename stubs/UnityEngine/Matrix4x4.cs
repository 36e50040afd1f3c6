// Stand-in for UnityEngine.Matrix4x4 (Unity is not available here): 4x4 transform matrix (TRS, inverse, MultiplyVector/Point).
using System;

namespace UnityEngine {
	public struct Matrix4x4 {
		// Row-major storage: m[row * 4 + col]; a default value is all zeros, as in Unity.
		float[] m;

		float this[int r, int c] {
			get { return m == null ? 0f : m[r * 4 + c]; }
			set { if (m == null) m = new float[16]; m[r * 4 + c] = value; }
		}

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			var r = new Matrix4x4();
			Vector3 cx = q * new Vector3(s.x, 0f, 0f), cy = q * new Vector3(0f, s.y, 0f), cz = q * new Vector3(0f, 0f, s.z);
			for (int i = 0; i < 3; i++) { r[i, 0] = cx[i]; r[i, 1] = cy[i]; r[i, 2] = cz[i]; r[i, 3] = pos[i]; }
			r[3, 3] = 1f;
			return r;
		}

		public Vector3 MultiplyVector (Vector3 v) {
			var r = new Vector3();
			for (int i = 0; i < 3; i++) r[i] = this[i, 0] * v.x + this[i, 1] * v.y + this[i, 2] * v.z;
			return r;
		}


		public Matrix4x4 inverse {
			get {
				// Gauss-Jordan elimination; a singular matrix gives the zero matrix, as in Unity.
				double[,] a = new double[4, 8];
				for (int r = 0; r < 4; r++) { for (int c = 0; c < 4; c++) a[r, c] = this[r, c]; a[r, r + 4] = 1; }
				for (int c = 0; c < 4; c++) {
					int p = c;
					for (int r = c + 1; r < 4; r++) if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
					if (Math.Abs(a[p, c]) < 1e-12) return new Matrix4x4();
					for (int k = 0; k < 8; k++) { double t = a[c, k]; a[c, k] = a[p, k]; a[p, k] = t; }
					double d = a[c, c];
					for (int k = 0; k < 8; k++) a[c, k] /= d;
					for (int r = 0; r < 4; r++) {
						if (r == c) continue;
						double f = a[r, c];
						for (int k = 0; k < 8; k++) a[r, k] -= f * a[c, k];
					}
				}
				var res = new Matrix4x4();
				for (int r = 0; r < 4; r++) for (int c = 0; c < 4; c++) res[r, c] = (float)a[r, c + 4];
				return res;
			}
		}
	}
}
