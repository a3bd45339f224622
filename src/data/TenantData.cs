using System;
using java.io;
using bririlin.unity.util;
using game;
using game_baseball;

namespace data {
	// a facility type
	public class TenantData : BaseData {
		public const int TYPE_PRACTICEGROUND = 6;
		public const int TYPE_DORMITORY = 7;
		public const int USETYPE_SCHOOL = 3;

		public static main.AppData apdat_ = null;

		//建設モード 0:通常 1:道1マス 2:道範囲
		public static int tenantBuildMode = 0;
		public static int[] firstSelectAddress = new int[2];
		//4x4練習場のフェンス {frame, direct, ox, oy}
		public static int[][] PRACTICEGROUND_FENCEDATA_4 = new int[][]{
			new int[]{0, 0, 0, 0}, new int[]{0, 0, 0, 0}, new int[]{0, 0, 0, 0}, new int[]{0, 0, 0, 0}, new int[]{0, 0, 0, 0},
			new int[]{1, 1, 0, 0}, new int[]{1, 1, 0, 0}, new int[]{1, 1, 0, 0}, new int[]{1, 1, 0, 0}, new int[]{1, 1, 0, 0},
		};

		//mapchipPatternの大きさ {x方向, y方向} (反転で入れ替わる)
		public static int[][] MAPCHIPPATTERN_SIZE = new int[][]{
			new int[]{1, 1}, new int[]{2, 2}, new int[]{3, 2}, new int[]{4, 3}, new int[]{3, 3},
		};

		public string name_;
		public int type_;
		public int useType_;				//1:グランド 2:バッター 3:教室
		public int useGetPointType_;		//2-5:研究タイプ
		public int mapchipPattern_;			//4:3x3
		public int buildBonusType_;
		public int buildCategory_;
		public int buildCategoryOrder_;
		public int[] param_;				//param id 1:寮の部屋数 2-5:研究値
		public int[] xls_setParam_;
		public int[] tenantUseFukidashi_;
		public int[] useParamUp_paramStatusId_;
		public int spProcType_;

		public int haveNum_;

		public TenantData(string src) {
			apdat_ = main.AppData.GetInstance();
			Load(src);
		}

		//id, name, type, useType, useGetPointType, mapchipPattern, buildBonusType, buildCategory, buildCategoryOrder,
		//param(&), xls_setParam(&, 7), tenantUseFukidashi(&), useParamUp_paramStatusId(&), spProcType, flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name_ = sa[p++];
			type_ = java.lang.JInteger.ParseInt(sa[p++]);
			useType_ = java.lang.JInteger.ParseInt(sa[p++]);
			useGetPointType_ = java.lang.JInteger.ParseInt(sa[p++]);
			mapchipPattern_ = java.lang.JInteger.ParseInt(sa[p++]);
			buildBonusType_ = java.lang.JInteger.ParseInt(sa[p++]);
			buildCategory_ = java.lang.JInteger.ParseInt(sa[p++]);
			buildCategoryOrder_ = java.lang.JInteger.ParseInt(sa[p++]);
			param_ = StringUtil.SplitIntegers(sa[p++], "&");
			xls_setParam_ = StringUtil.SplitIntegers(sa[p++], "&");
			tenantUseFukidashi_ = StringUtil.SplitIntegers(sa[p++], "&");
			useParamUp_paramStatusId_ = StringUtil.SplitIntegers(sa[p++], "&");
			spProcType_ = java.lang.JInteger.ParseInt(sa[p++]);
			flag_ = java.lang.JInteger.ParseInt(sa[p++]);
		}

		public static void Setting() {
		}

		//状態 0:未発見 1:発見 2:建設可
		public void NewGame() {
			state_ = 0;
			new_ = false;
			haveNum_ = 0;
			if (BitUtil.Check(flag_, 1)) {
				ChangeState(2);
				new_ = false;
			}
		}

		public void ChangeState(int nextState) {
			if (state_ == 0 && nextState != 0) {
				new_ = true;
			}
			state_ = nextState;
			stateCnt_ = 0;
		}

		public void Serialize(OutputStream os) {
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteBoolean(os, new_);
			StreamUtil.WriteInt(os, haveNum_);
		}

		public void Deserialize(InputStream _is) {
			state_ = StreamUtil.ReadShort(_is);
			new_ = StreamUtil.ReadBoolean(_is);
			haveNum_ = StreamUtil.ReadInt(_is);
		}

		public bool IsData_dormitory() {
			return type_ == TYPE_DORMITORY;
		}

		public bool IsData_practiceGround() {
			return type_ == TYPE_PRACTICEGROUND;
		}

		public bool IsData_school() {
			return useType_ == USETYPE_SCHOOL;
		}

		public bool IsSpProc(int spProcType) {
			return BitUtil.Check(spProcType_, spProcType);
		}

		//施設のレベルアップ(データに段階がない)
		public bool Is_lvUpAble() {
			return false;
		}

		public void Add_haveNum(int num) {
			haveNum_ += num;
		}

		public int Get_param(int paramId) {
			return param_[paramId];
		}

		//施設の絵の位置(前の角のマスの画面位置)から、施設の上の中央へのずれ
		public int[] Get_drawOffsetPos(bool isTouch, int variant) {
			int[] size = MAPCHIPPATTERN_SIZE[mapchipPattern_];
			return new int[]{ -15 * (size[0] - 1), -15 * (size[0] + size[1]) };
		}

		public static Tenant Build(int[] address, int tenantDataId, int inversion, bool isInit, bool isEffect) {
			return Build(address, tenantDataId, inversion, isInit, isEffect, false);
		}

		//addressは施設の右手前のマス(xが最大、yが最小)、施設は x-w+1..x, y..y+h-1 を占める
		//isInit: 初期配置(地図の数え直しは呼ぶ側)、isPreview: 建設プレビュー(練習エリアなし、数え直しは UserData.Proc_setBuildSchoolPoint).
		//どちらでもなければ建設: 地図と施設のパラメータを数え直し(isEffect: 特殊コーナー発見を知らせる)、増えた研究値を学園ポイントへ
		public static Tenant Build(int[] address, int tenantDataId, int inversion, bool isInit, bool isEffect, bool isPreview) {
			SchoolManager schoolManager = SchoolManager.GetInstance();
			TenantData tenantData = apdat_.tenantData_[tenantDataId];
			Tenant tenant = new Tenant();
			tenant.param_.ints[0] = Get_newTenantUId(schoolManager);
			tenant.param_.ints[1] = 1;
			tenant.param_.ints[2] = tenantDataId;
			tenant.param_.ints[3] = inversion;
			for (int i = 9; i <= 11; i++) { tenant.param_.ints[i] = -1; }
			tenant.address_[0] = address[0];
			tenant.address_[1] = address[1];
			int[] size = MAPCHIPPATTERN_SIZE[tenantData.mapchipPattern_];
			int w = size[inversion == 0 ? 0 : 1];
			int h = size[inversion == 0 ? 1 : 0];
			tenant.mapchips_ = new MapchipMain[w * h];
			for (int y = 0; y < h; y++) {
				for (int x = 0; x < w; x++) {
					MapchipMain mapchip = apdat_.mapchipMain_[address[1] + y][address[0] - x];
					mapchip.tenant_ = tenant;
					tenant.mapchips_[y * w + x] = mapchip;
				}
			}
			if (tenantData.IsData_dormitory()) {
				tenant.dormitoryPlayerDatas_ = new PlayerData[tenantData.Get_param(1)];
				tenant.param_.ints[9] = 0;	//初めの食事
			}
			schoolManager.tenantList_.Add(tenant);
			if (tenantData.IsData_practiceGround() && !isPreview) {
				tenant.tArea_ = schoolManager.CreateTArea(tenant);
			}
			if (!isInit && !isPreview) {
				apdat_.mapMain_.Update_mapchipBaseInfo(isEffect, tenant);
				apdat_.udat_.Update_researchSchoolPoint_tenantFix(0, tenant);
				if (tenantData.IsData_practiceGround()) {
					apdat_.udat_.Build_practiceGround();
				}
			}
			return tenant;
		}

		//未使用の施設uid
		private static int Get_newTenantUId(SchoolManager schoolManager) {
			int uid = 0;
			while (schoolManager.GetTenant_fromUId(uid) != null) { uid++; }
			return uid;
		}

		//addressのマスの施設を地図と一覧から外す. プレビューでなければ地図と施設のパラメータを数え直す
		public static void DestructTenant(int[] address, bool isEffect, bool isPreview) {
			SchoolManager schoolManager = SchoolManager.GetInstance();
			Tenant tenant = apdat_.mapchipMain_[address[1]][address[0]].GetTenant();
			foreach (MapchipMain mapchip in tenant.mapchips_) {
				mapchip.tenant_ = null;
			}
			schoolManager.tenantList_.RemoveElement(tenant);
			if (tenant.tArea_ != null) {
				schoolManager.tAreaList_.RemoveElement(tenant.tArea_);
			}
			if (!isPreview) {
				apdat_.mapMain_.Update_mapchipBaseInfo(isEffect, null);
			}
		}

		//学校にある施設の種類は発見済みにする
		public static void Proc_updateExistInfo() {
			foreach (Tenant tenant in SchoolManager.GetInstance().tenantList_) {
				TenantData tenantData = tenant.GetTenantData();
				if (tenantData.state_ == 0) {
					tenantData.ChangeState(1);
				}
			}
		}
	}
}
