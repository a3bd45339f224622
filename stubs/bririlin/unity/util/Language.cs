// Working replacement of the maker's framework: Language, text look-up with <0>,<1>.. filled from tab-separated args.
using System.Collections.Generic;

namespace bririlin.unity.util {
	public static class Language {
		// no table is loaded: every key falls back to itself (the Japanese text)
		static Dictionary<string, string> table_ = new Dictionary<string, string>();

		public static string LT(string key, string tabArgs) {
			string s;
			if (!table_.TryGetValue(key, out s)) { s = key; }
			if (!string.IsNullOrEmpty(tabArgs)) {
				string[] args = tabArgs.Split('\t');
				for (int i = 0; i < args.Length; i++) { s = s.Replace("<" + i + ">", args[i]); }
			}
			return s;
		}

		public static string LT(string key, long value) { return LT(key, value.ToString()); }

		public static bool Japanese() { return true; }
	}
}
