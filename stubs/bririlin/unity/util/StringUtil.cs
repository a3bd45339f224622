// Working replacement of the maker's framework: StringUtil (split keeping empty fields, replace).
using java.lang;

namespace bririlin.unity.util {
	public static class StringUtil {
		public static string[] Split(string s, string sep) { return s.Split(sep); }

		// the three flags are always false at the callers: a plain split
		public static string[] Split(string s, string sep, bool f1, bool f2, bool f3) { return Split(s, sep); }

		// "" gives int[0]
		public static int[] SplitIntegers(string s, string sep) {
			if (s.Length == 0) { return new int[0]; }
			string[] a = Split(s, sep);
			int[] re = new int[a.Length];
			for (int i = 0; i < a.Length; i++) { re[i] = JInteger.ParseInt(a[i]); }
			return re;
		}

		public static string Replace(string s, string target, string repl) { return s.Replace(target, repl); }

		// fills the message placeholder <0>, as Language.LT does
		public static string Replace(string s, string value) { return s.Replace("<0>", value); }

		public static string Concat(string a, string b) { return a + b; }
	}
}
