using bririlin.unity.util;

namespace data {
	// CPU name parts
	public class NameData : BaseData {
		public string name_;
		public string[] name1_;
		public string[] name2_;

		public NameData(string src) {
			Load(src);
		}

		//id, name, name1(&), name2(&)
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name_ = sa[p++];
			name1_ = StringUtil.Split(sa[p++], "&");
			name2_ = StringUtil.Split(sa[p++], "&");
		}

		public void NewGame() {
		}
	}
}
