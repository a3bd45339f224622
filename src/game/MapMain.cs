namespace game {

using System;
using java.util;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.util;
using cfg;
using data;
using game_baseball;
using game_soccer;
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

	private static int[] temp_address = new int[2];

	//マップファイル res/map/<MyConfig.DEBUG_MAPMAIN_FILENAME>.txt からapdat_.mapchipMain_と初期施設を作成
	//1行目:説明 2行目:"幅 高さ" 続いて高さ行の地面(1文字=MapchipMainData id 0-9a-z)、高さ行の道(同じく '.'=なし)、
	//残りの行: "tenant TenantData_id x y 反転"(x,y=施設の右手前のマス) / "appear x y"(出現位置、先頭=正門) / "extend x y"(拡張用地の基準)
	public static void CreateMap() {
		AppData apdat = AppData.GetInstance();
		SchoolManager schoolManager = SchoolManager.GetInstance();
		string[] lines = System.IO.File.ReadAllLines(AppContext.BaseDirectory + "res/map/" + MyConfig.DEBUG_MAPMAIN_FILENAME + ".txt", System.Text.Encoding.UTF8);
		string[] size = StringUtil.Split(lines[1], " ");
		int w = java.lang.JInteger.ParseInt(size[0]);
		int h = java.lang.JInteger.ParseInt(size[1]);
		apdat.mapchipMain_ = new MapchipMain[h][];
		MAPCHIP_SPOS = new int[h][][];
		Vector3D pos = new Vector3D();
		for (int y = 0; y < h; y++) {
			apdat.mapchipMain_[y] = new MapchipMain[w];
			MAPCHIP_SPOS[y] = new int[w][];
			for (int x = 0; x < w; x++) {
				MapchipMain mapchip = new MapchipMain(x, y);
				mapchip.dataId_ = GetCellCode(lines[2 + y][x]);
				mapchip.roadDataId_ = GetCellCode(lines[2 + h + y][x]);
				apdat.mapchipMain_[y][x] = mapchip;
				MAPCHIP_SPOS[y][x] = new int[2];
				GameCamera.ConvertAddressToGlobal(x, y, pos);
				GameCamera.ConvertGlobalToScreen(pos, MAPCHIP_SPOS[y][x]);
			}
		}
		APPEAR_POINT_LIST_FRONT.RemoveAllElements();
		extendBaseAddressList_.RemoveAllElements();
		schoolManager.tenantList_.RemoveAllElements();
		schoolManager.tAreaList_.RemoveAllElements();
		for (int i = 2 + h * 2; i < lines.Length; i++) {
			string[] words = StringUtil.Split(lines[i], " ");
			if (words[0] == "tenant") {
				TenantData.Build(new int[]{ java.lang.JInteger.ParseInt(words[2]), java.lang.JInteger.ParseInt(words[3]) }, java.lang.JInteger.ParseInt(words[1]), java.lang.JInteger.ParseInt(words[4]), true, false);
			} else if (words[0] == "appear") {
				APPEAR_POINT_LIST_FRONT.Add(new int[]{ java.lang.JInteger.ParseInt(words[1]), java.lang.JInteger.ParseInt(words[2]) });
			} else if (words[0] == "extend") {
				extendBaseAddressList_.Add(new int[]{ java.lang.JInteger.ParseInt(words[1]), java.lang.JInteger.ParseInt(words[2]) });
			}
		}
		//校門(greetAddressList_も設定)
		schoolManager.Init_schoolGate();
		apdat.mapMain_.Update_mapchipBaseInfo(false, null);
	}

	//'0'-'9','a'-'z' = 0-35, '.' = -1
	private static int GetCellCode(char c) {
		if (c == '.') { return -1; }
		return c <= '9' ? c - '0' : c - 'a' + 10;
	}

	public static bool IsInMap(int x, int y) {
		MapchipMain[][] mapchipMain = AppData.GetInstance().mapchipMain_;
		return y >= 0 && y < mapchipMain.Length && x >= 0 && x < mapchipMain[y].Length;
	}

	public static bool IsInMap(int[] address) {
		return IsInMap(address[0], address[1]);
	}

	//校内の地面、または拡張済みの拡張用地
	public static bool Is_inSchool(int x, int y) {
		if (!IsInMap(x, y)) { return false; }
		MapchipMainData mapchipMainData = AppData.GetInstance().mapchipMain_[y][x].GetMapchipMainData();
		if (mapchipMainData.Check(MapchipMainData.FLAG_SCHOOL)) { return true; }
		if (!mapchipMainData.Check(MapchipMainData.FLAG_EXTEND)) { return false; }
		temp_address[0] = x;
		temp_address[1] = y;
		ExtendData extendData = ExtendData.Get_extendData(temp_address);
		return extendData != null && extendData.state_ == 1;
	}

	public static bool Is_inSchool(int[] address) {
		return Is_inSchool(address[0], address[1]);
	}

	//季節で変わるマスの項目はない
	public void Update_seasonMapchip() {
	}

	//保存しないマスの情報(向きごとの通行不可)を作り直す
	//マスの通れない方向と行けない施設、施設のパラメータを数え直す
	public void Update_mapchipBaseInfo(bool isEffect, object buildTenant) {
		SchoolManager.GetInstance().Update_isNotRoute();
		Tenant.Update_tenantParamAll(isEffect, buildTenant as Tenant, false);
	}
}

}
