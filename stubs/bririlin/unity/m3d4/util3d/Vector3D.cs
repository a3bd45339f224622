// Working replacement of the maker's framework: Vector3D, a 3-D float vector changed in place.
namespace bririlin.unity.m3d4.util3d {
	public class Vector3D {
		public float x_, y_, z_;

		public Vector3D() { }
		public Vector3D(Vector3D v) { Set(v); }
		public Vector3D(float x, float y, float z) { Set(x, y, z); }

		public void Set(Vector3D v) { Set(v.x_, v.y_, v.z_); }
		public void Set(float x, float y, float z) { x_ = x; y_ = y; z_ = z; }
		public void Add(Vector3D v) { Add(v.x_, v.y_, v.z_); }
		public void Add(float x, float y, float z) { x_ += x; y_ += y; z_ += z; }
	}
}
