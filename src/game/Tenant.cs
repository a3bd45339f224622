namespace game {

using System;
using java.io;
using java.util;
using bririlin.unity.ui;
using bririlin.unity.util;
using data;
using game_baseball;
using game_soccer;
using main;

// a built facility on the school map
public class Tenant {

	//param_.ints: [0] uid, [1] state (1 使用可), [2] TenantData id, [3] inversion, [6] draw variant, [8] upkeep paid bits,
	//[9] meal id, [10][11] item ids, [12] flags (1 = unreachable), [14] in use, [0x15] bonus items, [34] special-corner mark
	public const int PARAMI_MAX = 35;

	//研究ポイント獲得数の抽選レート(index = 獲得数)
	public static int[] USEGETPOINTYPE_RATE_ARY = new int[]{ 40, 40, 15, 5 };

	public AppData apdat_;

	public Property param_;
	public int[] address_;
	public MapchipMain[] mapchips_;
	public TArea tArea_;
	public PlayerData[] dormitoryPlayerDatas_;
	public Vector<Player> orderPlayerList_;
	public Vector<Player> usePlayerList_;
	public int[][] tenantParam_;		//[k][param id]: [2] special-corner bonus
	public Vector<Tenant> aroundTenantList_;
	public Vector<Tenant> work_specialConnerTenantList_;
	public Vector<SpecialConnerData> specialConnerDataList_;
	//serialize用
	public int[] deserializeFinal_orderList_schoolId;
	public int[] deserializeFinal_useList_schoolId;

	public Tenant() {
		apdat_ = AppData.GetInstance();
		param_ = new Property(0, PARAMI_MAX, 0, 0, 0);
		address_ = new int[2];
		mapchips_ = new MapchipMain[0];
		tArea_ = null;
		dormitoryPlayerDatas_ = new PlayerData[0];
		orderPlayerList_ = new Vector<Player>();
		usePlayerList_ = new Vector<Player>();
		tenantParam_ = new int[3][];
		for (int i = 0; i < tenantParam_.Length; i++) { tenantParam_[i] = new int[6]; }
		aroundTenantList_ = new Vector<Tenant>();
		work_specialConnerTenantList_ = new Vector<Tenant>();
		specialConnerDataList_ = new Vector<SpecialConnerData>();
	}

	public TenantData GetTenantData() {
		return apdat_.tenantData_[param_.ints[2]];
	}

	public TArea GetTArea() {
		return tArea_;
	}

	public bool Is_sameTenant(Tenant tenant) {
		return tenant != null && tenant.param_.ints[0] == param_.ints[0];
	}

	public int Get_dispInTenant_depth() { throw new NotImplementedException(); }

	public void Update() { throw new NotImplementedException(); }

	public void Update_common() { throw new NotImplementedException(); }

	public void Draw_insert(Graphics g, bool isStaticRender) { throw new NotImplementedException(); }

	public Vector<int[]> Get_tenantInAddressList() { throw new NotImplementedException(); }

	public void SetTenantIn(Player player) { throw new NotImplementedException(); }

	public static void Update_tenantParamAll(bool isEffect, Tenant buildTenant, bool flag) { throw new NotImplementedException(); }

	//-------------------------
	// 寮
	//-------------------------
	public int Get_dormitoryBonusParam(int type, int index, bool isUpKeep) { throw new NotImplementedException(); }

	public void Proc_dormitoryCurtain(Player player, int type) { throw new NotImplementedException(); }

	public bool Is_dormitoryRoomMax() {
		for (int i = 0; i < dormitoryPlayerDatas_.Length; i++) {
			if (dormitoryPlayerDatas_[i] == null) { return false; }
		}
		return true;
	}

	//空き部屋に登録(playerData.paramI_[1] = 寮uid)
	public void Regist_dormitoryPlayerData(PlayerData playerData) {
		for (int i = 0; i < dormitoryPlayerDatas_.Length; i++) {
			if (dormitoryPlayerDatas_[i] == null) {
				dormitoryPlayerDatas_[i] = playerData;
				playerData.paramI_[1] = param_.ints[0];
				return;
			}
		}
	}

	public void RemoveAll_dormitoryPlayerData(PlayerData playerData) {
		for (int i = 0; i < dormitoryPlayerDatas_.Length; i++) {
			if (dormitoryPlayerDatas_[i] != null && dormitoryPlayerDatas_[i].id_ == playerData.id_) {
				dormitoryPlayerDatas_[i] = null;
			}
		}
		playerData.paramI_[1] = -1;
	}

	//-------------------------
	// 練習場
	//-------------------------
	public int Get_practiceCheer_playerSchoolId() { throw new NotImplementedException(); }

	public int Get_practiceEffValue(int amountLv) { throw new NotImplementedException(); }

	public static int Get_practiceGround_cheerDirect(Tenant tenant, int[] address) { throw new NotImplementedException(); }

	//-------------------------
	// 特殊コーナー
	//-------------------------
	public void Clear_specialConnerData() {
		specialConnerDataList_.RemoveAllElements();
		work_specialConnerTenantList_.RemoveAllElements();
		for (int i = 0; i < tenantParam_[2].Length; i++) { tenantParam_[2][i] = 0; }
	}

	//上下左右に隣接する施設
	public void Proc_setAroundTenantList() {
		aroundTenantList_.RemoveAllElements();
		foreach (MapchipMain mapchip in mapchips_) {
			for (int d = 0; d < GameUtil.DIRECT.Length; d++) {
				int x = mapchip.address_[0] + GameUtil.DIRECT[d][0];
				int y = mapchip.address_[1] + GameUtil.DIRECT[d][1];
				if (!MapMain.IsInMap(x, y)) { continue; }
				Tenant tenant = apdat_.mapchipMain_[y][x].GetTenant();
				if (tenant == null || Is_sameTenant(tenant) || aroundTenantList_.Contains(tenant)) { continue; }
				aroundTenantList_.Add(tenant);
			}
		}
	}

	public void Regist_specialConnerData(SpecialConnerData specialConnerData) {
		if (!specialConnerDataList_.Contains(specialConnerData)) { specialConnerDataList_.Add(specialConnerData); }
	}

	public bool Is_specialConnerData(SpecialConnerData specialConnerData) {
		return specialConnerDataList_.Contains(specialConnerData);
	}

	public void Regist_fukidashi(int type, int wait) { throw new NotImplementedException(); }

	//-------------------------
	// セーブ (寮生はUserData.Proc_returnDormitoryRegistが再登録、tenantParam_と特殊コーナーは再計算)
	//-------------------------
	public void Serialize(OutputStream os) {
		StreamUtil.WriteShort(os, (short)param_.ints.Length);
		for (int i = 0; i < param_.ints.Length; i++) { StreamUtil.WriteInt(os, param_.ints[i]); }
		for (int i = 0; i < address_.Length; i++) { StreamUtil.WriteInt(os, address_[i]); }
		StreamUtil.WriteShort(os, (short)dormitoryPlayerDatas_.Length);
		Serialize_playerList(os, orderPlayerList_);
		Serialize_playerList(os, usePlayerList_);
	}

	//プレイヤーは学校idで保存
	private static void Serialize_playerList(OutputStream os, Vector<Player> list) {
		StreamUtil.WriteShort(os, (short)list.Size());
		for (int i = 0; i < list.Size(); i++) { StreamUtil.WriteInt(os, list.ElementAt(i).paramI_[3]); }
	}

	private static int[] Deserialize_schoolIds(InputStream var_is) {
		int[] ids = new int[StreamUtil.ReadShort(var_is)];
		for (int i = 0; i < ids.Length; i++) { ids[i] = StreamUtil.ReadInt(var_is); }
		return ids;
	}

	private static void Deserialize_final_playerList(int[] ids, Vector<Player> list) {
		list.RemoveAllElements();
		for (int i = 0; i < ids.Length; i++) { list.Add(SchoolManager.GetInstance().GetPlayer_fromSchoolId(ids[i])); }
	}

	public void Deserialize(InputStream var_is) {
		int num = StreamUtil.ReadShort(var_is);
		for (int i = 0; i < num; i++) { param_.ints[i] = StreamUtil.ReadInt(var_is); }
		for (int i = 0; i < address_.Length; i++) { address_[i] = StreamUtil.ReadInt(var_is); }
		dormitoryPlayerDatas_ = new PlayerData[StreamUtil.ReadShort(var_is)];
		deserializeFinal_orderList_schoolId = Deserialize_schoolIds(var_is);
		deserializeFinal_useList_schoolId = Deserialize_schoolIds(var_is);
	}

	//マップチップ(MapchipMain.Deserialize_final後)と練習エリアを復元
	public void Deserialize_final() {
		Vector<MapchipMain> list = new Vector<MapchipMain>();
		foreach (MapchipMain[] row in apdat_.mapchipMain_) {
			foreach (MapchipMain mapchip in row) {
				if (mapchip.GetTenant() == this) { list.Add(mapchip); }
			}
		}
		Deserialize_final_playerList(deserializeFinal_orderList_schoolId, orderPlayerList_);
		Deserialize_final_playerList(deserializeFinal_useList_schoolId, usePlayerList_);
		mapchips_ = new MapchipMain[list.Size()];
		for (int i = 0; i < mapchips_.Length; i++) { mapchips_[i] = list.ElementAt(i); }
		tArea_ = null;
		foreach (TArea tArea in SchoolManager.GetInstance().tAreaList_) {
			if (tArea.deserializeFinal_tenant_uid == param_.ints[0]) { tArea_ = tArea; }
		}
	}
}

}
