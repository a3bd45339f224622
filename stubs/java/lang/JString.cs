// Working replacement of Java's String statics (java-compat shim).
namespace java.lang {
	public static class JString {
		public static string ValueOf(long v) { return v.ToString(); }
	}
}
