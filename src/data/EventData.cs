using bririlin.unity.util;

namespace data {
	// an event: its script rows
	public class EventData : BaseData {
		public string name_;
		public int[][] execsScript_;

		public EventData(string src) {
			Load(src);
		}

		//id, name, execsScript, flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name_ = sa[p++];
			execsScript_ = ReadScript(sa[p++]);
			flag_ = java.lang.JInteger.ParseInt(sa[p++]);
		}

		public static void Setting() {
		}

		//スクリプト: 行は"|"、数値は"&"区切り。空欄は0行
		public static int[][] ReadScript(string src) {
			if (src.Length == 0) {
				return new int[0][];
			}
			string[] rows = StringUtil.Split(src, "|");
			int[][] script = new int[rows.Length][];
			for (int i = 0; i < rows.Length; i++) {
				script[i] = StringUtil.SplitIntegers(rows[i], "&");
			}
			return script;
		}
	}
}
