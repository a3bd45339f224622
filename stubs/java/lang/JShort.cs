// Working replacement of Java's Short (java-compat shim).
using System.Globalization;

namespace java.lang {
	public static class JShort {
		public static short ParseShort(string s) {
			return short.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}
	}
}
