// Stand-in for Unity's Matrix4x4: a 4x4 transform matrix (mRC = row R, column C).
namespace UnityEngine {
	public struct Matrix4x4 {
		public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;
		float[] A() { return new float[] { m00, m10, m20, m30, m01, m11, m21, m31, m02, m12, m22, m32, m03, m13, m23, m33 }; }
		static Matrix4x4 From(float[] a) {
			return new Matrix4x4 { m00 = a[0], m10 = a[1], m20 = a[2], m30 = a[3], m01 = a[4], m11 = a[5], m21 = a[6], m31 = a[7],
				m02 = a[8], m12 = a[9], m22 = a[10], m32 = a[11], m03 = a[12], m13 = a[13], m23 = a[14], m33 = a[15] };
		}
		public static Matrix4x4 identity { get { return new Matrix4x4 { m00 = 1, m11 = 1, m22 = 1, m33 = 1 }; } }
		public static Matrix4x4 Scale(Vector3 s) { return new Matrix4x4 { m00 = s.x, m11 = s.y, m22 = s.z, m33 = 1 }; }
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) {
			Vector3 x = q * new Vector3(s.x, 0, 0), y = q * new Vector3(0, s.y, 0), z = q * new Vector3(0, 0, s.z);
			return new Matrix4x4 { m00 = x.x, m10 = x.y, m20 = x.z, m01 = y.x, m11 = y.y, m21 = y.z, m02 = z.x, m12 = z.y, m22 = z.z,
				m03 = pos.x, m13 = pos.y, m23 = pos.z, m33 = 1 };
		}
		public static Matrix4x4 operator *(Matrix4x4 l, Matrix4x4 r) {
			float[] a = l.A(), b = r.A(), c = new float[16];
			for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) for (int k = 0; k < 4; k++) c[i + j * 4] += a[i + k * 4] * b[k + j * 4];
			return From(c);
		}
		public Matrix4x4 inverse {
			get {
				float[] a = A(), v = identity.A();
				for (int c = 0; c < 4; c++) {
					int p = c;
					for (int r = c + 1; r < 4; r++) if (System.Math.Abs(a[r + c * 4]) > System.Math.Abs(a[p + c * 4])) p = r;
					if (a[p + c * 4] == 0) return new Matrix4x4();
					for (int k = 0; k < 4; k++) { float t = a[c + k * 4]; a[c + k * 4] = a[p + k * 4]; a[p + k * 4] = t; t = v[c + k * 4]; v[c + k * 4] = v[p + k * 4]; v[p + k * 4] = t; }
					float d = a[c + c * 4];
					for (int k = 0; k < 4; k++) { a[c + k * 4] /= d; v[c + k * 4] /= d; }
					for (int r = 0; r < 4; r++) {
						if (r == c) continue;
						float f = a[r + c * 4];
						for (int k = 0; k < 4; k++) { a[r + k * 4] -= f * a[c + k * 4]; v[r + k * 4] -= f * v[c + k * 4]; }
					}
				}
				return From(v);
			}
		}
		public Vector3 MultiplyPoint3x4(Vector3 p) {
			return new Vector3(m00 * p.x + m01 * p.y + m02 * p.z + m03, m10 * p.x + m11 * p.y + m12 * p.z + m13, m20 * p.x + m21 * p.y + m22 * p.z + m23);
		}
		public Vector3 MultiplyPoint(Vector3 p) {
			float w = m30 * p.x + m31 * p.y + m32 * p.z + m33;
			// A w of zero leaves the point undivided here, while Unity divides by w anyway, which
			// gives infinite or NaN components.
			return MultiplyPoint3x4(p) / (w == 0 ? 1 : w);
		}
	}
}
