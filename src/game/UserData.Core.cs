namespace game
{
	using System;
	using data;
	using main;
	using game_baseball;
	using game_soccer;
	using java.io;
	using java.util;
	using bririlin.unity.form;
	using bririlin.unity.m3d4.util3d;
	using bririlin.unity.ui;
	using bririlin.unity.util;

	// UserData core: singleton, fields, save, menus, research points, team params, lineup, tables.
	public partial class UserData
	{
		// paramI_ slots (free slots; literal slots: 4-6, 22-27, 29-32, 35-37, 40-43, 55-58, 66)
		public const int PARAMI_FORMATION_INDEX = 7;
		public const int PARAMI_PRACTICE_RANK_BATTING = 8;
		public const int PARAMI_PRACTICE_RANK_PITCHER = 9;
		public const int PARAMI_PRACTICE_RANK_DEFFENCE = 10;
		public const int PARAMI_NOTENOUGH_COST_MONEY = 11;		//+costType 0..4
		public const int PARAMI_FORMATION_W_DEFFENCE_A = 44;	//+formation 0..2
		public const int PARAMI_FORMATION_W_GROW_A = 60;		//+formation 0..2
		public const int PARAMI_FORMATION_W_BATTING_A = 98;		//+formation 0..2
		public const int PARAMI_FORMATION_W_BATTING_C = 100;

		public const int CLUBINCOME_SETINITVALUE = 1000;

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

		// save: values, then table rows as ids (-1 = null), turned back into rows by Deserialize_final.
		// not saved: recommandEdit*/joinClubList* (rebuilt on each use), researchSchoolPoint_add (build preview)
		public void Serialize(OutputStream os)
		{
			GameUtil.Serialize_ints(os, paramI_);
			StreamUtil.WriteString(os, paramS_[0]);
			GameUtil.Serialize_ints(os, teamParam_);
			StreamUtil.WriteInt(os, menuOpenFlag_);
			StreamUtil.WriteInt(os, menuNewFlag_);
			GameUtil.Serialize_ints(os, researchPoint_);
			GameUtil.Serialize_ints(os, researchSchoolPoint_);
			foreach (int[] a in semesterReportP_)
				GameUtil.Serialize_ints(os, a);
			GameUtil.Serialize_ints(os, monthReport_);
			foreach (int[][] m in records_)
				foreach (int[] a in m)
					GameUtil.Serialize_ints(os, a);
			foreach (int[] a in timeDay_)
				GameUtil.Serialize_ints(os, a);
			GameUtil.Serialize_ints(os, tournamentJoinInfo_);
			GameUtil.Serialize_rows(os, tournamentEntryList_);
			foreach (Vector<int[]> v in tournamentScheduleAry_)
				GameUtil.Serialize_rows(os, v);
			WriteIds(os, playerDataList_);
			WriteIds(os, benchList_);
			WriteIds(os, save_benchList_);
			WriteIds(os, startMemberData_order_);
			WriteIds(os, startMemberData_deffence_);
			WriteIds(os, save_startMemberData_order_);
			WriteIds(os, save_startMemberData_deffence_);
			WriteIds(os, actClubActiivtyDataList_);
		}

		int[][] deserializeFinal_ids_;

		public void Deserialize(InputStream _is)
		{
			ReadInts(_is, paramI_);
			paramS_[0] = StreamUtil.ReadString(_is);
			ReadInts(_is, teamParam_);
			menuOpenFlag_ = StreamUtil.ReadInt(_is);
			menuNewFlag_ = StreamUtil.ReadInt(_is);
			ReadInts(_is, researchPoint_);
			ReadInts(_is, researchSchoolPoint_);
			foreach (int[] a in semesterReportP_)
				ReadInts(_is, a);
			ReadInts(_is, monthReport_);
			foreach (int[][] m in records_)
				foreach (int[] a in m)
					ReadInts(_is, a);
			foreach (int[] a in timeDay_)
				ReadInts(_is, a);
			ReadInts(_is, tournamentJoinInfo_);
			GameUtil.Deserialize_rows(_is, tournamentEntryList_);
			foreach (Vector<int[]> v in tournamentScheduleAry_)
				GameUtil.Deserialize_rows(_is, v);
			deserializeFinal_ids_ = new int[8][];
			for (int i = 0; i < deserializeFinal_ids_.Length; i++)
				deserializeFinal_ids_[i] = GameUtil.Deserialize_ints(_is);
		}

		public void Deserialize_final()
		{
			int[][] ids = deserializeFinal_ids_;
			Vector<PlayerData>[] lists = { playerDataList_, benchList_, save_benchList_ };
			for (int i = 0; i < lists.Length; i++)
			{
				lists[i].RemoveAllElements();
				foreach (int id in ids[i])
					lists[i].Add(Get_playerData(id));
			}
			PlayerData[][] arys = { startMemberData_order_, startMemberData_deffence_, save_startMemberData_order_, save_startMemberData_deffence_ };
			for (int i = 0; i < arys.Length; i++)
			{
				for (int j = 0; j < arys[i].Length; j++)
					arys[i][j] = Get_playerData(ids[3 + i][j]);
			}
			actClubActiivtyDataList_.RemoveAllElements();
			foreach (int id in ids[7])
				actClubActiivtyDataList_.Add(apdat_.clubActivityData_[id]);
			deserializeFinal_ids_ = null;
		}

		PlayerData Get_playerData(int id)
		{
			return id == -1 ? null : apdat_.playerData_[id];
		}

		static void ReadInts(InputStream _is, int[] a)
		{
			int[] r = GameUtil.Deserialize_ints(_is);
			Array.Copy(r, a, r.Length);
		}

		static void WriteIds(OutputStream os, System.Collections.Generic.IEnumerable<BaseData> list)
		{
			System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
			foreach (BaseData d in list)
				ids.Add(d == null ? -1 : d.id_);
			GameUtil.Serialize_ints(os, ids.ToArray());
		}

		// month play log lines (bins[23])
		public void Serialize_monthPlayData(OutputStream os)
		{
			StreamUtil.WriteInt(os, recordMonthPlayDataList_.Size());
			foreach (string s in recordMonthPlayDataList_)
				StreamUtil.WriteString(os, s);
		}

		public void Deserialize_monthPlayData(InputStream _is)
		{
			recordMonthPlayDataList_.RemoveAllElements();
			int n = StreamUtil.ReadInt(_is);
			for (int i = 0; i < n; i++)
				recordMonthPlayDataList_.Add(StreamUtil.ReadString(_is));
		}

		// after load: a lineup with fewer than 9 is filled from the bench
		public void Replenish_stamem_lessThan9()
		{
			if (Array.IndexOf(startMemberData_deffence_, null) >= 0)
				Replenish_matchStartMember();
		}

		// after load: each member's dormitory (paramI_[1] = tenant uid) gets the member back in a free room; none -> -1
		public void Proc_returnDormitoryRegist()
		{
			foreach (PlayerData playerData in apdat_.playerData_)
			{
				if (!playerData.IsBelongDormitory())
					continue;
				Tenant tenant = schoolManager_.GetTenant_fromUId(playerData.paramI_[1]);
				playerData.paramI_[1] = -1;
				if (tenant != null)
					tenant.Regist_dormitoryPlayerData(playerData);
			}
		}

		// after load: entries, results and schedule are saved; this re-checks the one case the July notice
		// (SchoolManager, month before) leaves: summer g2 won, g3 not played, no entry, and its month has come
		public void Proc_returnSummerG3TournamentEntry()
		{
			TournamentData g3 = TournamentData.data_summer_tournamet_g3;
			if (tournamentJoinInfo_[0] != 0 || tournamentJoinInfo_[3] != 5 || tournamentJoinInfo_[4] != 0)
				return;
			if (Is_tournamentEntry(g3.id_) || apdat_.save_.ints[2] + 1 != g3.hold_month_[0])
				return;
			Entry_tournament(g3, apdat_.save_.ints[1] + 1, g3.hold_month_[0], 10, 0);
		}

		// debug 引き継ぎ作成: write the resume copy the title continues from (the caller sets sysSave_.ints[14])
		public void Set_continueGameData()
		{
			apdat_.SaveGame(true);
		}
		//レビューのプレゼントを受け取った(システムデータ [34][35] はレビュー案内の記録)
		public bool Is_review_getPrezent() { return apdat_.sysSave_.ints[35] != 0; }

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

		// mode 2 build preview (tenant placed, Tenant.Update_tenantParamAll just run): researchSchoolPoint_add = what the
		// facilities' values (data + special corners, tenantParam_[0]+[2]) gain over the last recount ([1]).
		// other modes (a facility built, TenantData.Build): the gain goes into the school points
		public void Update_researchSchoolPoint_tenantFix(int mode, Tenant tenant)
		{
			Array.Clear(researchSchoolPoint_add);
			foreach (Tenant t in schoolManager_.tenantList_)
			{
				for (int k = 0; k < researchSchoolPoint_add.Length; k++)
					researchSchoolPoint_add[k] += t.tenantParam_[0][2 + k] + t.tenantParam_[2][2 + k] - t.tenantParam_[1][2 + k];
			}
			if (mode == 2)
				return;
			for (int k = 0; k < researchSchoolPoint_add.Length; k++)
				Add_researchSchoolPoint(k, 0, researchSchoolPoint_add[k]);
			Array.Clear(researchSchoolPoint_add);
		}

		// the points' rising numbers are drawing only: no state
		public void Update_researchSchoolPoint_effect()
		{
		}

		// team parameters; with an area id: the value as seen from that area (AreaData's distance rate from my area lowers it)
		public int Get_teamParam(int kind, params int[] area)
		{
			if (area.Length > 0)
				return teamParam_[kind] * 100 / Get_myArea().Get_nameValueDisRate_value(apdat_.areaData_[area[0]], 100);
			return teamParam_[kind];
		}

		public void Add_teamParam(int kind, int v, params int[] area)
		{
			if (area.Length > 0)
				v = v * Get_myArea().Get_nameValueDisRate_value(apdat_.areaData_[area[0]], 100) / 100;
			teamParam_[kind] += v;
		}

		//チームパラメータ kind の名前と値(6 ファン 人, 1 応援, 2 知名度 pt). colorAndFontSize = {色, 文字の大きさ}
		public void Draw_teamParam(Graphics g, int x, int y, int a, int b, int kind, int c, params int[] colorAndFontSize)
		{
			string name = kind == 6 ? "ファン" : kind == 1 ? "応援" : "知名度";
			string unit = kind == 6 ? "人" : kind == 2 ? "pt" : string.Empty;
			form.SubForm.DrawString_colorAndFontSize(g, name + " " + Get_teamParam(kind) + unit, x, y, colorAndFontSize[0], colorAndFontSize[1], 1);
		}

		//応援(assist)の合計: 練習場の応援・試合で貯まった応援 teamParam_[1]
		public int Get_sumAssist()
		{
			return Get_teamParam(1);
		}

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

		//試合の大会: 大会の途中は参加情報の大会(TournamentData.Proc_updateEntryHour が入れる). でなければ今月の最後のエントリー
		//(デバッグの練習試合はエントリーしてすぐ試合画面を開く), なければ最後に始めた試合の大会
		public TournamentData Get_matchTournamentData()
		{
			int id = tournamentJoinInfo_[1];
			if (tournamentJoinInfo_[0] == 0)
			{
				foreach (int[] entry in tournamentEntryList_)
				{
					if (entry[1] == apdat_.save_.ints[1] + 1 && entry[2] == apdat_.save_.ints[2] + 1)
						id = entry[0];
				}
			}
			return apdat_.tournamentData_[id];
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

		// on the school view (GameCamera conversions, BaseballForm view size), with a margin for the sprite
		static int[] inWindow_cpos = new int[2];
		public bool Is_inWindow(Player player)
		{
			game_soccer.GameCamera.ConvertGlobalToCamera(player.pos_, inWindow_cpos);
			return game_soccer.GameCamera.ChDisplayable(inWindow_cpos[0], inWindow_cpos[1], 30, 60);
		}

		public bool Is_inWindow(Tenant tenant)
		{
			foreach (MapchipMain mapchip in tenant.mapchips_)
			{
				game_soccer.GameCamera.ConvertAddressToCamera(mapchip.address_[0], mapchip.address_[1], inWindow_cpos);
				if (game_soccer.GameCamera.ChDisplayable(inWindow_cpos[0], inWindow_cpos[1], 60, 120))
					return true;
			}
			return false;
		}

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
		//空いた守備位置をベンチから埋める(その守備位置の選手を優先). 打順は空きの先頭
		public void Replenish_matchStartMember()
		{
			for (int position = 0; position < 9 && benchList_.Size() > 0; position++)
			{
				if (startMemberData_deffence_[position] != null)
					continue;
				PlayerData playerData = benchList_.ElementAt(0);
				foreach (PlayerData pd in benchList_)
				{
					if (pd.positionId_ == position)
					{
						playerData = pd;
						break;
					}
				}
				Set_startMember(playerData, position, Array.IndexOf(startMemberData_order_, null));
			}
		}
		//フォーメーション(PARAMI_FORMATION_*)は選んだ時に paramI_ に書かれセーブで残る. 戻したスタメンと別に写すものはない
		public void Proc_formation_save()
		{
		}

		// ---- 月の変わり目 (BaseballForm.Proc_weekEnd が月末、月を進める前に呼ぶ) ----
		//今月(save_.ints[2])の部費と維持費を記帳して月報を出す. 学期末(8, 12, 3月)は部費を今の部から計算し直し学期の報告を締める.
		//3月末は新学年. 来月の記録は空から
		public void Proc_monthTurn()
		{
			int month = apdat_.save_.ints[2];
			bool semesterEnd = Get_semesterNumber(month + 1) != Get_semesterNumber((month + 1) % 12 + 1);
			if (semesterEnd)
				Update_clubIncome();
			apdat_.AddMoney(Get_clubIncome(), 0);
			CheckPay_costType_value(0, Get_monthUpKeepCost(), false, true, 1);
			Set_monthReport();
			Change_monthReportState(2);
			if (semesterEnd)
			{
				Update_semesterReportValue();
				PlayerCommentData.Proc_update_semester();
				AssociationCommentData.Proc_update_semester();
			}
			if (month == 2)
				Proc_schoolYearTurn();
			foreach (int[] a in records_[(month + 1) % 12])
				Array.Clear(a);
		}

		//寮の食事と備品の維持費(1か月分)
		int Get_monthUpKeepCost()
		{
			int cost = 0;
			foreach (Tenant tenant in schoolManager_.tenantList_)
			{
				if (!tenant.GetTenantData().IsData_dormitory() || tenant.param_.ints[1] == 2)
					continue;
				for (int j = 0; j < 3; j++)
				{
					int id = tenant.param_.ints[9 + j];
					if (id != -1)
						cost += j == 0 ? apdat_.dormitoryMealData_[id].Get_dormitory_upKeepCost() : apdat_.itemData_[id].Get_dormitory_upKeepCost();
				}
			}
			return cost;
		}

		//新学年: 学年が上がり、卒業(4年目)した部員は退部(状態3 卒業: 入部候補に戻らない)、今年の入部候補が入部
		void Proc_schoolYearTurn()
		{
			Add_schoolYear();
			for (int i = playerDataList_.Size() - 1; i >= 0; i--)
			{
				PlayerData playerData = playerDataList_.ElementAt(i);
				if (playerData.paramI_[18] <= 3)
					continue;
				Proc_withdrawalClub(playerData);
				playerData.ChangeState(3);
			}
			foreach (PlayerData playerData in Get_joinClubList())
				Proc_joinClub(false, playerData);
		}

		//月報パネルを進める(学校画面の Update から毎フレーム): 2 収支で入る → 3 チーム → 4 来月の予定で出ていく → 5 終わり
		public void Update_monthReport()
		{
			int state = monthReport_[0];
			if (state < 2 || state > 4)
				return;
			if (++monthReport_[1] >= MONTHREPORT_ANIME_TIME[state])
				Change_monthReportState(state + 1);
		}

		// school
		//学校の時間帯: [0][4] 光(255 昼, 5-7時に明け 17-19時に暮れ 夜128), [0][5] 下校を急ぐ(部活の時間外 1)
		public void Update_school()
		{
			int minute = apdat_.frmBaseball_.minute_;
			timeDay_[0][4] = minute < 720 ? game_soccer.GameUtil.RateConvert(minute, 300, 420, 128, 255, true) : game_soccer.GameUtil.RateConvert(minute, 1020, 1140, 255, 128, true);
			timeDay_[0][5] = apdat_.frmBaseball_.Is_timeJudge(1) ? 0 : 1;
		}
		//夏休み: 7月の最終週と8月
		public bool Is_summerVacation()
		{
			int month = apdat_.save_.ints[2] + 1;
			return month == 8 || (month == 7 && apdat_.save_.ints[3] == 3);
		}

		//コーチ: チームのユニフォーム、顔はコーチの性別(paramI_[37])の通行人用でない最初の顔
		public int Get_coach_bodyImg()
		{
			return Get_myTeamData().xls_bodyImg_;
		}

		public int Get_coach_faceImgDataId()
		{
			foreach (FaceImgData faceImgData in apdat_.faceImgData_)
			{
				if (faceImgData.gender_ == paramI_[37] && !faceImgData.Check(FaceImgData.FLAG_PASSER))
					return faceImgData.id_;
			}
			return 0;
		}

		// drawing helpers
		//メーター: 黒い枠に values[0](0-100%)の長さの中身. type 4 体力, 20/21 宿題, 23 経験値(values[1] 色の段階 1-5)
		public static void Draw_meter(Graphics g, int x, int y, int type, params int[] values)
		{
			const int W = 20;
			g.SetColor(AppData.COLOR_BLACK);
			g.FillRect(x, y, W + 2, 4);
			int level = type == 23 ? values[1] : 5;
			g.SetColor(type == 21 ? Graphics.GetColorOfRGB(255, 128, 0) : Graphics.GetColorOfRGB(0, 51 * level, 255 - 40 * level));
			g.FillRect(x + 1, y + 1, W * AppData.Clamp(values[0], 0, 100) / 100, 2);
		}

		//決定ボタン(幅 w, 文字は中央). 拡大は呼ぶ側の行列
		public static void Draw_selectButton_scale(Graphics g, int x, int y, int w, string label, bool b, float scale)
		{
			g.SetColor(AppData.COLOR_WHITE);
			g.FillRect(x, y, w, 20);
			g.SetColor(AppData.COLOR_BLACK);
			g.DrawRect(x, y, w, 20);
			form.SubForm.DrawString_colorAndFontSize(g, label, x + w / 2, y + 4, AppData.COLOR_BLACK, 12, 2);
		}
	}
}
