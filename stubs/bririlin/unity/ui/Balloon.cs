// Plain stand-in for the maker's speech balloon: draws nothing itself, lays out its two side spaces
// around the text (anchor x = centre, y = bottom) and calls the space delegate once.
using System;
using bririlin.unity.graphics;

namespace bririlin.unity.ui {
	public class Balloon {
		public string Text { get; set; }
		public int TextColor { get; set; }

		private bool shadow_;
		private int shadowColor_;
		private int leftW_, leftH_, rightW_, rightH_;
		private Action<Graphics, float, RectangleF, RectangleF> drawInSpace_;

		public void SetShadow(bool on, int color) {
			shadow_ = on;
			shadowColor_ = color;
		}

		public void SetSpace(int leftW, int leftH, int rightW, int rightH, Action<Graphics, float, RectangleF, RectangleF> drawInSpace) {
			leftW_ = leftW;
			leftH_ = leftH;
			rightW_ = rightW;
			rightH_ = rightH;
			drawInSpace_ = drawInSpace;
		}

		public void Draw(Graphics g, float x, float y) {
			float textW = g.GetFont(null).StringWidth(Text ?? "");
			float l = x - (leftW_ + textW + rightW_) / 2;
			RectangleF left = new RectangleF(l, y - leftH_, l + leftW_, y);
			RectangleF right = new RectangleF(l + leftW_ + textW, y - rightH_, l + leftW_ + textW + rightW_, y);
			if (drawInSpace_ != null) {
				drawInSpace_(g, y, left, right);
			}
		}
	}
}
