// Working replacement of the maker's framework: Config, the framework's debug flags.
namespace bririlin.common.cfg {
	public static class Config {
#if DEBUG
		public static bool DEBUG = true;
#else
		public static bool DEBUG = false;
#endif
		public static bool PRINT = DEBUG;
	}
}
