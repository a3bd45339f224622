// Plain stand-in for the maker's image: a named blank of a given size.
namespace bririlin.unity.ui {
	public class Image {
		public enum Format { ARGB32 }
		public enum Filter { Default }

		private string name_;
		private int w_, h_;

		public Image(string name, int w, int h) {
			name_ = name;
			w_ = w;
			h_ = h;
		}

		public int GetWidth() {
			return w_;
		}

		public int GetHeight() {
			return h_;
		}

		public string GetName() {
			return name_;
		}
	}
}
