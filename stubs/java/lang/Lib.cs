// Working replacement of the Java-port debug print (java-compat shim): writes to standard output.
using System;

namespace java.lang {
	public static class Lib {
		public static void Log(string s) { Console.WriteLine(s); }
		public static void Log() { Console.WriteLine(); }
	}
}
