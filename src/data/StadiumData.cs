using bririlin.unity.util;

namespace data {
	// a match stadium
	public class StadiumData : BaseData {
		public string name_;

		public StadiumData(string src) {
			Load(src);
		}

		//id, name, flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name_ = sa[p++];
			flag_ = java.lang.JInteger.ParseInt(sa[p++]);
		}

		public static void Setting() {
		}
	}
}
