// Plain stand-in for the maker's font: width from the size (full-width char = size px, half-width = size/2).
namespace bririlin.unity.ui {
	public class Font {
		private int size_;

		public Font(int size) {
			size_ = size;
		}

		public int StringWidth(string s) {
			int w = 0;
			foreach (char c in s) {
				bool half = c < 0x80 || (c >= 0xFF61 && c <= 0xFF9F);
				w += half ? size_ / 2 : size_;
			}
			return w;
		}
	}
}
