using System;
using java.io;
using java.util;
using bririlin.unity.ui;
using bririlin.unity.util;
using game;
using game_baseball;
using main;

namespace data {
	// one player (club member, CPU player, passer)
	public class PlayerData : BaseData {
		public const int FLAG_INIT = 1;				//最初からの部員
		public const int FLAG_PASSER = 4;			//通行人
		public const int FLAG_MANAGER = 8;			//マネージャー
		public const int FLAG_CPU = 16;				//CPUチームの選手
		public const int FLAG_SUBWINDOWCHARA = 64;	//サブウィンドウの立ち絵用

		//paramI_: [1] 寮uid(-1 なし), [6] 顔データid, [18] 学年 1-3, [26] 体 0:制服 1:練習着,
		//[41..44] 旧パラメータ, [45] 入部回数, [48]/[49] 宿題 残り/全体
		public const int PARAMI_MAX = 50;
		public const int LV_MAX = 99;
		public const int LVPARAM_MAX = 5;			//0:全体 1:投手 2:捕手 3:内野 4:外野
		public const int PARAMSTATUS_MAX = 8;		//7:かしこさ
		public const int PARAMSTATUS_VALUE_MAX = 999;
		public const int RECORD_MAX = 14;
		public const int LVUP_EXP_BASE = 100;
		public const int LVUP_EXP_ADD = 20;

		public static AppData apdat_;
		public static UserData udat_;

		public static Vector<PlayerData> cpuDataList = new Vector<PlayerData>();
		public static PlayerData data_subWindowCharaData;

		public string name1_;
		public string name2_;
		public int faceImgDataId_;
		public int playerPersonalityDataId_;
		public int schoolYear_;
		public int[] xls_lv_;
		public int[] xls_paramStatus_;
		public int[] deffence_specialInfo_;		//LVPARAM ごと 0:得意 1:普通 2:苦手
		public int positionId_;					//本来の守備位置 0-8
		public int[] init_param_;				//[1] 入部年
		public int[] init_memberParam_;			//[0] 守備位置(-2:ベンチ) [1] 打順
		public int[] xls_learnSkill_;
		public int[] xls_learnThrowBall_;

		public int[] paramI_;
		public int value1_;
		public int[] lv_;
		public int[] exp_;
		public int[] paramStatus_;
		public int[] learnSkill_;				//skill id ごと 0:未 1:習得(NEW) 2:習得
		public int[] trainingCategoryActNum_;
		public Vector<ThrowBallData> throwBallAryList_ = new Vector<ThrowBallData>();
		//記録: [0] 打数 [1] 打席 [2] 安打 [3] 本塁打 [5] 打点 ... (試合中), 通算は [7] 打数 [8] 安打 [9] 打点 [10] 本塁打
		public int[] matchRecord_ = new int[RECORD_MAX];
		public int[] allRecord_ = new int[RECORD_MAX];
		public int[][] allRecord_recent_;
		public int[] todayRecord_ = new int[4];	//[0] 打席 [1] 安打 [2] 打点 [3] 本塁打
		public Vector<int[]> todayRecord_aryList_ = new Vector<int[]>();	//{結果, 打点}
		public int teamId_;
		public bool matchJoin_;
		public int matchAuraId_;

		public PlayerData(string src) {
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();
			Load(src);
		}

		//id, name1, name2, faceImgDataId, playerPersonalityDataId, schoolYear, lv(&5), paramStatus(&8),
		//deffence_specialInfo(&5), positionId, init_param(&), init_memberParam(&2), learnSkill(&), learnThrowBall(&), flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name1_ = sa[p++];
			name2_ = sa[p++];
			faceImgDataId_ = java.lang.JInteger.ParseInt(sa[p++]);
			playerPersonalityDataId_ = java.lang.JInteger.ParseInt(sa[p++]);
			schoolYear_ = java.lang.JInteger.ParseInt(sa[p++]);
			xls_lv_ = StringUtil.SplitIntegers(sa[p++], "&");
			xls_paramStatus_ = StringUtil.SplitIntegers(sa[p++], "&");
			deffence_specialInfo_ = StringUtil.SplitIntegers(sa[p++], "&");
			positionId_ = java.lang.JInteger.ParseInt(sa[p++]);
			init_param_ = StringUtil.SplitIntegers(sa[p++], "&");
			init_memberParam_ = StringUtil.SplitIntegers(sa[p++], "&");
			xls_learnSkill_ = StringUtil.SplitIntegers(sa[p++], "&");
			xls_learnThrowBall_ = StringUtil.SplitIntegers(sa[p++], "&");
			flag_ = java.lang.JInteger.ParseInt(sa[p++]);
		}

		public static void Setting() {
			cpuDataList.RemoveAllElements();
			data_subWindowCharaData = null;
			foreach (PlayerData d in apdat_.playerData_) {
				if (d.Check(FLAG_CPU)) { cpuDataList.Add(d); }
				if (d.Check(FLAG_SUBWINDOWCHARA)) { data_subWindowCharaData = d; }
			}
		}

		public void NewGame() {
			state_ = 0;
			new_ = false;
			paramI_ = new int[PARAMI_MAX];
			paramI_[1] = -1;
			paramI_[6] = faceImgDataId_;
			paramI_[18] = schoolYear_;
			value1_ = 0;
			lv_ = new int[LVPARAM_MAX];
			exp_ = new int[LVPARAM_MAX];
			paramStatus_ = new int[PARAMSTATUS_MAX];
			Array.Copy(xls_lv_, lv_, Math.Min(xls_lv_.Length, LVPARAM_MAX));
			Array.Copy(xls_paramStatus_, paramStatus_, Math.Min(xls_paramStatus_.Length, PARAMSTATUS_MAX));
			learnSkill_ = new int[apdat_.skillData_.Length];
			foreach (int s in xls_learnSkill_) { learnSkill_[s] = 2; }
			trainingCategoryActNum_ = new int[TrainingData.TRAINING_CATEGORY_MAX];
			throwBallAryList_.RemoveAllElements();
			foreach (int t in xls_learnThrowBall_) { throwBallAryList_.Add(apdat_.throwBallData_[t]); }
			matchRecord_ = new int[RECORD_MAX];
			Reset_allRecord();
			todayRecord_ = new int[4];
			todayRecord_aryList_.RemoveAllElements();
			teamId_ = 0;
			matchJoin_ = false;
			matchAuraId_ = 0;
		}

		public void Serialize(OutputStream os) {
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteBoolean(os, new_);
			game_soccer.GameUtil.Serialize_ints(os, paramI_);
			game_soccer.GameUtil.Serialize_ints(os, lv_);
			game_soccer.GameUtil.Serialize_ints(os, exp_);
			game_soccer.GameUtil.Serialize_ints(os, paramStatus_);
			game_soccer.GameUtil.Serialize_ints(os, learnSkill_);
			game_soccer.GameUtil.Serialize_ints(os, trainingCategoryActNum_);
			game_soccer.GameUtil.Serialize_ints(os, allRecord_);
			StreamUtil.WriteInt(os, allRecord_recent_ == null ? -1 : allRecord_recent_.Length);
			if (allRecord_recent_ != null) {
				foreach (int[] r in allRecord_recent_) { game_soccer.GameUtil.Serialize_ints(os, r); }
			}
			StreamUtil.WriteInt(os, throwBallAryList_.Size());
			foreach (ThrowBallData t in throwBallAryList_) { StreamUtil.WriteInt(os, t.id_); }
		}

		public void Deserialize(InputStream _is) {
			state_ = StreamUtil.ReadShort(_is);
			new_ = StreamUtil.ReadBoolean(_is);
			paramI_ = game_soccer.GameUtil.Deserialize_ints(_is);
			lv_ = game_soccer.GameUtil.Deserialize_ints(_is);
			exp_ = game_soccer.GameUtil.Deserialize_ints(_is);
			paramStatus_ = game_soccer.GameUtil.Deserialize_ints(_is);
			learnSkill_ = game_soccer.GameUtil.Deserialize_ints(_is);
			trainingCategoryActNum_ = game_soccer.GameUtil.Deserialize_ints(_is);
			allRecord_ = game_soccer.GameUtil.Deserialize_ints(_is);
			int n = StreamUtil.ReadInt(_is);
			allRecord_recent_ = n < 0 ? null : new int[n][];
			for (int i = 0; i < n; i++) { allRecord_recent_[i] = game_soccer.GameUtil.Deserialize_ints(_is); }
			throwBallAryList_.RemoveAllElements();
			n = StreamUtil.ReadInt(_is);
			for (int i = 0; i < n; i++) { throwBallAryList_.Add(apdat_.throwBallData_[StreamUtil.ReadInt(_is)]); }
		}

		public void ChangeState(int nextState) {
			if (state_ == 0 && nextState == 1) {
				new_ = true;
			}
			state_ = nextState;
			stateCnt_ = 0;
		}

		//-------------------------
		// レベル、パラメータ
		//-------------------------
		public int Get_lv(int i) {
			return lv_[i];
		}

		public void Set_lv(int i, int v) {
			lv_[i] = AppData.Clamp(v, 0, LV_MAX);
			exp_[i] = 0;
		}

		public int Get_exp(int i) {
			return exp_[i];
		}

		//経験値を足し、必要経験値に届くごとにLVを上げる
		public void Add_exp(int i, int v) {
			if (lv_[i] >= LV_MAX) { return; }
			exp_[i] += v;
			while (lv_[i] < LV_MAX && exp_[i] >= Get_nextLvUpExp(lv_[i])) {
				exp_[i] -= Get_nextLvUpExp(lv_[i]);
				lv_[i]++;
			}
			if (lv_[i] >= LV_MAX) { exp_[i] = 0; }
		}

		//次のLVまでの必要経験値
		public static int Get_nextLvUpExp(int lv) {
			return LVUP_EXP_BASE + lv * LVUP_EXP_ADD;
		}

		//守備位置に対応するLVパラメータ(1:投手 2:捕手 3:内野 4:外野)
		public int Get_lvParam_indexId() {
			int d = Get_deffenceId();
			if (d == 0) { return 1; }
			if (d == 1) { return 2; }
			if (d >= 2 && d <= 5) { return 3; }
			if (d >= 6 && d <= 8) { return 4; }
			return 0;
		}

		public int Get_addExp_deffenceId() {
			return Get_lvParam_indexId();
		}

		public int Get_paramStatus(int i) {
			return paramStatus_[i];
		}

		public void Add_paramStatus(int i, int v) {
			paramStatus_[i] = AppData.Clamp(paramStatus_[i] + v, 0, PARAMSTATUS_VALUE_MAX);
		}

		//ステータス: 0 体力 1 ミート 2 パワー 3 走力 4 球速 5 コントロール 6 変化球 7 かしこさ
		//LVが上がったらステータスをLVの下限(全体LV*10)まで上げる
		public void Update_paramStatus() {
			for (int i = 0; i < paramStatus_.Length; i++) {
				paramStatus_[i] = AppData.Clamp(Math.Max(paramStatus_[i], lv_[0] * 10), 0, PARAMSTATUS_VALUE_MAX);
			}
		}

		//上昇値: ステータスが高いほど上がりにくい(100%-30%、最低1)
		public int Convert_paramUpValue(int paramId, int v) {
			int rate = game_soccer.GameUtil.RateConvert(paramStatus_[paramId], 0, PARAMSTATUS_VALUE_MAX, 100, 30, true);
			return Math.Max(1, v * rate / 100);
		}

		//評価値 0-1000: ステータス + 全体LV*2
		public int Get_evaParamStatus(int i) {
			return AppData.Clamp(paramStatus_[i] + lv_[0] * 2, 0, 1000);
		}

		//打者の評価(ミート、パワー、走力)
		public int Get_evaParamStatus_batter() {
			return (Get_evaParamStatus(1) + Get_evaParamStatus(2) + Get_evaParamStatus(3)) / 3;
		}

		public int GetEva_speed() {
			return Get_evaParamStatus(3);
		}

		//肩: パワーと球速
		public int GetEva_throwSpeed() {
			return (Get_evaParamStatus(2) + Get_evaParamStatus(4)) / 2;
		}

		//守備: 守備位置のLV(得意+100、苦手-100)
		public int GetEva_deffence() {
			int i = Get_lvParam_indexId();
			int v = bririlin.unity.graph.Graph.Easing(0, 1000, LV_MAX, lv_[i], 60);
			if (deffence_specialInfo_[i] == 0) { v += 100; }
			else if (deffence_specialInfo_[i] == 2) { v -= 100; }
			return AppData.Clamp(v, 0, 1000);
		}

		//評価値 → ランク 0(G)-7(S)
		public static int Get_rank_param(int v) {
			return AppData.Clamp(v / 125, 0, 7);
		}

		//-------------------------
		// 守備位置、打順 (スタメンでなければ本来の守備位置、打順は -1)
		//-------------------------
		public int Get_deffenceId() {
			for (int i = 0; i < udat_.startMemberData_deffence_.Length; i++) {
				if (udat_.startMemberData_deffence_[i] == this) { return i; }
			}
			return positionId_;
		}

		public int Get_deffence_specialInfo(int i) {
			return deffence_specialInfo_[i];
		}

		public int Get_order() {
			for (int i = 0; i < udat_.startMemberData_order_.Length; i++) {
				if (udat_.startMemberData_order_[i] == this) { return i; }
			}
			return -1;
		}

		//-------------------------
		// 記録
		//-------------------------
		public int Get_allRecord(int i) {
			return allRecord_[i];
		}

		public void Set_allRecord(int i, int v) {
			allRecord_[i] = v;
		}

		public void Reset_allRecord() {
			allRecord_ = new int[RECORD_MAX];
			allRecord_recent_ = null;
		}

		//安打/打数
		public float Get_batter_battingRate() {
			return allRecord_[7] <= 0 ? 0f : (float)allRecord_[8] / allRecord_[7];
		}

		public void AddMatchRecord(int i, int v) {
			matchRecord_[i] += v;
		}

		public void SetMatchRecord(int i, int v) {
			matchRecord_[i] = v;
		}

		//打席結果 (GameManager.BATTERRESULT_NAME: 0-7 安打, 3-7 本塁打)
		public void AddTodayRecord(int result, int dageki) {
			todayRecord_[0]++;
			if (result >= 0 && result <= 7) { todayRecord_[1]++; }
			todayRecord_[2] += dageki;
			if (result >= 3 && result <= 7) { todayRecord_[3]++; }
			todayRecord_aryList_.Add(new int[]{ result, dageki });
		}

		//-------------------------
		// 試合
		//-------------------------
		//体力 0-1000 (試合開始で満タン)
		public int matchPhysical_ = 1000;
		//減り方 [1 投球 2 被安打 3 犠飛 4 失点]
		public static int[] DECREASE_PHYSICAL = new int[]{0, 4, 12, 6, 10};

		//投手の消耗: 強い打者ほど、体力ステータスが低いほど減る
		public void Decrease_physical(int kind, int batterEva, TeamData teamData) {
			int v = DECREASE_PHYSICAL[kind] * game_soccer.GameUtil.RateConvert(batterEva, 0, 1000, 80, 130, true)
				* game_soccer.GameUtil.RateConvert(Get_evaParamStatus(0), 0, 1000, 150, 50, true) / 10000;
			matchPhysical_ = AppData.ClampMin(matchPhysical_ - Math.Max(1, v), 0);
		}

		//残り体力 0-100
		public int Get_physicalRate(bool isMatch) {
			return matchPhysical_ / 10;
		}

		public void Set_matchPhysical() {
			matchPhysical_ = 1000;
		}

		public void Clear_matchJoin() {
			matchJoin_ = false;
		}

		public void Regist_matchJoin() {
			matchJoin_ = true;
		}

		//CPU選手の能力をチームの戦力値から決める(LV 戦力/30、ステータス 戦力/3 の90-110%)
		public void Load_paramStatus_warPotential(TeamData teamData) {
			int w = teamData.Get_warPotential();
			for (int i = 0; i < lv_.Length; i++) {
				lv_[i] = AppData.Clamp(w / 30 + game_soccer.GameUtil.Random(5) - 2, 1, LV_MAX);
			}
			for (int i = 0; i < paramStatus_.Length; i++) {
				paramStatus_[i] = AppData.Clamp(w / 3 * (90 + game_soccer.GameUtil.Random(21)) / 100, 0, PARAMSTATUS_VALUE_MAX);
			}
		}

		public void Add_throwBallData(ThrowBallData t) {
			throwBallAryList_.Add(t);
		}

		public void SetTeamId(int teamId) {
			teamId_ = teamId;
		}

		//打球への反応までのフレーム(守備がうまいほど早い)
		public int GetDeffenceStartWait(int pos) {
			return game_soccer.GameUtil.RateConvert(GetEva_deffence(), 0, 1000, 60, 24, true) + game_soccer.GameUtil.Random(8);
		}

		//送りバントの打席: 2アウト未満で1塁か2塁に走者、打力の低い打者や下位打線ほど
		public bool IsBuntAtBat(int order) {
			GameManager gm = GameManager.GetInstance();
			if (gm.GetCount(2) >= 2) { return false; }
			bool isRunner = false;
			foreach (Player p in gm.GetOffenceTeam().offencePlayerList_) {
				if (p.runP_[0] == 1 && (p.runP_[4] == 1 || p.runP_[4] == 2)) { isRunner = true; }
			}
			if (!isRunner) { return false; }
			int rate = game_soccer.GameUtil.RateConvert(Get_evaParamStatus_batter(), 100, 600, 50, 0, true) + (order >= 6 ? 20 : 0);
			return game_soccer.GameUtil.Random(100) < rate;
		}

		//盗塁するか(1塁、2塁から。走力が高いほど。GameManager の盗塁なしフラグ(paramI_[12] の 2)の間はしない)
		public bool Is_actStealBase(int baseId) {
			if (BitUtil.Check(GameManager.GetInstance().paramI_[12], 2)) { return false; }
			int rate = game_soccer.GameUtil.RateConvert(Get_evaParamStatus(3), 0, 1000, 4, 25, true);
			if (baseId == 2) { rate /= 2; }
			return game_soccer.GameUtil.Random(100) < rate;
		}

		//盗塁のスタートまでのフレーム(かしこいほど早い)
		public int Get_stealBase_startWait(int baseId) {
			return game_soccer.GameUtil.RateConvert(Get_evaParamStatus(7), 0, 1000, 10, 2, true) + game_soccer.GameUtil.Random(4);
		}

		//打席に入る時の実況: 今日の成績から 0 通常(add 安打), 4 好調(abs 安打), 6-8 不調(凡退数)
		public void Update_digestParam() {
			int slump = 0;
			int abs = 0;
			int add = todayRecord_[1];
			if (todayRecord_[1] >= 2) {
				slump = 4;
				abs = todayRecord_[1];
				add = 1;
			} else if (todayRecord_[1] == 0 && todayRecord_[0] >= 2) {
				slump = AppData.ClampMax(4 + todayRecord_[0], 8);
			}
			foreach (Player p in GameManager.GetInstance().teams_[teamId_].playerList_) {
				if (p.GetPlayerData() == this) {
					DigestMsgManager.GetInstance().AddMsg_batter(slump, abs, add, todayRecord_[0], p);
				}
			}
		}

		public int Get_matchAuraId() {
			return matchAuraId_;
		}

		public static void End_matchAuraAll() {
			foreach (PlayerData d in apdat_.playerData_) { d.matchAuraId_ = 0; }
		}

		public bool Is_captainData() {
			return SkillData.data_captain != null && Is_learnSkill(SkillData.data_captain.id_);
		}

		//習得スキルに効果タイプ effType があるか
		public bool Is_equipSkill(int effType) {
			for (int i = 0; i < learnSkill_.Length; i++) {
				if (learnSkill_[i] != 0 && apdat_.skillData_[i].effType_ == effType) { return true; }
			}
			return false;
		}

		//-------------------------
		// スキル、変化球
		//-------------------------
		public void Learn_skill(int skillId) {
			if (learnSkill_[skillId] == 0) { learnSkill_[skillId] = 1; }
		}

		public void Proc_removeLearnSkillNew() {
			for (int i = 0; i < learnSkill_.Length; i++) {
				if (learnSkill_[i] == 1) { learnSkill_[i] = 2; }
			}
		}

		public bool Is_learnSkill(int skillId) {
			return learnSkill_[skillId] != 0;
		}

		public bool Is_learnThrowballData(ThrowBallData t) {
			foreach (ThrowBallData d in throwBallAryList_) {
				if (d.id_ == t.id_) { return true; }
			}
			return false;
		}

		//-------------------------
		// 見た目 (体は paramI_[26] 0:制服 resBaseballHumanBody_、それ以外はチームのユニフォーム)
		//-------------------------
		private TeamData Get_teamData() {
			return Is_cpuData() ? GameManager.GetInstance().teams_[teamId_].GetTeamData() : udat_.Get_myTeamData();
		}

		public int GetBodyImg() {
			return paramI_[26] == 0 ? Get_student_bodyImg(GetGender(), GetFaceImgData()) : Get_teamData().xls_bodyImg_;
		}

		public int Get_playerSchoolBodyImg() {
			return udat_.Get_myTeamData().xls_bodyImg_;
		}

		public int GetHatImg() {
			return Get_teamData().xls_hatImg_;
		}

		public int GetGloveImg() {
			return Get_teamData().xls_gloveImg_;
		}

		public int GetBatImg() {
			return Get_teamData().xls_batImg_;
		}

		public FaceImgData GetFaceImgData() {
			return apdat_.faceImgData_[paramI_[6]];
		}

		public void Proc_changeBodyImg(int type) {
			paramI_[26] = type;
		}

		//制服の体画像 (性別ごと)
		public static int Get_student_bodyImg(int gender, FaceImgData faceImgData) {
			return gender;
		}

		public string GetFullName() {
			return name1_ + name2_;
		}

		public string GetName1() {
			return name1_;
		}

		public int GetGender() {
			return GetFaceImgData().gender_;
		}

		public PlayerPersonalityData Get_playerPersonalityData() {
			return apdat_.playerPersonalityData_[playerPersonalityDataId_];
		}

		//-------------------------
		// 種別、学校
		//-------------------------
		public bool IsPasserData() {
			return Check(FLAG_PASSER);
		}

		public bool IsManagerData() {
			return Check(FLAG_MANAGER);
		}

		public bool Is_cpuData() {
			return Check(FLAG_CPU);
		}

		public bool Is_haveHomework() {
			return paramI_[48] > 0;
		}

		public bool IsBelongDormitory() {
			return paramI_[1] != -1;
		}

		public Tenant Get_belongDormitry() {
			if (!IsBelongDormitory()) { return null; }
			foreach (Tenant t in apdat_.schoolManager_.tenantList_) {
				if (IsMyBelongDormitory(t)) { return t; }
			}
			return null;
		}

		public bool IsMyBelongDormitory(Tenant tenant) {
			return tenant.param_.ints[0] == paramI_[1];
		}

		public void Add_schoolYear() {
			paramI_[18]++;
		}

		//-------------------------
		// 描画
		//-------------------------
		public const int SWEAT_PHYSICALRATE = 30;	//この残り体力(%)より下で汗をかく
		public const int IMG_SWEAT = 435;			//汗 resBaseball_.img / seb (frame 0-1)
		public const int SEB_SWEAT = 225;

		//疲れの汗: 頭の横(向き dir の後ろ側)で2コマ. insert なら描画リスト(depth)へ
		public void Draw_staminaSweat(Graphics g, int x, int y, bool insert, int frame, int dir, int alpha, int depth, int tint) {
			if (Get_physicalRate(udat_.IsMatchForm()) >= SWEAT_PHYSICALRATE) { return; }
			int sx = x + (dir == 1 || dir == 4 || dir == 6 ? 8 : -8);
			int sy = y - 40;
			if (insert) {
				apdat_.InsertGameObject(0, 0, depth, IMG_SWEAT, SEB_SWEAT, frame % 16 / 8, sx, sy, false, alpha, tint);
			} else {
				apdat_.DrawSeb(g, sx, sy, apdat_.resBaseball_.seb[SEB_SWEAT], apdat_.resBaseball_.img[IMG_SWEAT], frame % 16 / 8);
			}
		}

		//LVパラメータの名前(0:全体 1:投手 2:捕手 3:内野 4:外野): resBaseballCom_.seb[14] の frame lvParamId (13 は "Lv")
		public static void Draw_lvParamStr(Graphics g, int x, int y, int lvParamId) {
			apdat_.DrawSeb(g, x, y, apdat_.resBaseballCom_.seb[14], apdat_.resBaseballCom_.img[15], lvParamId);
		}

		//ステータスのアイコン(0-7, 7:かしこさ): SubForm.Draw_icon の種類 ICONTYPE_PARAMSTATUS
		public const int ICONTYPE_PARAMSTATUS = 8;
		public static void Draw_paramStatusIcon(Graphics g, int x, int y, int paramStatusId) {
			form.SubForm.Draw_icon(g, x, y, ICONTYPE_PARAMSTATUS, paramStatusId);
		}
	}
}
