namespace game {

using System;
using java.util;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.ui;
using data;
using game_baseball;

// the match ground
public class Map {

	//守備位置(Team.csは4を3塁、5を遊撃として使う)
	public const int POSITION_00_P  = 0;
	public const int POSITION_01_C  = 1;
	public const int POSITION_02_1B = 2;
	public const int POSITION_03_2B = 3;
	public const int POSITION_04_SS = 4;
	public const int POSITION_05_3B = 5;
	public const int POSITION_06_LF = 6;
	public const int POSITION_07_CF = 7;
	public const int POSITION_08_RF = 8;

	//守備位置 0-8、打席 9:右 10:左
	public static Vector3D[] POSITION_POS = null;
	//守備位置ごとのベース位置 0:マウンド 1:ホーム 2:1塁 3:2塁 4:3塁
	public static Vector3D[] POSITION_BASEPOS = null;
	//走者の経由点
	public static Vector3D[] RUNNER_MOVEPOINT_POS = null;
	public static float BASE_TO_BASE_DIS = 400f;

	//グラウンド基準マップチップ
	public static int[] COAT_BASEPOINT = new int[2];
	//ベース間のマップチップ数
	public static int BASE_MAPCHIPNUM = 4;
	//スコアボード注視位置(画面座標)
	public static int[] scoreBoadWatch_spos_ = new int[2];
	public static int infieldCircle_drawPattern_ = 0;
	public static int infieldCircle_drawGroundPattern_ = 0;
	public static Vector mapchipGroundDataList_ = new Vector();

	public static void CreateMap(StadiumData stadiumData) { throw new NotImplementedException(); }

	//試合用マップ apdat_.mapchipMatch_, apdat_.map_ を作成
	public static void GameStart() { throw new NotImplementedException(); }

	public static void SetPositionPos() { throw new NotImplementedException(); }

	public static void SetBaseAddress(int[] basePoint, int baseMapchipNum) { throw new NotImplementedException(); }

	public static void SetInfieldCircleDrawPattern(int pattern) { throw new NotImplementedException(); }

	//0:ホーム 1:1塁 2:2塁 3:3塁
	public static Vector3D GetPosFromBase(int baseId) {
		return POSITION_BASEPOS[GameManager.BASE_TO_POSITION_ID[baseId]];
	}

	public static Vector3D GetPosFromPosition(int positionId) {
		return POSITION_POS[positionId];
	}

	public void Draw(Graphics g, bool isStaticRender) { throw new NotImplementedException(); }
}

}
