namespace cfg {
	// ゲームの設定とデバッグ用スイッチ(DEBUG/DEBUG_CMDはデバッグビルドでのみ有効、他は初期状態で無効)
	public static class MyConfig {
		public const int DATA_NG = -1;			//データなし

		public static bool DEBUG = bririlin.common.cfg.Config.DEBUG;
		public static bool DEBUG_CMD = DEBUG;

		public static int BASEBALLMATCHFORM_SCALE_MIN = 50;	//試合画面の最小拡大率(%)
		public static string DEBUG_MAPMAIN_FILENAME = "mapMain02";

		public static bool DEBUG_RECOMMAND_WINDOW;
		public static bool DEBUG_CHECK_CAPTURE_EDIT_DISAPPEAR;
		public static bool DEBUG_CHECK_DEPTHTEST;
		public static bool DEBUG_CHECK_STUDENT_NOTSHOW;
		public static int DEBUG_CHECK_PLAYTIME_RATE = 100;	//プレイ時間の倍率(%)
		public static int DEBUG_CHECK_PRACTICEGROUND_SELECTABLE_TIME = -1;
		public static bool DEBUG_CHMODE_DIGEST_ALWAYS_CHANCE;
		public static bool DEBUG_CHMODE_MATCH_BRACKBALLNUM_MAX;
		public static bool DEBUG_CHMODE_MATCH_CAMEA_NOTAUTO;
		public static int DEBUG_CHMODE_MATCH_CH_INNING = -1;
		public static int DEBUG_CHMODE_MATCH_CH_INNINGTERN = -1;
		public static bool DEBUG_CHMODE_MATCH_CH_SAVELOAD;
		public static int DEBUG_CHMODE_MATCH_CH_SCORE1 = -1;
		public static int DEBUG_CHMODE_MATCH_CH_SCORE2 = -1;
		public static int DEBUG_CHMODE_MATCH_CUSTOMER1 = -1;
		public static int DEBUG_CHMODE_MATCH_CUSTOMER2 = -1;
		public static bool DEBUG_CHMODE_MATCH_DEFFENCE_NOTMOVE;
		public static bool DEBUG_CHMODE_MATCH_DISP_DIGESTMSG;
		public static bool DEBUG_CHMODE_MATCH_DISP_FOULPOS;
		public static bool DEBUG_CHMODE_MATCH_DISP_PHYSICALMETER_ALL;
		public static bool DEBUG_CHMODE_MATCH_DISP_ROLECOLOR;
		public static bool DEBUG_CHMODE_MATCH_NOTDISP_HELMET;
		public static bool DEBUG_CHMODE_MATCH_POSITION;
		public static bool DEBUG_CHMODE_MATCH_RUNNER_LEADLARGE;
		public static int DEBUG_CHMODE_MATCH_STADIUM_ID = -1;
		public static int DEBUG_CHMODE_MATCH_STEALBASE_STARTWAIT = -1;
		public static bool DEBUG_CHMODE_MATCH_TEST_RUNNER;
		public static bool DEBUG_CHMODE_SCHOOL_APPEAR_1GROUP_1;
		public static bool DEBUG_CHMODE_SCHOOL_APPEAR_1GROUP_2;
		public static bool DEBUG_CHMODE_SCHOOL_APPEAR_2HUMAN;
		public static bool DEBUG_CHMODE_SCHOOL_BUILDCOST0;
		public static bool DEBUG_CHMODE_SCHOOL_CHARA_OVERLAPAPPEAR;
		public static bool DEBUG_CHMODE_SCHOOL_DORMITORY;
		public static bool DEBUG_CHMODE_SCHOOL_MANAGER_APPEAROK;
		public static int DEBUG_CHMODE_SCHOOL_PRACTICE_ID = DATA_NG;
		public static bool DEBUG_CHMODE_SCHOOL_TEST_LIGHT;
		public static bool DEBUG_CHMODE_SUBWINDOW_CHECK_SHOP;
		public static bool DEBUG_CHMODE_SUBWINDOW_JOINTOURNAMENT_ALLOK;
		public static bool DEBUG_CHMODE_SUBWINDOW_MENU_TOURNAMENT;
		public static int DEBUG_CH_BRAKBALLSTR = -1;
		public static bool DEBUG_CH_MANAGER;
		public static int DEBUG_CH_PERSONALITY_STR = -1;
		public static bool DEBUG_GAMEMODE_CHECK_FENCE;
		public static bool DEBUG_GAMEMODE_CH_NORMALGAMEPLAY;
		public static bool DEBUG_GAMEMODE_DIGEST;
		public static bool DEBUG_GAMEMODE_MATCH;
		public static bool DEBUG_GAMEMODE_MATCH_SETEVA;
		public static int DEBUG_GAMEMODE_MATCH_SETEVA_TEAM1 = -1;
		public static int DEBUG_GAMEMODE_MATCH_SETEVA_TEAM2 = -1;
		public static bool DEBUG_GAMEMODE_MINIGAME;
		public static bool DEBUG_GAMEMODE_NOT_STADIUM;
	}
}
