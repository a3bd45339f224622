// Plain stand-in for the maker's sound player: keeps volume and mute per channel (0 BGM, 1 SE), plays nothing.
namespace bririlin.unity.ui {
	public class SoundPlayer {
		private static SoundPlayer instance_;

		public int[] volume_ = { 255, 255 };
		public bool[] mute_ = new bool[2];
		public Sound last_;

		public static SoundPlayer GetInstance() {
			if (instance_ == null) {
				instance_ = new SoundPlayer();
			}
			return instance_;
		}

		public void SetVolume(int channel, int volume) {
			volume_[channel] = volume;
		}

		public void SetMute(int channel, bool mute) {
			mute_[channel] = mute;
		}

		public void Play(Sound s) {
			last_ = s;
		}
	}
}
