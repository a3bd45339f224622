using java.io;
using bririlin.unity.util;

namespace data {
	// a tutorial (state: 0 not shown, 1 shown)
	public class TutorialData : BaseData {
		public TutorialData(string src) {
			Load(src);
		}

		//id
		public void Load(string src) {
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[0]);
		}

		public void NewGame() {
			state_ = 0;
			new_ = false;
		}

		public void Serialize(OutputStream os) {
			StreamUtil.WriteShort(os, (short)state_);
		}

		public void Deserialize(InputStream _is) {
			state_ = StreamUtil.ReadShort(_is);
		}
	}
}
