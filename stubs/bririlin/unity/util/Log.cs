// Working replacement of the maker's framework: Log, printed to standard output.
using System;

namespace bririlin.unity.util {
	public static class Log {
		public static void Info(string msg, object ctx = null) { Console.WriteLine(msg); }
		public static void Info(Exception e) { Console.WriteLine(e); }
	}
}
