namespace game
{
	using System;
	using data;
	using main;
	using game_baseball;
	using java.io;
	using java.util;
	using bririlin.unity.form;
	using bririlin.unity.m3d4.util3d;
	using bririlin.unity.ui;

	// UserData core: singleton, fields, save, menus, research points, team params, lineup, tables.
	public partial class UserData
	{
		// paramI_ slots (free slots; literal slots: 4-6, 22-27, 29-32, 35-37, 40-43, 55-58, 66)
		public const int PARAMI_FORMATION_INDEX = 7;
		public const int PARAMI_PRACTICE_RANK_BATTING = 8;		//also a colour component
		public const int PARAMI_PRACTICE_RANK_PITCHER = 9;
		public const int PARAMI_PRACTICE_RANK_DEFFENCE = 10;
		public const int PARAMI_NOTENOUGH_COST_MONEY = 11;		//+costType 0..4
		public const int PARAMI_FORMATION_W_DEFFENCE_A = 44;	//+formation 0..2
		public const int PARAMI_FORMATION_W_GROW_A = 60;		//+formation 0..2; also a pixel offset
		public const int PARAMI_FORMATION_W_BATTING_A = 98;		//+formation 0..2
		public const int PARAMI_FORMATION_W_BATTING_C = 100;	//also read as a percentage
		// PlayerData.paramI_ slot: times joined the club
		public const int PARAMI_SELECTTENANTPOPULAR_RP03 = 45;

		public const int CLUBINCOME_SETINITVALUE = 1000;		//also the 0..1000 rating scale
		public const int DEPTH_BASEBALL_01_GROUND2 = 100;		//also a percent divisor
		public const int DEPTH_BASEBALL_02_LINE = 100;

		public static string[] RESEARCHP_NAME_SHORT = { "勉強", "スポーツ", "遊び", "自然" };
		public static string[] RESEARCHP_NAME_POINT = { "勉強ポイント", "スポーツポイント", "遊びポイント", "自然ポイント" };
		public static string[] POPUP_MEM = MakePopupMem();
		public static string[] PRACTICE_AMOUNTLV_NAME = { "少なめ", "普通", "多め" };
		public static int[] PRACTICE_AMOUNTLV_PRACTICETIME = { 60, 90, 120 };	//minutes
		public static int[] PRACTICE_AMOUNTLV_PRACTICEGROUND_MULTI_SELECTRATE_APPEAR = { 30, 50, 70 };	//%
		public static string[] TOURNAMENTJOININFO_RESULT_STR = { "未参加", "準優勝", "ベスト4", "ベスト8", "敗退", "優勝" };
		public static int[] MONTHREPORT_ANIME_TIME = { 0, 0, 60, 60, 60, 0 };	//end frame per panel state
		// [policy][status 0-7] weights
		public static int[][] PRACTICE_POLICY_STATUSRATE = {
			new int[]{ 10, 25, 25, 10, 10, 10, 10, 0 },
			new int[]{ 10, 5, 5, 10, 25, 25, 20, 0 },
			new int[]{ 10, 10, 10, 30, 10, 10, 10, 10 },
			new int[]{ 15, 15, 15, 15, 10, 10, 10, 10 },
		};
		// [school year - 1][grow level]
		public static int[][] RECOMMANDEDIT_GROW_DATA = {
			new int[]{ 0, 500, 1000 },
			new int[]{ 0, 250, 500 },
			new int[]{ 0, 0, 0 },
		};
		// [formation][defence, eva, special]
		public static float[][] RECOMMANDEDIT_W_FORMATION = {
			new float[]{ 2f, 2f, 1f },
			new float[]{ 2f, 2f, 2f },
			new float[]{ 1f, 1f, 2f },
		};
		// [batting slot][eva1, eva2, eva3, pick order for formation 0, 1, 2]
		public static float[][] RECOMMANDEDIT_ORDER_RATE = {
			new float[]{ 1f, 0f, 2f, 4f, 4f, 4f },
			new float[]{ 2f, 0f, 1f, 5f, 5f, 5f },
			new float[]{ 2f, 1f, 0f, 2f, 2f, 2f },
			new float[]{ 0f, 3f, 0f, 1f, 1f, 1f },
			new float[]{ 1f, 2f, 0f, 3f, 3f, 3f },
			new float[]{ 1f, 1f, 0f, 6f, 6f, 6f },
			new float[]{ 1f, 1f, 1f, 7f, 7f, 7f },
			new float[]{ 1f, 1f, 1f, 8f, 8f, 8f },
			new float[]{ 1f, 1f, 1f, 9f, 9f, 9f },
		};
		// [batting, defence, grow][weight level]
		public static float[][] RECOMMANDEDIT_W_FORMATION_NEWVER = {
			new float[]{ 1f, 2f, 3f },
			new float[]{ 1f, 2f, 3f },
			new float[]{ 0f, 1f, 2f },
		};

		// work
		public static Vector<TournamentData> temp_tournamentList = new Vector<TournamentData>();
		public static Vector3D nearAddressPos = new Vector3D();
		public static int[] extendArea_cpos = new int[2];

		static UserData instance;

		public AppData apdat_;
		public SchoolManager schoolManager_;

		public int[] paramI_ = new int[101];		//up to PARAMI_FORMATION_W_BATTING_C
		public string[] paramS_ = new string[1];
		public int[] teamParam_ = new int[7];		//[6] fans, [1] cheer, [2] fame
		public int menuOpenFlag_;
		public int menuNewFlag_;
		public int[] researchPoint_ = new int[4];
		public int[] researchSchoolPoint_ = new int[4];
		public int[] researchSchoolPoint_add = new int[4];
		public int[][] semesterReportP_ = JTool.MakeArray<int[][]>(new int[]{ 6, 12 });
		public int[] monthReport_ = new int[11];
		public int[][][] records_ = JTool.MakeArray<int[][][]>(new int[]{ 12, 3, 5 });	//[month][1 out, 2 in][recordId]
		public int[][] timeDay_ = JTool.MakeArray<int[][]>(new int[]{ 1, 6 });

		public Vector<PlayerData> playerDataList_ = new Vector<PlayerData>();
		public Vector<PlayerData> benchList_ = new Vector<PlayerData>();
		public Vector<PlayerData> save_benchList_ = new Vector<PlayerData>();
		public PlayerData[] startMemberData_order_ = new PlayerData[9];
		public PlayerData[] startMemberData_deffence_ = new PlayerData[9];
		public PlayerData[] save_startMemberData_order_ = new PlayerData[9];
		public PlayerData[] save_startMemberData_deffence_ = new PlayerData[9];

		public Vector<PlayerData> recommandEditList1 = new Vector<PlayerData>();
		public Vector<PlayerData> recommandEditList2 = new Vector<PlayerData>();
		public Vector<PlayerData> recommandEditList3_setDeffence = new Vector<PlayerData>();
		public PlayerData[] recommandEditList4_orderAry = new PlayerData[9];
		public Vector<PlayerData>[] recommandEditList5_orderList = new Vector<PlayerData>[9];
		public Vector<PlayerData> joinClubList1 = new Vector<PlayerData>();
		public Vector<PlayerData> joinClubList2 = new Vector<PlayerData>();
		public Vector<PlayerData> joinClubList3 = new Vector<PlayerData>();

		public Vector<ClubActivityData> actClubActiivtyDataList_ = new Vector<ClubActivityData>();
		public Vector<string> recordMonthPlayDataList_ = new Vector<string>();
		public Vector<int[]> tournamentEntryList_ = new Vector<int[]>();		//{tournamentId, year, month, hour, cost}
		public int[] tournamentJoinInfo_;
		public Vector<int[]>[] tournamentScheduleAry_ = new Vector<int[]>[12];

		public static UserData GetInstance()
		{
			if (instance == null)
				new UserData();
			return instance;
		}

		public UserData()
		{
			instance = this;
			for (int i = 0; i < tournamentScheduleAry_.Length; i++)
				tournamentScheduleAry_[i] = new Vector<int[]>();
			Init_tournamentJoinInfo();
			apdat_ = AppData.GetInstance();
			schoolManager_ = SchoolManager.GetInstance();
		}

		static string[] MakePopupMem()
		{
			string[] mem = new string[43];
			for (int i = 0; i < mem.Length; i++)
				mem[i] = string.Empty;
			mem[2] = "<0>にエントリーしました";
			mem[8] = "<0>";
			mem[22] = "梅雨の季節です";
			mem[26] = "新しい学年になりました";
			mem[35] = "夏休みです";
			mem[42] = "<0>にエントリーしました";
			return mem;
		}

		// lifecycle, save
		// after AppData.NewData: tables reset, map and pre-built facilities made
		public void NewGame()
		{
			Array.Clear(paramI_);
			paramS_[0] = string.Empty;
			Array.Clear(teamParam_);
			menuOpenFlag_ = 0;
			menuNewFlag_ = 0;
			Array.Clear(researchPoint_);
			Array.Clear(researchSchoolPoint_);
			Array.Clear(researchSchoolPoint_add);
			foreach (int[] a in semesterReportP_)
				Array.Clear(a);
			Array.Clear(monthReport_);
			foreach (int[][] m in records_)
				foreach (int[] a in m)
					Array.Clear(a);
			foreach (int[] a in timeDay_)
				Array.Clear(a);
			playerDataList_.RemoveAllElements();
			benchList_.RemoveAllElements();
			save_benchList_.RemoveAllElements();
			Array.Clear(startMemberData_order_);
			Array.Clear(startMemberData_deffence_);
			Array.Clear(save_startMemberData_order_);
			Array.Clear(save_startMemberData_deffence_);
			recommandEditList1.RemoveAllElements();
			recommandEditList2.RemoveAllElements();
			recommandEditList3_setDeffence.RemoveAllElements();
			Array.Clear(recommandEditList4_orderAry);
			Array.Clear(recommandEditList5_orderList);
			joinClubList1.RemoveAllElements();
			joinClubList2.RemoveAllElements();
			joinClubList3.RemoveAllElements();
			actClubActiivtyDataList_.RemoveAllElements();
			recordMonthPlayDataList_.RemoveAllElements();
			tournamentEntryList_.RemoveAllElements();
			foreach (Vector<int[]> v in tournamentScheduleAry_)
				v.RemoveAllElements();
			Init_tournamentJoinInfo();

			// training combo players: none
			for (int i = 4; i <= 6; i++)
				paramI_[i] = -1;
			paramI_[27] = Get_myTeamData().Get_belongArea();
			Set_practice_amountLv(1);		//普通
			Set_practice_pollicyId(cfg.page_playerList_01.POLICY_01_NORMAL);
			Set_managerDataId(0);
			Save_schoolCameraPos();

			// initial members, placed as their data row says
			foreach (PlayerData playerData in apdat_.playerData_)
			{
				if (!playerData.Check(PlayerData.FLAG_INIT))
					continue;
				Proc_joinClub(true, playerData);
				playerData.new_ = false;
			}

			Set_clubIncome_initValue();
			Update_clubIncome();	//Get_clubIncome() = CLUBINCOME_SETINITVALUE
		}

		public void Serialize(OutputStream os) { throw new NotImplementedException(); }
		public void Deserialize(InputStream _is) { throw new NotImplementedException(); }
		public void Deserialize_final() { throw new NotImplementedException(); }
		public void Serialize_monthPlayData(OutputStream os) { throw new NotImplementedException(); }
		public void Deserialize_monthPlayData(InputStream _is) { throw new NotImplementedException(); }
		public void Replenish_stamem_lessThan9() { throw new NotImplementedException(); }
		public void Proc_returnDormitoryRegist() { throw new NotImplementedException(); }
		public void Proc_returnSummerG3TournamentEntry() { throw new NotImplementedException(); }
		public void Set_continueGameData() { throw new NotImplementedException(); }
		public bool Is_review_getPrezent() { throw new NotImplementedException(); }

		// menus: open bit and NEW bit per menu id
		public void Open_menu(int menuId, bool isNew, bool announce)
		{
			menuOpenFlag_ |= 1 << menuId;
			if (isNew)
				menuNewFlag_ |= 1 << menuId;
		}

		public void Off_menuOpenFlag(int menuId, bool isNew)
		{
			if (isNew)
				menuNewFlag_ &= ~(1 << menuId);
			else
				menuOpenFlag_ &= ~(1 << menuId);
		}

		public bool Is_menuOpenFlag(int menuId)
		{
			return Is_menuOpenFlag(menuId, false);
		}

		public bool Is_menuOpenFlag(int menuId, bool isNew)
		{
			return ((isNew ? menuNewFlag_ : menuOpenFlag_) & (1 << menuId)) != 0;
		}

		// research points
		public void AddResearchPoint(int type, int v)
		{
			researchPoint_[type] += v;
		}

		public bool ChPayResearchPoint(int type, int v)
		{
			return researchPoint_[type] >= v;
		}

		public void SubResearchPoint(int type, int v)
		{
			researchPoint_[type] -= v;
		}

		public int Get_researchSchoolPoint_value(int type)
		{
			return researchSchoolPoint_[type];
		}

		// highest level whose need is reached
		public int Get_researchSchoolPoint_lv(int type)
		{
			int lv = 0;
			while (lv < 9999 && SchoolPointLvUpData.Get_needLvUpNum(lv + 1) <= researchSchoolPoint_[type])
				lv++;
			return lv;
		}

		public void Add_researchSchoolPoint(int type, int addType, int v)
		{
			researchSchoolPoint_[type] += v;
		}

		public int Get_topResearchPointId()
		{
			int id = 0;
			for (int i = 1; i < researchSchoolPoint_.Length; i++)
			{
				if (researchSchoolPoint_[i] > researchSchoolPoint_[id])
					id = i;
			}
			return id;
		}

		public void Update_researchSchoolPoint_tenantFix(int mode, Tenant tenant) { throw new NotImplementedException(); }
		public void Update_researchSchoolPoint_effect() { throw new NotImplementedException(); }

		// team parameters (area: fame per area, not written yet)
		public int Get_teamParam(int kind, params int[] area)
		{
			if (area.Length > 0)
				throw new NotImplementedException();
			return teamParam_[kind];
		}

		public void Add_teamParam(int kind, int v, params int[] area)
		{
			if (area.Length > 0)
				throw new NotImplementedException();
			teamParam_[kind] += v;
		}

		public void Draw_teamParam(Graphics g, int x, int y, int a, int b, int kind, int c, params int[] colorAndFontSize) { throw new NotImplementedException(); }
		public int Get_sumAssist() { throw new NotImplementedException(); }

		// match and lineup
		public TeamData Get_myTeamData()
		{
			foreach (TeamData teamData in apdat_.teamData_)
			{
				if (teamData.Is_myTeamData())
					return teamData;
			}
			return null;
		}

		public TournamentData Get_matchTournamentData()
		{
			return apdat_.tournamentData_[tournamentJoinInfo_[1]];
		}

		public TeamData[] Get_matchTeamDatas()
		{
			return new TeamData[]{ Get_myTeamData(), Get_matchTournamentData().Get_matchTeamData() };
		}

		public void Entry_tournament(TournamentData tournamentData, int year, int month, int hour, int cost)
		{
			tournamentEntryList_.Add(new int[]{ tournamentData.id_, year, month, hour, cost });
		}

		public bool IsMatchForm()
		{
			return FormManager.GetInstance().GetCurrentForm() is form.BaseballMatchForm;
		}

		public bool Is_inWindow(Player player) { throw new NotImplementedException(); }
		public bool Is_inWindow(Tenant tenant) { throw new NotImplementedException(); }

		public PlayerData Get_pitcherData()
		{
			return startMemberData_deffence_[0];
		}

		//スタメンに起用(守備位置, 打順). -1,-1 で外す. 押し出された選手はベンチへ
		public void Set_startMember(PlayerData playerData, int position, int order)
		{
			Remove_startMember(playerData);
			benchList_.Remove(playerData);
			if (position < 0 || order < 0) {
				return;
			}
			PlayerData[] outs = { startMemberData_deffence_[position], startMemberData_order_[order] };
			foreach (PlayerData pd in outs) {
				if (pd != null) {
					Remove_startMember(pd);
					if (benchList_.IndexOf(pd) < 0) {
						benchList_.Add(pd);
					}
				}
			}
			startMemberData_deffence_[position] = playerData;
			startMemberData_order_[order] = playerData;
		}

		private void Remove_startMember(PlayerData playerData)
		{
			for (int i = 0; i < 9; i++) {
				if (startMemberData_deffence_[i] == playerData) { startMemberData_deffence_[i] = null; }
				if (startMemberData_order_[i] == playerData) { startMemberData_order_[i] = null; }
			}
		}
		public void Replenish_matchStartMember() { throw new NotImplementedException(); }
		public void Proc_formation_save() { throw new NotImplementedException(); }

		// school
		public void Update_school() { throw new NotImplementedException(); }
		public bool Is_summerVacation() { throw new NotImplementedException(); }
		public int Get_coach_bodyImg() { throw new NotImplementedException(); }
		public int Get_coach_faceImgDataId() { throw new NotImplementedException(); }

		// drawing helpers
		public static void Draw_meter(Graphics g, int x, int y, int type, params int[] values) { throw new NotImplementedException(); }
		public static void Draw_selectButton_scale(Graphics g, int x, int y, int w, string label, bool b, float scale) { throw new NotImplementedException(); }
	}
}
