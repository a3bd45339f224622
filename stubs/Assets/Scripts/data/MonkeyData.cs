// Plain stand-in for the platform's save export (a device folder): nothing to export to here.
namespace Assets.Scripts.data {
	public static class MonkeyData {
		public static void SaveDataToAndroidExternDir (byte[] save) {
		}
	}
}
