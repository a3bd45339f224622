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
	//[9] meal id, [10][11] item ids, [12] flags (1 = unreachable), [14] in use, [21] bonus items, [34] special-corner mark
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
	public int[][] tenantParam_;		//[k][param id]: [0] data value, [1] value before the last recount, [2] special-corner bonus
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

	//-------------------------
	// 利用 (順番待ち orderPlayerList_ → 入る SetTenantIn → 利用 usePlayerList_ → 出る)
	// param_.ints[13] 寮のカーテン(部屋ごとのビット 1:閉), [14] 利用中(1から数える利用フレーム、空なら0)
	//-------------------------
	public static int USE_TIME = 30;			//教室と寮以外の利用時間(フレーム)
	public static int FUKIDASHI_TIME = 60;		//施設の吹き出しの表示時間(フレーム)
	//施設の吹き出し {種類, 待ち, 表示カウンタ}
	public Vector<int[]> fukidashiList_ = new Vector<int[]>();
	private Vector<int[]> tenantInAddressList_ = new Vector<int[]>();
	private static bririlin.unity.m3d4.util3d.Vector3D temp_pos = new bririlin.unity.m3d4.util3d.Vector3D();
	private static int[] temp_cpos = new int[2];

	//中で見えている人の表示の深さ(施設の一番手前の角より手前)
	public int Get_dispInTenant_depth() {
		GameCamera.ConvertAddressToGlobal(address_[0] + 1, address_[1], temp_pos);
		GameCamera.ConvertGlobalToCamera_staticRender(temp_pos, temp_cpos);
		return 400 + temp_cpos[1] + 2;
	}

	//学校の1フレーム: 利用時間が来たら効果を出して次へ(教室はPlayer.Update_schoolが授業の終わりに出す)、寮は朝に出す
	public void Update() {
		Update_common();
		TenantData tenantData = GetTenantData();
		if (tenantData.IsData_dormitory()) {
			if (apdat_.frmBaseball_.Is_timeJudge(10)) {
				Proc_dormitoryOut();
			}
		}
		else if (!tenantData.IsData_school() && usePlayerList_.Size() > 0 && ++param_.ints[14] > USE_TIME) {
			Proc_useAfter(usePlayerList_.ElementAt(0));
		}
		if (usePlayerList_.Size() == 0) {
			param_.ints[14] = 0;
		}
	}

	//学校と建設の共通: 吹き出しの時間
	public void Update_common() {
		for (int i = fukidashiList_.Size() - 1; i >= 0; i--) {
			int[] fukidashi = fukidashiList_.ElementAt(i);
			if (fukidashi[1] > 0) {
				fukidashi[1]--;
			}
			else if (++fukidashi[2] >= FUKIDASHI_TIME) {
				fukidashiList_.RemoveElementAt(i);
			}
		}
	}

	//-------------------------
	// 描画: 建物は resBaseball_ の img[IMG_TENANT + TenantData id] / seb[SEB_TENANT + mapchipPattern] (frame = 反転)、
	// 付属は img[IMG_TENANTPARTS] / seb[SEB_TENANTPARTS] (frame 0 夜の明かり, 1 寮の閉じたカーテン, 2 ボーナスアイテム)
	//-------------------------
	public const int IMG_TENANT = 400;
	public const int SEB_TENANT = 200;
	public const int IMG_TENANTPARTS = 420;
	public const int SEB_TENANTPARTS = 210;
	//施設の吹き出しの文 (Regist_fukidashi の種類)
	public static string[] FUKIDASHI_STR = { "", "特殊コーナー!" };
	private static int[] temp_seat_cpos = new int[2];

	//建物を描画リストへ(前の角の位置、中に見える人より奥). 画面の外は入れない
	public void Draw_insert(Graphics g, bool isStaticRender) {
		if (isStaticRender || !apdat_.udat_.Is_inWindow(this)) { return; }
		int depth = Get_dispInTenant_depth() - 2;
		GameCamera.ConvertAddressToGlobal(address_[0] + 1, address_[1], temp_pos);
		GameCamera.ConvertGlobalToCamera(temp_pos, temp_cpos);
		TenantData tenantData = GetTenantData();
		int tint = apdat_.udat_.Get_timeDayLightAlpha(apdat_.udat_.Get_timeDay_lightAlpha_id(address_[0], address_[1]));
		apdat_.InsertGameObject(1, param_.ints[0], depth, IMG_TENANT + tenantData.id_, SEB_TENANT + tenantData.mapchipPattern_, param_.ints[3],
			temp_cpos[0], temp_cpos[1], false, 0, tint);
	}

	//描画リストから建物の上に: 夜の明かり、寮のカーテン、教室の授業、ボーナスアイテム、吹き出し. (x, y) は建物の位置
	public void Draw(Graphics g, int x, int y) {
		TenantData tenantData = GetTenantData();
		Seb seb = apdat_.resBaseball_.seb[SEB_TENANTPARTS];
		Image img = apdat_.resBaseball_.img[IMG_TENANTPARTS];
		int[] off = tenantData.Get_drawOffsetPos(false, param_.ints[6]);
		foreach (MapchipMain mapchip in mapchips_) {
			if (mapchip.GetMapchipMainData().lightSebF_ != -1 && apdat_.frmBaseball_.Is_timeJudge(13)) {
				g.SetRenderMode(1, MapMain.LIGHT_ALPHA, 255 - MapMain.LIGHT_ALPHA);
				apdat_.DrawSeb(g, x + off[0], y + off[1], seb, img, 0);
				g.SetRenderMode(0, 255, 0);
				break;
			}
		}
		for (int i = 0; i < dormitoryPlayerDatas_.Length; i++) {
			if (BitUtil.Check(param_.ints[13], 1 << i)) {
				apdat_.DrawSeb(g, x + off[0] + 12 * i - 6 * dormitoryPlayerDatas_.Length, y + off[1] / 2, seb, img, 1);
			}
		}
		if (tenantData.IsData_school()) {
			foreach (Player player in usePlayerList_) {
				Get_studySeatCPos(Math.Max(player.schoolParamI_[8], 0), temp_seat_cpos);
				player.Draw_schoolStudy(g, temp_seat_cpos[0], temp_seat_cpos[1]);
			}
		}
		if (param_.ints[21] > 0) {
			apdat_.DrawSeb(g, x + off[0], y + off[1], seb, img, 2);
			apdat_.DrawNumImage(g, 12, param_.ints[21], x + off[0] + 16, y + off[1], 0, 0);
		}
		foreach (int[] fukidashi in fukidashiList_) {
			if (fukidashi[1] == 0) {
				Draw_fukidashi(g, FUKIDASHI_STR[fukidashi[0]], x + off[0], y + off[1] - 8);
				break;
			}
		}
	}

	//吹き出し: 白い角丸の箱に文 (下端中央が x, y)
	private static void Draw_fukidashi(Graphics g, string s, int x, int y) {
		int w = form.SubForm.Get_strLen(g, s, 10) + 8;
		g.SetColor(AppData.COLOR_WHITE);
		AppData.GetInstance().FillArcRect(g, x - w / 2, y - 16, w, 16, 4);
		form.SubForm.DrawString_colorAndFontSize(g, s, x, y - 14, AppData.COLOR_FUKIDASHI1, 10, 2);
	}

	//教室の席 seatNo の画面位置 (SchoolManager.Get_studyStartPlayerSPos の席の並び)
	private void Get_studySeatCPos(int seatNo, int[] cpos) {
		int offsetX = -102 + 37 * (seatNo % 4) - seatNo / 4 + 72;
		int offsetY = -96 + 35 * (seatNo / 4) + 34;
		if (seatNo / 4 >= 2) {
			offsetX += 2;
			offsetY += -105;
		}
		int[] spos = MapMain.MAPCHIP_SPOS[address_[1]][address_[0]];
		GameCamera.ConvertScreenToCamera(spos[0] + offsetX, spos[1] - offsetY, cpos);
	}

	//入口のマス(施設のマス: 施設の外から入れる、中は通り抜けない)
	public Vector<int[]> Get_tenantInAddressList() {
		tenantInAddressList_.RemoveAllElements();
		foreach (MapchipMain mapchip in mapchips_) {
			tenantInAddressList_.Add(mapchip.address_);
		}
		return tenantInAddressList_;
	}

	//入る: 利用者になる(グランド・バッター以外は見えない、教室は席、寮は部屋のカーテン)。出るのはPlayer.Set_nextGoPlace/GoHome
	public void SetTenantIn(Player player) {
		TenantData tenantData = GetTenantData();
		orderPlayerList_.RemoveElement(player);
		if (!usePlayerList_.Contains(player)) {
			usePlayerList_.Add(player);
		}
		player.tenant_ = this;
		player.schoolParamI_[10] = 1;
		if (tenantData.useType_ != 1 && tenantData.useType_ != 2) {
			player.OnFlag(Player.FLAG_NOTDISP);
		}
		if (tenantData.IsData_school()) {
			player.schoolParamI_[8] = Get_freeSeat(player);
		}
		if (tenantData.IsData_dormitory()) {
			Proc_dormitoryCurtain(player, 0);
		}
		param_.ints[14] = 1;
	}

	//教室の空いている席(0から)
	private int Get_freeSeat(Player player) {
		for (int seat = 0; ; seat++) {
			bool isUsed = false;
			foreach (Player user in usePlayerList_) {
				if (user != player && user.schoolParamI_[8] == seat) { isUsed = true; }
			}
			if (!isUsed) { return seat; }
		}
	}

	//利用の効果: 吹き出しと能力アップ、研究ポイント。次の行き先へ(利用の記録と続けて行く施設はSet_nextGoPlace)
	private void Proc_useAfter(Player player) {
		TenantData tenantData = GetTenantData();
		player.Proc_useTenantAfter_fukidashi();
		if (tenantData.useGetPointType_ >= 2 && tenantData.useGetPointType_ <= 5) {
			apdat_.udat_.AddResearchPoint(tenantData.useGetPointType_ - 2, GameUtil.GetAryRateIndex2(USEGETPOINTYPE_RATE_ARY) + 1);
		}
		player.Set_nextGoPlace(player.schoolParamI_[1], false);
	}

	//寮の朝(校門が開く時刻): 寮生は寮ごとのグループで出かける
	private void Proc_dormitoryOut() {
		if (usePlayerList_.Size() == 0) {
			return;
		}
		Vector<Player> list = new Vector<Player>();
		foreach (Player player in usePlayerList_) {
			list.Add(player);
		}
		foreach (Player player in list) {
			Proc_dormitoryCurtain(player, 1);
			player.OffFlag(0x20000);
			player.ClearScript();
			player.Set_nextGoPlace(2, true);	//出るだけ(帰ってきた場所なので利用の記録なし)
		}
		SchoolManager.GetInstance().Reorganize_group(list, false, true);
		foreach (Player player in list) {
			if (!player.IsGroupLeader()) { continue; }
			int goType = Player.Get_appear_goType(player.paramI_[5]);
			if (player.GetPlayerData().Is_haveHomework()) {
				goType = 1;
			}
			player.AddScript_goPlace_regist(goType);
		}
	}

	//施設のパラメータを計算し直す: [1] ← 今までの値、[0] データの値、[2] 特殊コーナー(buildTenant = 置いてみた施設)
	public static void Update_tenantParamAll(bool isEffect, Tenant buildTenant, bool flag) {
		foreach (Tenant tenant in SchoolManager.GetInstance().tenantList_) {
			int[] param = tenant.GetTenantData().param_;
			for (int i = 0; i < tenant.tenantParam_[0].Length; i++) {
				tenant.tenantParam_[1][i] = tenant.tenantParam_[0][i] + tenant.tenantParam_[2][i];
				tenant.tenantParam_[0][i] = i < param.Length ? param[i] : 0;
			}
		}
		SpecialConnerData.Proc_update_specialConnerData(isEffect, buildTenant);
	}

	//-------------------------
	// 寮
	//-------------------------
	//食事と備品2つ(param_.ints[9..11])の上がり値の合計。type 1:LV経験値 index 0-4、2:パラメータ index 0-7。
	//isUpKeepなら維持費を払えたもの(param_.ints[8]のビット)だけ
	public int Get_dormitoryBonusParam(int type, int index, bool isUpKeep) {
		int value = 0;
		for (int j = 0; j < 3; j++) {
			int dataId = param_.ints[9 + j];
			if (dataId == -1 || (isUpKeep && !BitUtil.Check(param_.ints[8], 1 << j))) { continue; }
			int[] paramUp = j == 0 ? apdat_.dormitoryMealData_[dataId].xls_paramUpValue_player_ : apdat_.itemData_[dataId].xls_paramUpValue_player_;
			value += paramUp[type == 1 ? index : 5 + index];
		}
		return value;
	}

	//寮生の部屋のカーテン type 0:閉める(部屋にいる) 1:開ける
	public void Proc_dormitoryCurtain(Player player, int type) {
		for (int i = 0; i < dormitoryPlayerDatas_.Length; i++) {
			if (dormitoryPlayerDatas_[i] == null || dormitoryPlayerDatas_[i].id_ != player.GetPlayerData().id_) { continue; }
			param_.ints[13] = type == 0 ? BitUtil.On(param_.ints[13], 1 << i) : BitUtil.Off(param_.ints[13], 1 << i);
		}
	}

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
	//練習している人から一人(学校id、いなければ-1)
	public int Get_practiceCheer_playerSchoolId() {
		if (tArea_ == null || tArea_.playerList_.Size() == 0) { return -1; }
		return tArea_.playerList_.ElementAt(GameUtil.Random(tArea_.playerList_.Size())).paramI_[3];
	}

	//練習の効率(10で経験値1倍、500で5倍): 練習場のスポーツ研究値(データ+特殊コーナー)、練習量が多いほど1分あたりは下がる
	public static int[] PRACTICE_AMOUNTLV_EFFRATE = new int[]{ 120, 100, 80 };	//%
	public int Get_practiceEffValue(int amountLv) {
		int value = GetTenantData().Get_param(3) + tenantParam_[2][3];
		return value * PRACTICE_AMOUNTLV_EFFRATE[AppData.Clamp(amountLv, 0, PRACTICE_AMOUNTLV_EFFRATE.Length - 1)] / 100;
	}

	//GameUtil.DIRECTの向きに練習場があるときの応援の向き(Player.ProcScript_practiceGroundCheer_moveCheerPosの立ち位置)
	private static int[] CHEER_DIRECT = new int[]{ 1, 0, 2, 3 };

	//addressの隣に練習場があれば応援する向き 0-3、なければ-1
	public static int Get_practiceGround_cheerDirect(Tenant tenant, int[] address) {
		if (tenant == null) { return -1; }
		for (int d = 0; d < GameUtil.DIRECT.Length; d++) {
			int x = address[0] + GameUtil.DIRECT[d][0];
			int y = address[1] + GameUtil.DIRECT[d][1];
			if (MapMain.IsInMap(x, y) && tenant.Is_sameTenant(AppData.GetInstance().mapchipMain_[y][x].GetTenant())) {
				return CHEER_DIRECT[d];
			}
		}
		return -1;
	}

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

	public void Regist_fukidashi(int type, int wait) {
		fukidashiList_.Add(new int[]{ type, wait, 0 });
	}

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

	private static int[] Deserialize_schoolIds(InputStream _is) {
		int[] ids = new int[StreamUtil.ReadShort(_is)];
		for (int i = 0; i < ids.Length; i++) { ids[i] = StreamUtil.ReadInt(_is); }
		return ids;
	}

	private static void Deserialize_final_playerList(int[] ids, Vector<Player> list) {
		list.RemoveAllElements();
		for (int i = 0; i < ids.Length; i++) { list.Add(SchoolManager.GetInstance().GetPlayer_fromSchoolId(ids[i])); }
	}

	public void Deserialize(InputStream _is) {
		int count = StreamUtil.ReadShort(_is);
		for (int i = 0; i < count; i++) { param_.ints[i] = StreamUtil.ReadInt(_is); }
		for (int i = 0; i < address_.Length; i++) { address_[i] = StreamUtil.ReadInt(_is); }
		dormitoryPlayerDatas_ = new PlayerData[StreamUtil.ReadShort(_is)];
		deserializeFinal_orderList_schoolId = Deserialize_schoolIds(_is);
		deserializeFinal_useList_schoolId = Deserialize_schoolIds(_is);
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
