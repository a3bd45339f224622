namespace cfg {
	// 選手一覧画面の練習方針(TArea.PRACTICE_SELECTRATEの行)
	public static class page_playerList_01 {
		public const int POLICY_00_COMPREHENSIVE = 0;	//総合
		public const int POLICY_01_NORMAL = 1;			//普通
		public const int POLICY_02_HITTER = 2;			//打者
		public const int POLICY_03_PITCHER = 3;			//投手
	}
}
