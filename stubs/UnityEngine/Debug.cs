// Plain stand-in for Unity's Debug: exceptions printed to standard output.
using System;

namespace UnityEngine {
	public static class Debug {
		public static void LogException(Exception e) { Console.WriteLine(e); }
	}
}
