using bririlin.unity.util;

namespace data {
	// a match ground cell type
	public class MapchipBaseballMatchData : BaseData {
		public string name_;
		public int[] reflectInfo_;		//[0] 反射あり [3] 反射角度

		public MapchipBaseballMatchData(string src) {
			Load(src);
		}

		//id, name, reflectInfo(&, 4), flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name_ = sa[p++];
			reflectInfo_ = StringUtil.SplitIntegers(sa[p++], "&");
			flag_ = java.lang.JInteger.ParseInt(sa[p++]);
		}

		public static void Setting() {
		}
	}
}
