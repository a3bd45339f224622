namespace game {

using System;
using java.util;
using main;

// the school map
public class MapMain {

	//各マップチップの画面座標 [y][x][2]
	public static int[][][] MAPCHIP_SPOS = null;
	//校門のマップチップ([0]正門)
	public static Vector<int[]> APPEAR_POINT_LIST_FRONT = new Vector<int[]>();
	//校門の挨拶位置
	public static Vector<int[]> greetAddressList_ = new Vector<int[]>();
	//拡張用地の基準マップチップ
	public static Vector<int[]> extendBaseAddressList_ = new Vector<int[]>();
	//夜間照明のアルファ(0-255)
	public static int LIGHT_ALPHA = 128;

	//マップファイル(MyConfig.DEBUG_MAPMAIN_FILENAME)からapdat_.mapchipMain_と初期施設を作成
	public static void CreateMap() { throw new NotImplementedException(); }

	public static bool IsInMap(int x, int y) {
		MapchipMain[][] mapchipMain = AppData.GetInstance().mapchipMain_;
		return y >= 0 && y < mapchipMain.Length && x >= 0 && x < mapchipMain[y].Length;
	}

	public static bool IsInMap(int[] address) {
		return IsInMap(address[0], address[1]);
	}

	public static bool Is_inSchool(int x, int y) { throw new NotImplementedException(); }

	public static bool Is_inSchool(int[] address) {
		return Is_inSchool(address[0], address[1]);
	}

	public void Update_seasonMapchip() { throw new NotImplementedException(); }

	public void Update_mapchipBaseInfo(bool isEffect, object obj) { throw new NotImplementedException(); }
}

}
