// Working replacement of Java's System (java-compat shim).
using System;

namespace java.lang {
	public static class JSystem {
		public static long CurrentTimeMillis() { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }

		public static void Arraycopy(Array src, int srcPos, Array dst, int dstPos, int len) {
			Array.Copy(src, srcPos, dst, dstPos, len);
		}
	}
}
