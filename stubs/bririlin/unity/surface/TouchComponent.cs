// Plain stand-in for the maker's touchable part: its key packs its id.
namespace bririlin.unity.surface {
	public class TouchComponent {
		private int id_;

		public TouchComponent(int id) {
			id_ = id;
		}

		public long GetKey() {
			return id_;
		}

		public static int GetId(long key) {
			return (int)key;
		}
	}
}
