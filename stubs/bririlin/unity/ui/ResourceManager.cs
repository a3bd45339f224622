// Plain stand-in for the maker's resource bank: blank images, sprite sets and sounds for every index.
namespace bririlin.unity.ui {
	public class ResourceManager {
		public Image[] img;
		public Seb[] seb;
		public Sound[] sound;

		public ResourceManager(int imgNum, int sebNum, int soundNum) {
			img = new Image[imgNum];
			for (int i = 0; i < imgNum; i++) {
				img[i] = new Image("img" + i, 16, 16);
			}
			seb = new Seb[sebNum];
			for (int i = 0; i < sebNum; i++) {
				seb[i] = new Seb(1);
			}
			sound = new Sound[soundNum];
			for (int i = 0; i < soundNum; i++) {
				sound[i] = new Sound();
			}
		}
	}
}
