// Working replacement of Java's Math (java-compat shim).
namespace java.lang {
	public static class JMath {
		public static int Abs(int v) { return System.Math.Abs(v); }
		public static float Abs(float v) { return System.Math.Abs(v); }
		public static double Sqrt(double v) { return System.Math.Sqrt(v); }
	}
}
