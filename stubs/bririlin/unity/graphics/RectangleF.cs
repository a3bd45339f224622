// Working replacement for the maker's float rectangle (edges, like Android's RectF).
namespace bririlin.unity.graphics {
	public struct RectangleF {
		public float left, top, right, bottom;

		public RectangleF(float left, float top, float right, float bottom) {
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}
	}
}
