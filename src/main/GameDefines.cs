namespace main {
	// ビルド定義
	public static class GameDefines {
		public static bool ISSaveOut = false;	//セーブデータを外部にも書き出す
	}
}
