/*
 * Provides the school-mode operations of UserData. Proc_openGameElement opens menus and sets every
 * master data table to an available state, builds a practice ground and optionally a dormitory,
 * and for types 1 and 2 raises skills and levels. The semester report works in two steps:
 * Update_semesterReportValue writes a snapshot into row 0 (and row 1, column 11) of
 * semesterReportP_, and a later Update_clubIncome compares that snapshot with current values to
 * fill rows 2–5 and put the income total in paramI_[22]. The other members answer tournament-entry
 * queries over tournamentEntryList_, keep the camera position in paramI_[35]/[36], compute lineup
 * statistics, and save or restore the starting lineup and bench.
 */
namespace game
{
	using cfg;
	using data;
	using form;
	using java.util;
	using bririlin.unity.graph;
	using bririlin.unity.util;
	using game_baseball;
	using main;
	using game_soccer;
	using UnityEngine;

	public partial class UserData
	{
		/// <summary>
		/// open_gameElementType chooses how far the unlock goes. Any value runs the common part
		/// (menus, data states, research points, item stock, practice ground, optional dormitory).
		/// Types 1 and 2 also teach skills. Type 1 sets the five levels to 30. Type 2 sets them to
		/// 99, fills the club, applies every extend and builds buildings 0–49.
		/// </summary>
		public void Proc_openGameElement(int open_gameElementType)
		{
			// Opens menus 0 through 15.
			for (int index = 0; index < 16; ++index)
				this.Open_menu(index, true, false);
			// Clears the open flag right after opening for menus 0–8 and 11 only. Menus 9, 10 and
			// 12–15 keep the flag.
			this.Off_menuOpenFlag(0, true);
			this.Off_menuOpenFlag(1, true);
			this.Off_menuOpenFlag(2, true);
			this.Off_menuOpenFlag(3, true);
			this.Off_menuOpenFlag(4, true);
			this.Off_menuOpenFlag(5, true);
			this.Off_menuOpenFlag(6, true);
			this.Off_menuOpenFlag(7, true);
			this.Off_menuOpenFlag(8, true);
			this.Off_menuOpenFlag(11, true);
			this.paramI_[66] = BitUtil.On(this.paramI_[66], 2);
			this.paramI_[66] = BitUtil.On(this.paramI_[66], 1);
			// These are static config flags, so they stay set after this call returns and affect
			// the whole session.
			MyConfig.DEBUG_CHMODE_SUBWINDOW_CHECK_SHOP = true;
			MyConfig.DEBUG_CHMODE_SUBWINDOW_MENU_TOURNAMENT = true;
			// Adds 100 to each of the four research point types, 0 through 3.
			this.AddResearchPoint(0, 100);
			this.AddResearchPoint(1, 100);
			this.AddResearchPoint(2, 100);
			this.AddResearchPoint(3, 100);
			// Every tenant goes to state 2. Tenants whose flag_ has bit 256 also gain 3 owned
			// units.
			for (int index = 0; index < apdat_.tenantData_.Length; ++index)
			{
				TenantData tenantData = apdat_.tenantData_[index];
				tenantData.ChangeState(2);
				if (BitUtil.Check(tenantData.flag_, 256))
					tenantData.Add_haveNum(3);
			}
			for (int index = 0; index < apdat_.sponsorData_.Length; ++index)
			{
				SponsorData sponsorData = apdat_.sponsorData_[index];
				sponsorData.ChangeState(1, false);
			}
			for (int index = 0; index < apdat_.clubActivityData_.Length; ++index)
			{
				ClubActivityData clubActivityData = apdat_.clubActivityData_[index];
				clubActivityData.ChangeState(1);
			}
			// Rebuilds the applicant list only after every club activity has been moved to state
			// 1, so the list reflects the new states.
			ClubActivityData.Update_clubActivity_applicantList();
			// Items whose flag_ lacks bit 16 get 10 added through AddItem. paramI_[1] is also
			// raised by 10 separately.
			for (int index = 0; index < apdat_.itemData_.Length; ++index)
			{
				ItemData itemData = apdat_.itemData_[index];
				if (!BitUtil.Check(itemData.flag_, 16))
				{
					itemData.AddItem(10);
					itemData.paramI_[1] += 10;
				}
			}
			for (int index = 0; index < apdat_.tournamentData_.Length; ++index)
			{
				TournamentData tournamentData = apdat_.tournamentData_[index];
				tournamentData.ChangeState(2);
			}
			// Entry hours are recomputed only after every tournament has been put in state 2.
			TournamentData.Proc_updateEntryHour();
			foreach (TrainingData trainingData in apdat_.trainingData_)
				trainingData.ChangeState(1);
			foreach (TrainingCombiData trainingCombiData in apdat_.trainingCombiData_)
				trainingCombiData.ChangeState(1);
			foreach (DormitoryMealData dormitoryMealData in apdat_.dormitoryMealData_)
				dormitoryMealData.ChangeState(1);
			foreach (SpecialConnerData specialConnerData in apdat_.specialConnerData_)
				specialConnerData.ChangeState(1);
			// Scans the tenants already built in SchoolManager to find out whether a practice
			// ground or a dormitory exists.
			bool hasPracticeGround = false;
			bool hasDormitory = false;
			Vector<Tenant> tenantList = SchoolManager.GetInstance().tenantList_;
			for (int index = 0; index < tenantList.Size(); ++index)
			{
				Tenant tenant = tenantList.ElementAt(index);
				if (tenant.GetTenantData().IsData_practiceGround())
					hasPracticeGround = true;
				if (tenant.GetTenantData().IsData_dormitory())
					hasDormitory = true;
			}
			TenantData practiceGroundData = null;
			TenantData dormitoryData = null;
			// Looks for build templates in the master table. The practice ground is the entry with
			// both flag bits 4 and 64, and the dormitory is the entry that reports
			// IsData_dormitory. If several entries match, the last one wins.
			for (int index = 0; index < apdat_.tenantData_.Length; ++index)
			{
				TenantData tenantData = apdat_.tenantData_[index];
				if (BitUtil.Check(tenantData.flag_, 4) && BitUtil.Check(tenantData.flag_, 64))
					practiceGroundData = tenantData;
				if (tenantData.IsData_dormitory())
					dormitoryData = tenantData;
			}
			// Builds the practice ground at an offset of (−1, −7) from the first extend base
			// address. This step depends on the template search above having found a matching
			// entry.
			if (!hasPracticeGround)
			{
				int[] extendBaseAddress = MapMain.extendBaseAddressList_.ElementAt(0);
				TenantData.Build(new int[]{ extendBaseAddress[0] - 1, extendBaseAddress[1] - 7 }, practiceGroundData.id_, 0, true, false);
			}
			// The dormitory is added only when DEBUG_CHMODE_SCHOOL_DORMITORY is set. Its offset is
			// (−10, −8 + 1), which is (−10, −7). Money of 1,000,000 is also added.
			if (MyConfig.DEBUG_CHMODE_SCHOOL_DORMITORY && !hasDormitory)
			{
				int[] extendBaseAddress = MapMain.extendBaseAddressList_.ElementAt(0);
				TenantData.Build(new int[]{ extendBaseAddress[0] - 10, extendBaseAddress[1] - 8 + 1 }, dormitoryData.id_, 0, true, false);
				apdat_.AddMoney(1000000L, 0);
				// Fills each dormitory that is not yet full with players who belong to no
				// dormitory. The loop stops as soon as that dormitory reaches its room maximum.
				// Set_startDormitoryPlayer runs after all assignments are done.
				for (int tenantIndex = 0; tenantIndex < this.schoolManager_.tenantList_.Size(); ++tenantIndex)
				{
					Tenant tenant = this.schoolManager_.tenantList_.ElementAt(tenantIndex);
					TenantData tenantData = tenant.GetTenantData();
					if (tenantData.IsData_dormitory() && !tenant.Is_dormitoryRoomMax())
					{
						for (int playerIndex = 0; playerIndex < apdat_.playerData_.Length; ++playerIndex)
						{
							PlayerData playerData = apdat_.playerData_[playerIndex];
							if (!playerData.IsBelongDormitory())
							{
								tenant.Regist_dormitoryPlayerData(playerData);
								if (tenant.Is_dormitoryRoomMax())
									break;
							}
						}
					}
				}
				this.schoolManager_.Set_startDormitoryPlayer();
			}
			// For types 1 and 2, every player learns every skill except those of type 8. The
			// learned-skill new mark is then removed, so the mass learning does not show up as
			// new.
			if (open_gameElementType == 1 || open_gameElementType == 2)
			{
				for (int playerIndex = 0; playerIndex < apdat_.playerData_.Length; ++playerIndex)
				{
					PlayerData playerData = apdat_.playerData_[playerIndex];
					for (int skillIndex = 0; skillIndex < apdat_.skillData_.Length; ++skillIndex)
					{
						SkillData skillData = apdat_.skillData_[skillIndex];
						if (skillData.type_ != 8)
							playerData.Learn_skill(skillData.id_);
					}
					playerData.Proc_removeLearnSkillNew();
				}
			}
			if (open_gameElementType == 1)
			{
				for (int playerIndex = 0; playerIndex < apdat_.playerData_.Length; ++playerIndex)
				{
					PlayerData playerData = apdat_.playerData_[playerIndex];
					// Sets level ids 0–4 to 30. Update_paramStatus must follow so the derived
					// status values match the new levels.
					for (int lvId = 0; lvId < 5; ++lvId)
						playerData.Set_lv(lvId, 30);
					playerData.Update_paramStatus();
				}
			}
			else if (open_gameElementType == 2)
			{
				for (int playerIndex = 0; playerIndex < apdat_.playerData_.Length; ++playerIndex)
				{
					PlayerData playerData = apdat_.playerData_[playerIndex];
					for (int lvId = 0; lvId < 5; ++lvId)
						playerData.Set_lv(lvId, 99);
					playerData.Update_paramStatus();
				}
				// Joins players who are not sub-window characters, passers, managers or CPU. The
				// inner break stops once the club has more than 50 members, that is, 51. The outer
				// loop repeats the pass while the count is still 50 or fewer.
				while (this.playerDataList_.Size() <= 50)
				{
					for (int index = 0; index < apdat_.playerData_.Length; ++index)
					{
						PlayerData playerData = apdat_.playerData_[index];
						if (!BitUtil.Check(playerData.flag_, PlayerData.FLAG_SUBWINDOWCHARA) && !BitUtil.Check(playerData.flag_, PlayerData.FLAG_PASSER) && (!BitUtil.Check(playerData.flag_, PlayerData.FLAG_MANAGER) && !BitUtil.Check(playerData.flag_, PlayerData.FLAG_CPU)))
						{
							this.Proc_joinClub(true, playerData);
							playerData.new_ = false;
							playerData.Proc_changeBodyImg(1);
							if (this.playerDataList_.Size() > 50)
								break;
						}
					}
				}
				ClubActivityData.Update_clubActivity_applicantList();
				// Adds 10000 to team parameter 6, the same parameter that Update_clubIncome turns
				// into fan income.
				this.Add_teamParam(6, 10000, new int[0]);
				foreach (ExtendData extendData in apdat_.extendData_)
				{
					apdat_.frmBaseball_.Proc_extend(extendData, false);
					extendData.Set_actInfo();
				}
				// For each building id 0–49, forces the zero build-cost flag on for that one
				// virtual build, then puts back the previous value. The global setting is
				// therefore unchanged after the loop.
				for (int buildingDataId = 0; buildingDataId < 50; ++buildingDataId)
				{
					bool debugSchoolBuildcost0 = MyConfig.DEBUG_CHMODE_SCHOOL_BUILDCOST0;
					MyConfig.DEBUG_CHMODE_SCHOOL_BUILDCOST0 = true;
					DebugForm.Proc_virtualBuild(buildingDataId);
					MyConfig.DEBUG_CHMODE_SCHOOL_BUILDCOST0 = debugSchoolBuildcost0;
				}
				// The level-up and name-value bonus checks run last, so they see every change made
				// above.
				SchoolPointLvUpData.Check_lvUp(true);
				NameValueBonusData.Check_nameValueBonusGet(true);
			}
		}

		/// <summary>
		/// Rotates three slots: [29] moves to [30], [30] moves to [31], and [31] wraps to [29]. For
		/// example, (a, b, c) in 29/30/31 becomes (c, a, b).
		/// </summary>
		public void Proc_rotate_yearOffInfo()
		{
			int last = this.paramI_[31];
			this.paramI_[31] = this.paramI_[30];
			this.paramI_[30] = this.paramI_[29];
			this.paramI_[29] = last;
		}

		/// <summary>
		/// Returns true only when the SETEVA debug flag is on, a match form is active, and the
		/// setting for this team is not −1. Team 0 uses TEAM1 and team 1 uses TEAM2. Any other
		/// teamIndex gives false.
		/// </summary>
		public bool Is_matchSetEva(int teamIndex)
		{
			if (MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA && this.IsMatchForm() && (teamIndex == 0 && MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM1 != -1 || teamIndex == 1 && MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM2 != -1))
				return true;
			return false;
		}

		/// <summary>
		/// Takes the snapshot that Update_clubIncome later treats as the "before" values. Column 0
		/// holds income, 2 holds team parameter 6, 3 holds team parameter 2, 4 holds the clever
		/// sum, 5 the player count, 6 the tenant count, and 7–10 the research levels. Column 11
		/// holds the count of contracted sponsors, and row 1 of column 11 holds their income sum.
		/// </summary>
		public void Update_semesterReportValue()
		{
			this.semesterReportP_[0][0] = this.Get_clubIncome();
			this.semesterReportP_[0][2] = this.Get_teamParam(6, new int[0]);
			this.semesterReportP_[0][3] = this.Get_teamParam(2, new int[0]);
			this.semesterReportP_[0][4] = this.Get_sumClever();
			this.semesterReportP_[0][5] = this.playerDataList_.Size();
			this.semesterReportP_[0][6] = this.schoolManager_.tenantList_.Size();
			this.semesterReportP_[0][11] = 0;
			this.semesterReportP_[1][11] = 0;
			foreach (SponsorData sponsorData in apdat_.sponsorData_)
			{
				if (sponsorData.IsContract())
				{
					++this.semesterReportP_[0][11];
					this.semesterReportP_[1][11] += sponsorData.addClubIncome_;
				}
			}
			for (int index = 0; index < 4; ++index)
				this.semesterReportP_[0][7 + index] = this.Get_researchSchoolPoint_lv(index);
			// Clears bits 1 and 2 of every tournament's paramI_[3]. Update_clubIncome counts
			// tournament income only where bit 1 is set, so this starts a new period with no
			// tournament income.
			for (int index = 0; index < apdat_.tournamentData_.Length; ++index)
			{
				TournamentData tournamentData = apdat_.tournamentData_[index];
				tournamentData.paramI_[3] = BitUtil.Off(tournamentData.paramI_[3], 1);
				tournamentData.paramI_[3] = BitUtil.Off(tournamentData.paramI_[3], 2);
			}
		}

		/// <summary>
		/// Each category is evaluated twice: pass 0 uses the row-0 snapshot and pass 1 uses current
		/// values. Pass 1 writes row 2 (current value), row 3 (income), row 4 (value change) and
		/// row 5 (income change) in that category's column. paramS_[0] receives a text log line
		/// with a running total after each category.
		/// </summary>
		public void Update_clubIncome()
		{
			this.paramS_[0] = string.Empty;
			// paramI_[23] is the base "other" income. Its current value goes into row 3 of column
			// 1, and row 2 of column 1 is set to zero.
			int otherIncome = this.paramI_[23];
			this.semesterReportP_[2][1] = 0;
			this.semesterReportP_[3][1] = this.paramI_[23];
			this.paramS_[0] += "ch1 total = " + otherIncome + ", その他：" + AppData.CommaSeparate(this.paramI_[23]) + "円\n";
			int playersIncomeBefore = 0;
			int playersIncome = 0;
			for (int index = 0; index < 2; ++index)
			{
				// Player income passes (member count − 4) through RateConvert with input range
				// 0–10 and output range 0–2000. It is then truncated to a multiple of 10; for
				// example, 1237 becomes 1230. There is no clamp at zero here.
				int rated = GameUtil.RateConvert(-4 + (index == 0 ? this.semesterReportP_[0][5] : this.playerDataList_.Size()), 0, 10, 0, 2000, false);
				int rounded = rated - rated % 10;
				if (index == 0)
					playersIncomeBefore = rounded;
				else if (index == 1)
					playersIncome = rounded;
				if (index == 1)
				{
					this.semesterReportP_[2][5] = this.playerDataList_.Size();
					this.semesterReportP_[3][5] = playersIncome;
					this.semesterReportP_[4][5] = this.playerDataList_.Size() - this.semesterReportP_[0][5];
					this.semesterReportP_[5][5] = playersIncome - playersIncomeBefore;
				}
			}
			int totalAfterPlayers = otherIncome + playersIncome;
			this.paramS_[0] += "ch1 total = " + totalAfterPlayers + ", 選手数(" + this.playerDataList_.Size() + "人, +" + (this.playerDataList_.Size() - this.semesterReportP_[0][5]) + ")：" + AppData.CommaSeparate(playersIncome) + "円(+" + AppData.CommaSeparate(playersIncome - playersIncomeBefore) + "円)\n";
			int fansIncomeBefore = 0;
			int fansIncome = 0;
			for (int index = 0; index < 2; ++index)
			{
				// Fan income uses team parameter 6 minus 30, mapped from 0–100 to 0–300. ClampMin
				// keeps it at 0 or above after the tens truncation.
				int rated = GameUtil.RateConvert(-30 + (index == 0 ? this.semesterReportP_[0][2] : this.Get_teamParam(6, new int[0])), 0, 100, 0, 300, false);
				int rounded = AppData.ClampMin(rated - rated % 10, 0);
				if (index == 0)
					fansIncomeBefore = rounded;
				else if (index == 1)
					fansIncome = rounded;
				if (index == 1)
				{
					this.semesterReportP_[2][2] = this.Get_teamParam(6, new int[0]);
					this.semesterReportP_[3][2] = fansIncome;
					this.semesterReportP_[4][2] = this.Get_teamParam(6, new int[0]) - this.semesterReportP_[0][2];
					this.semesterReportP_[5][2] = fansIncome - fansIncomeBefore;
				}
			}
			int totalAfterFans = totalAfterPlayers + fansIncome;
			this.paramS_[0] += "ch1 total = " + totalAfterFans + ", ファン(" + this.Get_teamParam(6, new int[0]) + "人, +" + (this.Get_teamParam(6, new int[0]) - this.semesterReportP_[0][2]) + ")：" + AppData.CommaSeparate(fansIncome) + "円(+" + AppData.CommaSeparate(fansIncome - fansIncomeBefore) + "円)\n";
			int fameIncomeBefore = 0;
			int fameIncome = 0;
			for (int index = 0; index < 2; ++index)
			{
				// Fame income uses team parameter 2 minus 10, with the same 0–100 to 0–300 mapping
				// and the same clamp at zero.
				int rated = GameUtil.RateConvert(-10 + (index == 0 ? this.semesterReportP_[0][3] : this.Get_teamParam(2, new int[0])), 0, 100, 0, 300, false);
				int rounded = AppData.ClampMin(rated - rated % 10, 0);
				if (index == 0)
					fameIncomeBefore = rounded;
				else if (index == 1)
					fameIncome = rounded;
				if (index == 1)
				{
					this.semesterReportP_[2][3] = this.Get_teamParam(2, new int[0]);
					this.semesterReportP_[3][3] = fameIncome;
					this.semesterReportP_[4][3] = this.Get_teamParam(2, new int[0]) - this.semesterReportP_[0][3];
					this.semesterReportP_[5][3] = fameIncome - fameIncomeBefore;
				}
			}
			int totalAfterFame = totalAfterFans + fameIncome;
			this.paramS_[0] += "ch1 total = " + totalAfterFame + ", 知名度(" + this.Get_teamParam(2, new int[0]) + "pt, +" + (this.Get_teamParam(2, new int[0]) - this.semesterReportP_[0][3]) + ")：" + AppData.CommaSeparate(fameIncome) + "円(+" + AppData.CommaSeparate(fameIncome - fameIncomeBefore) + "円)\n";
			int tenantsIncomeBefore = 0;
			int tenantsIncome = 0;
			for (int index = 0; index < 2; ++index)
			{
				// Tenant income uses (tenant count − 6), mapped from 0–10 to 0–500 and truncated
				// to tens. As with player income, there is no clamp.
				int rated = GameUtil.RateConvert(-6 + (index == 0 ? this.semesterReportP_[0][6] : this.schoolManager_.tenantList_.Size()), 0, 10, 0, 500, false);
				int rounded = rated - rated % 10;
				if (index == 0)
					tenantsIncomeBefore = rounded;
				else if (index == 1)
					tenantsIncome = rounded;
				if (index == 1)
				{
					this.semesterReportP_[2][6] = this.schoolManager_.tenantList_.Size();
					this.semesterReportP_[3][6] = tenantsIncome;
					this.semesterReportP_[4][6] = this.schoolManager_.tenantList_.Size() - this.semesterReportP_[0][6];
					this.semesterReportP_[5][6] = tenantsIncome - tenantsIncomeBefore;
				}
			}
			int runningTotal = totalAfterFame + tenantsIncome;
			this.paramS_[0] += "ch1 total = " + runningTotal + ", 施設数(" + this.schoolManager_.tenantList_.Size() + "個, +" + (this.schoolManager_.tenantList_.Size() - this.semesterReportP_[0][6]) + ")：" + AppData.CommaSeparate(tenantsIncome) + "円(+" + AppData.CommaSeparate(tenantsIncome - tenantsIncomeBefore) + "円)\n";
			// Only research type 0 produces income. It sums the lv-up add values for levels 2
			// through the current level, so level 3 adds the values for levels 2 and 3, and level
			// 1 or lower yields 0. Types 1–3 always give 0 income but still fill rows 2–5.
			for (int researchType = 0; researchType < 4; ++researchType)
			{
				int researchIncomeBefore = 0;
				int researchIncome = 0;
				for (int index = 0; index < 2; ++index)
				{
					int researchLv = index == 0 ? this.semesterReportP_[0][7 + researchType] : this.Get_researchSchoolPoint_lv(researchType);
					int addValue = 0;
					if (researchType == 0)
					{
						for (int lv = 2; lv <= researchLv; ++lv)
							addValue += SchoolPointLvUpData.Get_schoolPointLvUp_addValue(0, lv);
					}
					addValue -= addValue % 10;
					if (index == 0)
						researchIncomeBefore = addValue;
					else if (index == 1)
						researchIncome = addValue;
					if (index == 1)
					{
						this.semesterReportP_[2][7 + researchType] = this.Get_researchSchoolPoint_lv(researchType);
						this.semesterReportP_[3][7 + researchType] = researchIncome;
						this.semesterReportP_[4][7 + researchType] = this.Get_researchSchoolPoint_lv(researchType) - this.semesterReportP_[0][7 + researchType];
						this.semesterReportP_[5][7 + researchType] = researchIncome - researchIncomeBefore;
					}
				}
				runningTotal += researchIncome;
				this.paramS_[0] += "ch1 total = " + runningTotal + ", 4ﾎﾟｲﾝﾄ_" + researchType + "(" + this.Get_researchSchoolPoint_value(researchType) + "pt, +" + (this.Get_researchSchoolPoint_value(researchType) - this.semesterReportP_[0][7 + researchType]) + ")：" + AppData.CommaSeparate(researchIncome) + "円(+" + AppData.CommaSeparate(researchIncome - researchIncomeBefore) + "円)\n";
			}
			int sponsorIncomeBefore = 0;
			int sponsorIncome = 0;
			// Sponsor income is the raw sum of addClubIncome_ over contracted sponsors, with no
			// rounding. The "before" figures come from the snapshot; the current figures come from
			// a fresh recount.
			for (int index = 0; index < 2; ++index)
			{
				int sponsorCount = 0;
				int sponsorIncomeSum = 0;
				if (index == 0)
				{
					sponsorCount = this.semesterReportP_[0][11];
					sponsorIncomeSum = this.semesterReportP_[1][11];
				}
				else
				{
					foreach (SponsorData sponsorData in apdat_.sponsorData_)
					{
						if (sponsorData.IsContract())
						{
							++sponsorCount;
							sponsorIncomeSum += sponsorData.addClubIncome_;
						}
					}
				}
				if (index == 0)
					sponsorIncomeBefore = sponsorIncomeSum;
				else if (index == 1)
					sponsorIncome = sponsorIncomeSum;
				if (index == 1)
				{
					this.semesterReportP_[2][11] = sponsorCount;
					this.semesterReportP_[3][11] = sponsorIncome;
					this.semesterReportP_[4][11] = sponsorCount - this.semesterReportP_[0][11];
					this.semesterReportP_[5][11] = sponsorIncome - sponsorIncomeBefore;
				}
			}
			int totalAfterSponsors = runningTotal + sponsorIncome;
			this.paramS_[0] += "ch1 total = " + totalAfterSponsors + ", スポンサー(xxx個, )：" + AppData.CommaSeparate(sponsorIncome) + "円(+" + AppData.CommaSeparate(sponsorIncome - sponsorIncomeBefore) + "円)\n";
			// Clever income is 0 in both passes. Only rows 2 and 4 of column 4 carry meaningful
			// values: the clever sum and its change.
			int cleverIncomeBefore = 0;
			int cleverIncome = 0;
			for (int index = 0; index < 2; ++index)
			{
				if (index == 0)
					cleverIncomeBefore = 0;
				else if (index == 1)
					cleverIncome = 0;
				if (index == 1)
				{
					this.semesterReportP_[2][4] = this.Get_sumClever();
					this.semesterReportP_[3][4] = cleverIncome;
					this.semesterReportP_[4][4] = this.Get_sumClever() - this.semesterReportP_[0][4];
					this.semesterReportP_[5][4] = cleverIncome - cleverIncomeBefore;
				}
			}
			int totalAfterClever = totalAfterSponsors + cleverIncome;
			this.paramS_[0] += "ch1 total = " + totalAfterClever + ", かしこさ(" + this.Get_sumClever() + ", +" + (this.Get_sumClever() - this.semesterReportP_[0][4]) + ")：" + AppData.CommaSeparate(cleverIncome) + "円(+" + AppData.CommaSeparate(cleverIncome - cleverIncomeBefore) + "円)\n";
			// Adds addClubIncome_ from tournaments whose paramI_[3] has bit 1 set. The amount is
			// also folded into paramI_[23] after otherIncome was read, so this total counts it
			// once. A second call before Update_semesterReportValue clears the bit would add it to
			// paramI_[23] again.
			int tournamentIncome = 0;
			foreach (TournamentData tournamentData in apdat_.tournamentData_)
			{
				if (BitUtil.Check(tournamentData.paramI_[3], 1))
					tournamentIncome += tournamentData.addClubIncome_;
			}
			int total = totalAfterClever + tournamentIncome;
			this.paramI_[23] += tournamentIncome;
			this.paramS_[0] += "ch1 total = " + total + ", 大会 = " + tournamentIncome + "\n";
			// paramI_[22] keeps the final total. paramS_[0] holds only the log text.
			this.paramI_[22] = total;
			this.paramS_[0] += "ch99 total = " + total + "\n";
		}

		public void Regist_actClubActivityDataList(ClubActivityData clubActivityData)
		{
			// Appends without a duplicate check, so registering the same activity twice stores it
			// twice.
			this.actClubActiivtyDataList_.Add(clubActivityData);
		}

		public void Clear_actClubActivityDataList()
		{
			if (this.actClubActiivtyDataList_.Size() <= 0)
				return;
			this.actClubActiivtyDataList_.RemoveAllElements();
		}

		/// <summary>
		/// Changes the body image for every entry in playerData_, not only club members.
		/// </summary>
		public void Proc_setPracticeBodyImg()
		{
			for (int index = 0; index < apdat_.playerData_.Length; ++index)
			{
				PlayerData playerData = apdat_.playerData_[index];
				playerData.Proc_changeBodyImg(1);
			}
		}

		/// <summary>
		/// Does nothing unless DEBUG_CMD is set. For each research type, it takes the lv-up data at
		/// the current level, clamped into the table's index range. It then sets bit 1, 2, 4 or 8
		/// (for types 0–3) in that entry's paramI_[0]. For example, type 2 at level 5 sets bit 4 in
		/// entry 5.
		/// </summary>
		public void Cancel_schoolPointLvUpEvent()
		{
			if (!MyConfig.DEBUG_CMD)
				return;
			for (int researchType = 0; researchType < 4; ++researchType)
			{
				int lv = this.Get_researchSchoolPoint_lv(researchType);
				int dataIndex = AppData.Clamp(lv, 0, apdat_.schoolPointLvUpData_.Length - 1);
				SchoolPointLvUpData pointLvUpData = apdat_.schoolPointLvUpData_[dataIndex];
				int eventBit = 0;
				if (researchType == 0)
					eventBit = 1;
				else if (researchType == 1)
					eventBit = 2;
				else if (researchType == 2)
					eventBit = 4;
				else if (researchType == 3)
					eventBit = 8;
				pointLvUpData.paramI_[0] = BitUtil.On(pointLvUpData.paramI_[0], eventBit);
			}
		}

		/// <summary>
		/// Each entry is an int array whose element 0 is a tournament data id. The search is linear
		/// and stops at the first match.
		/// </summary>
		public bool Is_tournamentEntry(int tournamentDataId)
		{
			for (int index = 0; index < this.tournamentEntryList_.Size(); ++index)
			{
				if (this.tournamentEntryList_.ElementAt(index)[0] == tournamentDataId)
					return true;
			}
			return false;
		}

		public bool Is_tournamentEntry_tournamentFormal()
		{
			for (int index = 0; index < this.tournamentEntryList_.Size(); ++index)
			{
				// Element 0 is used directly as an index into tournamentData_, so every entry must
				// hold a valid index.
				if (apdat_.tournamentData_[this.tournamentEntryList_.ElementAt(index)[0]].IsTournamentFormal())
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the first formal tournament in entry-list order, or null when none is entered.
		/// </summary>
		public TournamentData Get_tournamentEntry_first_tournamentFormal()
		{
			for (int index = 0; index < this.tournamentEntryList_.Size(); ++index)
			{
				TournamentData tournamentData = apdat_.tournamentData_[this.tournamentEntryList_.ElementAt(index)[0]];
				if (tournamentData.IsTournamentFormal())
					return tournamentData;
			}
			return null;
		}

		public void Play_schoolBgm()
		{
			apdat_.PlayBgm(46);
		}

		public void Save_schoolCameraPos()
		{
			// The camera position is truncated to int. Reflect_schoolCameraPos reads these slots
			// back and also moves the cursor to the same spot.
			this.paramI_[35] = (int) GameCamera.camera_pos.x_;
			this.paramI_[36] = (int) GameCamera.camera_pos.y_;
		}

		public void Reflect_schoolCameraPos()
		{
			GameCamera.camera_pos.x_ = this.paramI_[35];
			GameCamera.camera_pos.y_ = this.paramI_[36];
			GameCamera.camera_cursor_pos.x_ = GameCamera.camera_pos.x_;
			GameCamera.camera_cursor_pos.y_ = GameCamera.camera_pos.y_;
		}

		/// <summary>
		/// Adds parameter status 7 for members in state 1. Manager and passer data are counted
		/// whatever their state.
		/// </summary>
		public int Get_sumClever()
		{
			int sum = 0;
			for (int index = 0; index < this.playerDataList_.Size(); ++index)
			{
				PlayerData playerData = this.playerDataList_.ElementAt(index);
				if (playerData.state_ == 1 || playerData.IsManagerData() || playerData.IsPasserData())
					sum += playerData.Get_paramStatus(7);
			}
			return sum;
		}

		/// <summary>
		/// Empty slots add nothing but still count in the divisor, and both divisions are integer.
		/// For example, a sum of 720 over 9 slots gives 720/8 = 90, then 90/9 = 10.
		/// </summary>
		public int Get_stamemParamAverage()
		{
			int sum = 0;
			for (int index = 0; index < this.startMemberData_order_.Length; ++index)
			{
				PlayerData playerData = this.startMemberData_order_[index];
				if (playerData != null)
				{
					for (int paramStatusId = 0; paramStatusId < 8; ++paramStatusId)
						sum += playerData.Get_paramStatus(paramStatusId);
				}
			}
			return sum / 8 / this.startMemberData_order_.Length;
		}

		/// <summary>
		/// Returns a boxed value whose type depends on the id, so callers must cast to match. Ids 3
		/// and 4 give ints, id 1 gives an int average (or 1 when no player matches), id 2 gives a
		/// float, ids 0, 5 and 6 give whatever Get_rank_param returns, and any other id gives null.
		/// </summary>
		public object Get_teamParam_matchInfo(int teamParam_matchInfo_id, int tempValue)
		{
			if (teamParam_matchInfo_id == 0)
			{
				int sum = 0;
				for (int index = 0; index < this.startMemberData_order_.Length; ++index)
				{
					PlayerData playerData = this.startMemberData_order_[index];
					if (playerData != null)
					{
						sum += playerData.Get_paramStatus(1);
						sum += playerData.Get_paramStatus(2);
					}
				}
				// Averages statuses 1 and 2 over every order slot, null slots included, before
				// ranking.
				return PlayerData.Get_rank_param(sum / 2 / this.startMemberData_order_.Length);
			}
			if (teamParam_matchInfo_id == 1)
			{
				// tempValue is the level id. Level 0 averages all starters. Levels 1 and 2 take
				// only defence ids 0 and 1 respectively, level 3 takes ids 2–5, and level 4 takes
				// ids 6–8.
				int lvId = tempValue;
				int sum = 0;
				int count = 0;
				for (int index = 0; index < this.startMemberData_order_.Length; ++index)
				{
					PlayerData playerData = this.startMemberData_order_[index];
					if (playerData != null)
					{
						int deffenceId = playerData.Get_deffenceId();
						if (lvId != 0)
						{
							if (lvId == 1)
							{
								if (deffenceId != 0)
									continue;
							}
							else if (lvId == 2)
							{
								if (deffenceId != 1)
									continue;
							}
							else if (lvId == 3)
							{
								switch (deffenceId)
								{
								case 2:
								case 3:
								case 4:
								case 5:
									// This break leaves only the switch, so defence ids 2–5 go on
									// to be summed. The default case's continue skips the player.
									break;
								default:
									continue;
								}
							}
							else if (lvId == 4 && (deffenceId != 6 && deffenceId != 7 && deffenceId != 8))
								continue;
						}
						sum += playerData.Get_lv(lvId);
						++count;
					}
				}
				if (count == 0)
					return 1;
				return sum / count;
			}
			if (teamParam_matchInfo_id == 2)
			{
				int atBats = 0;
				int hits = 0;
				for (int index = 0; index < this.startMemberData_order_.Length; ++index)
				{
					PlayerData playerData = this.startMemberData_order_[index];
					if (playerData != null)
					{
						atBats += playerData.Get_allRecord(7);
						hits += playerData.Get_allRecord(8);
					}
				}
				// Divides record 8 by record 7 as floats and returns 0.0f when the total of record
				// 7 is zero or less.
				return atBats <= 0 ? 0.0f : (float) hits / (float) atBats;
			}
			if (teamParam_matchInfo_id == 3)
			{
				int sum = 0;
				for (int index = 0; index < this.startMemberData_order_.Length; ++index)
				{
					PlayerData playerData = this.startMemberData_order_[index];
					if (playerData != null)
						sum += playerData.Get_allRecord(10);
				}
				return sum;
			}
			if (teamParam_matchInfo_id == 4)
			{
				int sum = 0;
				for (int index = 0; index < this.startMemberData_order_.Length; ++index)
				{
					PlayerData playerData = this.startMemberData_order_[index];
					if (playerData != null)
						sum += playerData.Get_allRecord(9);
				}
				return sum;
			}
			if (teamParam_matchInfo_id == 5)
			{
				int pitcherLv = this.startMemberData_deffence_[0] != null ? this.startMemberData_deffence_[0].Get_lv(1) : 0;
				int catcherLv = this.startMemberData_deffence_[1] != null ? this.startMemberData_deffence_[1].Get_lv(2) : 0;
				int infieldLvSum = 0;
				int infieldLv = 0;
				for (int index = 0; index < 4; ++index)
				{
					int position = 2 + index;
					if (this.startMemberData_deffence_[position] != null)
						infieldLvSum += this.startMemberData_deffence_[position].Get_lv(3);
				}
				// Always divides by 4 and by 3 whether or not a position is empty. For example,
				// two infielders at levels 40 and 20 give 60/4 = 15.
				infieldLv = infieldLvSum / 4;
				int outfieldLvSum = 0;
				for (int index = 0; index < 3; ++index)
				{
					int position = 6 + index;
					if (this.startMemberData_deffence_[position] != null)
						outfieldLvSum += this.startMemberData_deffence_[position].Get_lv(4);
				}
				int outfieldLv = outfieldLvSum / 3;
				// The pitcher, catcher, infield and outfield levels are averaged with integer
				// division and passed to Graph.Easing. The result is then ranked.
				return PlayerData.Get_rank_param(Graph.Easing(0, 1000, 54, (pitcherLv + catcherLv + outfieldLv + infieldLv) / 4, 60));
			}
			if (teamParam_matchInfo_id != 6)
				return null;
			// Averages the pitcher's statuses 4–6. With no pitcher, the sum stays 0 and 0 is
			// ranked.
			PlayerData pitcherData = this.Get_pitcherData();
			int pitchingSum = 0;
			if (pitcherData != null)
			{
				pitchingSum += pitcherData.Get_paramStatus(4);
				pitchingSum += pitcherData.Get_paramStatus(5);
				pitchingSum += pitcherData.Get_paramStatus(6);
			}
			return PlayerData.Get_rank_param(pitchingSum / 3);
		}

		/// <summary>
		/// Copies the defence and order slot entries and the bench list into their save_
		/// counterparts. The save_ bench is emptied first so entries do not accumulate.
		/// </summary>
		public void Save_startMemberList()
		{
			for (int index = 0; index < this.save_startMemberData_deffence_.Length; ++index)
				this.save_startMemberData_deffence_[index] = this.startMemberData_deffence_[index];
			for (int index = 0; index < this.save_startMemberData_order_.Length; ++index)
				this.save_startMemberData_order_[index] = this.startMemberData_order_[index];
			if (this.save_benchList_.Size() > 0)
				this.save_benchList_.RemoveAllElements();
			for (int index = 0; index < this.benchList_.Size(); ++index)
				this.save_benchList_.Add(this.benchList_.ElementAt(index));
		}

		/// <summary>
		/// Reverse of Save_startMemberList. Proc_formation_save then runs so the restored lineup is
		/// stored as the current formation.
		/// </summary>
		public void Back_startMemberList()
		{
			for (int index = 0; index < this.save_startMemberData_deffence_.Length; ++index)
				this.startMemberData_deffence_[index] = this.save_startMemberData_deffence_[index];
			for (int index = 0; index < this.save_startMemberData_order_.Length; ++index)
				this.startMemberData_order_[index] = this.save_startMemberData_order_[index];
			if (this.benchList_.Size() > 0)
				this.benchList_.RemoveAllElements();
			for (int index = 0; index < this.save_benchList_.Size(); ++index)
				this.benchList_.Add(this.save_benchList_.ElementAt(index));
			this.Proc_formation_save();
		}

		/// <summary>
		/// Advances the school year of every club member and then of the manager, then queues popup
		/// message 26.
		/// </summary>
		public void Add_schoolYear()
		{
			for (int index = 0; index < this.playerDataList_.Size(); ++index)
			{
				PlayerData playerData = this.playerDataList_.ElementAt(index);
				playerData.Add_schoolYear();
			}
			this.Get_managerData().Add_schoolYear();
			apdat_.AddPopupMessage(26, (string) null, new int[0]);
		}
	}
}
