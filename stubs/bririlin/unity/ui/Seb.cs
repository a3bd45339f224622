// Plain stand-in for the maker's sprite set: every frame holds one blank part int[8]
// ([1] image index, [2] sx, [3] sy, [4] w, [5] h, [6] dx, [7] dy); drawing does nothing.
namespace bririlin.unity.ui {
	public class Seb {
		private int maxFrame_;

		public Seb(int maxFrame) {
			maxFrame_ = maxFrame;
		}

		public int GetMaxFrame() {
			return maxFrame_;
		}

		public int[] GetSprite(int frame, int part) {
			return new int[8];
		}

		public int[][] GetSprites(int frame) {
			return new int[][] { new int[8] };
		}

		public void DrawFrame(Graphics g, int x, int y, Image[] imgs, int frame, int flags) {
		}
	}
}
