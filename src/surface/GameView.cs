using bririlin.unity.surface;

namespace surface {
	// ゲーム画面のタッチ面(タッチはホストから毎フレーム渡される)
	public class GameView : SurfaceBase {
		private static GameView instance_;

		public static GameView GetInstance () {
			if (instance_ == null) {
				instance_ = new GameView ();
			}
			return instance_;
		}

		public int lastTouchX { get { return touchX_; } }
		public int lastTouchY { get { return touchY_; } }

		//idの部品へのタッチ中か(部品を持たないので画面へのタッチ)
		public bool CheckFirstTouch (int id) {
			return touched_;
		}

		public int GetGameWidth () {
			return form.BaseballForm.GAME_VIEW_W;
		}

		public int GetGameHeight () {
			return form.BaseballForm.GAME_VIEW_H;
		}
	}
}
