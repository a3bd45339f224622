// Working replacement of the Java-port string helper (java-compat shim).
namespace java.lang {
	public static class StringEx {
		public static int Length(string s) { return s.Length; }
	}
}
