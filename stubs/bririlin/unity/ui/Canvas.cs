// Plain stand-in for the maker's canvas input: keys and soft labels fed by the host once per frame.
namespace bririlin.unity.ui {
	public class Canvas {
		private static Canvas instance_;

		private int keys_, lastKeys_, softLabels_;
		private int[] holdFrames_ = new int[32];	// frames each key bit has been held

		public static Canvas GetInstance() {
			if (instance_ == null) {
				instance_ = new Canvas();
			}
			return instance_;
		}

		// host feed: keys held this frame and soft labels pressed this frame (bit n = label n)
		public void SetFrameInput(int keysHeld, int softLabelBits) {
			lastKeys_ = keys_;
			keys_ = keysHeld;
			softLabels_ = softLabelBits;
			for (int i = 0; i < 32; i++) {
				holdFrames_[i] = (keysHeld >> i & 1) != 0 ? holdFrames_[i] + 1 : 0;
			}
		}

		public bool CheckKeyState(int mask) {
			return (keys_ & mask) != 0;
		}

		public bool CheckKeyPulse(int mask) {
			return (keys_ & ~lastKeys_ & mask) != 0;
		}

		// pulse, or held for 15 frames and more: every 4th frame
		public bool CheckKeyRepeat(int mask) {
			for (int i = 0; i < 32; i++) {
				int n = holdFrames_[i];
				if ((mask >> i & 1) != 0 && (n == 1 || (n >= 15 && (n - 15) % 4 == 0))) {
					return true;
				}
			}
			return false;
		}

		public bool IsPushSoftLabel(int n) {
			return (softLabels_ >> n & 1) != 0;
		}

		public int GetStatusBarHeight() {
			return 0;
		}

		public bool IsFullscreen() {
			return true;
		}
	}
}
