// Working replacement of the maker's framework: BitUtil, flag bits in an int.
namespace bririlin.unity.util {
	public static class BitUtil {
		public static bool Check(int v, int bit) { return (v & bit) != 0; }
		public static int On(int v, int bits) { return v | bits; }
		public static int Off(int v, int bits) { return v & ~bits; }
	}
}
