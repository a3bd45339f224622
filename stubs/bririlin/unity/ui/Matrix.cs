// Plain 2-D affine matrix: x' = sx*x + kx*y + tx, y' = ky*x + sy*y + ty.
namespace bririlin.unity.ui {
	public class Matrix {
		public float sx_ = 1, kx_, tx_, ky_, sy_ = 1, ty_;

		public Matrix() {
		}

		public void Set(Matrix m) {
			sx_ = m.sx_; kx_ = m.kx_; tx_ = m.tx_;
			ky_ = m.ky_; sy_ = m.sy_; ty_ = m.ty_;
		}

		// this = this * m (m is applied first)
		public void PreConcat(Matrix m) {
			float sx = sx_ * m.sx_ + kx_ * m.ky_, kx = sx_ * m.kx_ + kx_ * m.sy_, tx = sx_ * m.tx_ + kx_ * m.ty_ + tx_;
			float ky = ky_ * m.sx_ + sy_ * m.ky_, sy = ky_ * m.kx_ + sy_ * m.sy_, ty = ky_ * m.tx_ + sy_ * m.ty_ + ty_;
			sx_ = sx; kx_ = kx; tx_ = tx; ky_ = ky; sy_ = sy; ty_ = ty;
		}

		public void PostTranslate(float dx, float dy) {
			tx_ += dx;
			ty_ += dy;
		}

		// scale about (px, py), after the current transform
		public void PostScale(float sx, float sy, float px, float py) {
			sx_ *= sx; kx_ *= sx; tx_ = (tx_ - px) * sx + px;
			ky_ *= sy; sy_ *= sy; ty_ = (ty_ - py) * sy + py;
		}
	}
}
