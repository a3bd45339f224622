// Plain stand-in for the maker's texture-atlas registry: atlases by index, nothing is packed.
using System.Collections.Generic;

namespace bririlin.unity.ui {
	public class ImageAtlasManager {
		private static ImageAtlasManager instance_;

		private Dictionary<int, ImageAtlas> atlases_ = new Dictionary<int, ImageAtlas>();
		private int count_;

		public static ImageAtlasManager GetInstance() {
			if (instance_ == null) {
				instance_ = new ImageAtlasManager();
			}
			return instance_;
		}

		public void CreateImageAtlas(int index, int w, int h, Image.Format format, Image.Filter filter) {
			atlases_[index] = new ImageAtlas();
			if (count_ < index + 1) {
				count_ = index + 1;
			}
		}

		public ImageAtlas GetAtlas(int index) {
			ImageAtlas atlas;
			atlases_.TryGetValue(index, out atlas);
			return atlas;
		}

		public int GetAtlasCount() {
			return count_;
		}
	}
}
