namespace game {

using System;
using java.util;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.ui;
using data;
using game_baseball;
using game_soccer;
using main;
using cfg;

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

	//グラウンドのマップチップ: 0 芝 1 土 2 フェンス (MapchipBaseballMatchData)
	public const int DATAID_GRASS = 0;
	public const int DATAID_SOIL = 1;
	public const int DATAID_FENCE = 2;
	//ホームからフェンスまでの距離(ベース間の何倍か)
	public static float FENCE_RATE = 3.2f;
	//ホームの後ろ・横のファウルグラウンドのマップチップ数
	public static int FOUL_MAPCHIPNUM = 2;

	public static StadiumData stadiumData_ = null;

	//球場のグラウンドを作る(apdat_.mapchipMatch_)
	//内野の土の種類の一覧(データを読んだ後)
	public static void Setting() {
		AppData apdat = AppData.GetInstance();
		mapchipGroundDataList_.RemoveAllElements();
		mapchipGroundDataList_.Add(apdat.mapchipBaseballMatchData_[DATAID_SOIL]);
		mapchipGroundDataList_.Add(apdat.mapchipBaseballMatchData_[DATAID_GRASS]);
	}

	public static void CreateMap(StadiumData stadiumData) {
		AppData apdat = AppData.GetInstance();
		stadiumData_ = stadiumData;
		SetBaseAddress(new int[]{ FOUL_MAPCHIPNUM, FOUL_MAPCHIPNUM }, BASE_MAPCHIPNUM);
		int fenceNum = (int)Math.Ceiling(BASE_TO_BASE_DIS * FENCE_RATE / 100f) + 1;
		int size = FOUL_MAPCHIPNUM + fenceNum + FOUL_MAPCHIPNUM;
		MapchipMatch[][] map = new MapchipMatch[size][];
		Vector3D gpos = new Vector3D();
		for (int y = 0; y < size; y++) {
			map[y] = new MapchipMatch[size];
			for (int x = 0; x < size; x++) {
				MapchipMatch chip = new MapchipMatch(x, y);
				GameCamera.ConvertAddressToGlobal(x, y, gpos);
				GameCamera.ConvertGlobalToScreen(gpos, chip.spos_);
				chip.SetDataId(DATAID_GRASS);
				chip.paramI_[MapchipMatch.PARAMI_DATAID_FENCE] = -1;
				//フェンス: ホームから FENCE_RATE の円弧(フェアグラウンド側)
				float dx = (x + 0.5f) * 100f - POSITION_BASEPOS[1].x_;
				float dz = (y + 0.5f) * 100f - POSITION_BASEPOS[1].z_;
				float len = (float)Math.Sqrt(dx * dx + dz * dz);
				if (dx > -100f && dz > -100f && len >= BASE_TO_BASE_DIS * FENCE_RATE && len < BASE_TO_BASE_DIS * FENCE_RATE + 100f) {
					chip.paramI_[MapchipMatch.PARAMI_DATAID_FENCE] = DATAID_FENCE;
					chip.Copy_reflectInfo(chip.GetMapchipBaseballMatchData(false));
				}
				map[y][x] = chip;
			}
		}
		apdat.mapchipMatch_ = map;
		SetInfieldCircleDrawPattern(infieldCircle_drawPattern_);
	}

	//試合用マップ apdat_.mapchipMatch_, apdat_.map_ を作成
	public static void GameStart() {
		AppData apdat = AppData.GetInstance();
		int stadiumId = MyConfig.DEBUG_CHMODE_MATCH_STADIUM_ID != -1 ? MyConfig.DEBUG_CHMODE_MATCH_STADIUM_ID : 0;
		CreateMap(apdat.stadiumData_[stadiumId]);
		apdat.map_ = new Map();
	}

	//守備位置・ベース・走者の経由点(ホーム COAT_BASEPOINT から +x が1塁、+z が3塁)
	public static void SetPositionPos() {
		float d = BASE_TO_BASE_DIS;
		float hx = COAT_BASEPOINT[0] * 100f;
		float hz = COAT_BASEPOINT[1] * 100f;
		POSITION_BASEPOS = new Vector3D[]{
			new Vector3D(hx + d * 0.475f, 0, hz + d * 0.475f),	//マウンド
			new Vector3D(hx, 0, hz),							//ホーム
			new Vector3D(hx + d, 0, hz),						//1塁
			new Vector3D(hx + d, 0, hz + d),					//2塁
			new Vector3D(hx, 0, hz + d),						//3塁
		};
		POSITION_POS = new Vector3D[]{
			new Vector3D(hx + d * 0.475f, 0, hz + d * 0.475f),	//投手
			new Vector3D(hx - 25f, 0, hz - 25f),				//捕手
			new Vector3D(hx + d * 1.05f, 0, hz + d * 0.15f),	//一塁手
			new Vector3D(hx + d * 1.15f, 0, hz + d * 0.65f),	//二塁手
			new Vector3D(hx + d * 0.15f, 0, hz + d * 1.05f),	//三塁手
			new Vector3D(hx + d * 0.65f, 0, hz + d * 1.15f),	//遊撃手
			new Vector3D(hx + d * 1.0f, 0, hz + d * 2.5f),		//左翼手
			new Vector3D(hx + d * 2.0f, 0, hz + d * 2.0f),		//中堅手
			new Vector3D(hx + d * 2.5f, 0, hz + d * 1.0f),		//右翼手
			new Vector3D(hx - 25f, 0, hz + 25f),				//右打席(3塁側)
			new Vector3D(hx + 25f, 0, hz - 25f),				//左打席(1塁側)
		};
		//打席から1塁へ: [0] 右打者のみ通る
		RUNNER_MOVEPOINT_POS = new Vector3D[]{
			new Vector3D(hx + 20f, 0, hz - 15f),
			new Vector3D(hx + d * 0.5f, 0, hz - 15f),
			new Vector3D(hx + d, 0, hz),
		};
		//スコアボード: センターのフェンスの奥
		float sd = d * FENCE_RATE + 200f;
		GameCamera.ConvertGlobalToScreen(new Vector3D(hx + sd * 0.7071f, 0, hz + sd * 0.7071f), scoreBoadWatch_spos_);
	}

	//ホームのマップチップとベース間のマップチップ数
	public static void SetBaseAddress(int[] basePoint, int baseMapchipNum) {
		COAT_BASEPOINT = new int[]{ basePoint[0], basePoint[1] };
		BASE_MAPCHIPNUM = baseMapchipNum;
		BASE_TO_BASE_DIS = baseMapchipNum * 100f;
		SetPositionPos();
	}

	//内野の土の範囲(pattern 0-3)と土の種類(mapchipGroundDataList_[infieldCircle_drawGroundPattern_])
	public static void SetInfieldCircleDrawPattern(int pattern) {
		infieldCircle_drawPattern_ = pattern;
		MapchipMatch[][] map = AppData.GetInstance().mapchipMatch_;
		if (map == null) {
			return;
		}
		MapchipBaseballMatchData groundData = (MapchipBaseballMatchData)mapchipGroundDataList_.ElementAt(infieldCircle_drawGroundPattern_);
		float circleLen = BASE_TO_BASE_DIS * (1.3f + 0.1f * pattern);
		for (int y = 0; y < map.Length; y++) {
			for (int x = 0; x < map[y].Length; x++) {
				float dx = (x + 0.5f) * 100f - POSITION_BASEPOS[1].x_;
				float dz = (y + 0.5f) * 100f - POSITION_BASEPOS[1].z_;
				bool isInfield = dx > -100f && dz > -100f && Math.Sqrt(dx * dx + dz * dz) < circleLen;
				map[y][x].SetDataId(isInfield ? groundData.id_ : DATAID_GRASS);
			}
		}
	}

	//0:ホーム 1:1塁 2:2塁 3:3塁
	public static Vector3D GetPosFromBase(int baseId) {
		return POSITION_BASEPOS[GameManager.BASE_TO_POSITION_ID[baseId]];
	}

	public static Vector3D GetPosFromPosition(int positionId) {
		return POSITION_POS[positionId];
	}

	//グラウンドを描く
	public void Draw(Graphics g, bool isStaticRender) {
		MapchipMatch[][] map = AppData.GetInstance().mapchipMatch_;
		for (int y = 0; y < map.Length; y++) {
			for (int x = 0; x < map[y].Length; x++) {
				map[y][x].Draw(g);
			}
		}
	}
}

}
