// Working replacement of Java's Integer (java-compat shim): decimal parse with optional sign, throws on bad text.
using System.Globalization;

namespace java.lang {
	public static class JInteger {
		public static int ParseInt(string s) {
			return int.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}
	}
}
