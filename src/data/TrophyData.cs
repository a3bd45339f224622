using bririlin.unity.util;

namespace data {
	// a row of the Trophy table (nothing reads its columns)
	public class TrophyData : BaseData {
		public TrophyData(string src) {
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
	}
}
