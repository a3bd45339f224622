// Plain stand-in for the maker's touch surface: origin (0,0), scale 100 %; the host feeds the touch once per frame.
namespace bririlin.unity.surface {
	public class SurfaceBase {
		public static bool touched_;
		public static bool firstTouch_;	// true on the first frame of a touch
		public static int touchX_, touchY_;	// last touched point

		// host feed, once per frame
		public static void SetFrameTouch(bool touched, int x, int y) {
			firstTouch_ = touched && !touched_;
			touched_ = touched;
			if (touched) {
				touchX_ = x;
				touchY_ = y;
			}
		}

		public int GetX() {
			return 0;
		}

		public int GetY() {
			return 0;
		}

		public int GetScaleRatio() {
			return 100;
		}
	}
}
