// Plain stand-in for the maker's game pad: no pad (mode 0).
namespace bririlin.unity.ui {
	public class GamePad {
		private static GamePad instance_;

		public static GamePad GetInstance() {
			if (instance_ == null) {
				instance_ = new GamePad();
			}
			return instance_;
		}

		public int GetMode() {
			return 0;
		}
	}
}
