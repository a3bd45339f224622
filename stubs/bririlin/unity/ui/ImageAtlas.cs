// Plain stand-in for the maker's texture atlas: keeps its hint text only.
namespace bririlin.unity.ui {
	public class ImageAtlas {
		private string hint_;

		public void SetHint(string hint) {
			hint_ = hint;
		}

		public string GetHint() {
			return hint_;
		}
	}
}
