// Plain stand-in for the maker's renderer: drawing calls do nothing; the state callers read back is kept.
using System.Collections.Generic;

namespace bririlin.unity.ui {
	public class Graphics {
		public static float imageExpand_ = 0.2f;

		public int color_;
		public int[] clip_;	// x, y, w, h; null = no clip
		public Stack<int[]> clipStack_ = new Stack<int[]>();
		public int fontSize_ = 12;
		public Stack<int> fontSizeStack_ = new Stack<int>();
		public Matrix matrix_ = new Matrix();
		public Stack<Matrix> matrixStack_ = new Stack<Matrix>();
		public int renderMode_, srcAlpha_ = 255, dstAlpha_;
		public bool linearFilter_;

		public Graphics() {
		}

		public static int GetColorOfRGB(int r, int g, int b) {
			return unchecked((int)0xFF000000) | (r << 16) | (g << 8) | b;
		}

		public static void SetImageExpand(float v) {
			imageExpand_ = v;
		}

		public void SetColor(int argb) {
			color_ = argb;
		}

		// font size stack (the game's MyFormBase.PushFontSize / BackFontSize use it)
		public void PushFontSize(int size) {
			fontSizeStack_.Push(fontSize_);
			fontSize_ = size;
		}

		public void PopFontSize() {
			if (fontSizeStack_.Count > 0) {
				fontSize_ = fontSizeStack_.Pop();
			}
		}

		public Font GetFont(object o) {
			return new Font(fontSize_);
		}

		public void ClipRect(int x, int y, int w, int h, bool push) {
			if (push) {
				clipStack_.Push(clip_);
			}
			clip_ = new int[] { x, y, w, h };
		}

		public void PopClip() {
			clip_ = clipStack_.Count > 0 ? clipStack_.Pop() : null;
		}

		public void ClearClip() {
			clip_ = null;
		}

		public void SetRenderMode(int mode, int srcAlpha, int dstAlpha) {
			renderMode_ = mode;
			srcAlpha_ = srcAlpha;
			dstAlpha_ = dstAlpha;
		}

		public Matrix GetMatrix(Matrix dst) {
			if (dst == null) {
				dst = new Matrix();
			}
			dst.Set(matrix_);
			return dst;
		}

		public void SetMatrix(Matrix m) {
			matrix_.Set(m);
		}

		public void PushMatrix(Matrix m) {
			matrixStack_.Push(GetMatrix(null));
			matrix_.PreConcat(m);
		}

		public void PopMatrix() {
			if (matrixStack_.Count > 0) {
				matrix_ = matrixStack_.Pop();
			}
		}

		public bool IsLinearFilter() {
			return linearFilter_;
		}

		public void LinearFilter(bool on) {
			linearFilter_ = on;
		}

		public void FillRect(int x, int y, int w, int h) {
		}

		public void DrawRect(int x, int y, int w, int h) {
		}

		public void DrawLine(int x1, int y1, int x2, int y2, float width) {
		}

		public void DrawArc(int x, int y, int w, int h, int start, int arc, int width) {
		}

		public void FillArc(int x, int y, int w, int h, float start, float arc) {
		}

		public void DrawImage(Image img, float x, float y) {
		}

		public void DrawImage(Image img, int dx, int dy, int sx, int sy, int w, int h) {
		}

		public void DrawScaledImage(Image img, float dx, float dy, float dw, float dh, int sx, int sy, int sw, int sh) {
		}

		public void DrawString(string s, float x, float y, int anchor) {
		}
	}
}
