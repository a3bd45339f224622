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
		public void Proc_openGameElement(int open_gameElementType)
		{
			for (int index = 0; index < 16; ++index)
				this.Open_menu(index, true, false);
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
			MyConfig.DEBUG_CHMODE_SUBWINDOW_CHECK_SHOP = true;
			MyConfig.DEBUG_CHMODE_SUBWINDOW_MENU_TOURNAMENT = true;
			this.AddResearchPoint(0, 100);
			this.AddResearchPoint(1, 100);
			this.AddResearchPoint(2, 100);
			this.AddResearchPoint(3, 100);
			for (int index = 0; index < apdat_.tenantData_.Length; ++index)
			{
				TenantData tenantData = apdat_.tenantData_[index];
				tenantData.ChangeState(2);
				if (BitUtil.Check(tenantData.flag_, 256))
					tenantData.Add_haveNum(3);
			}
			for (int index1 = 0; index1 < apdat_.sponsorData_.Length; ++index1)
			{
				SponsorData sponsorData = apdat_.sponsorData_[index1];
				int st = 1;
				sponsorData.ChangeState(st, false);
			}
			for (int index = 0; index < apdat_.clubActivityData_.Length; ++index)
			{
				ClubActivityData clubActivityData = apdat_.clubActivityData_[index];
				clubActivityData.ChangeState(1);
			}
			ClubActivityData.Update_clubActivity_applicantList();
			for (int index2 = 0; index2 < apdat_.itemData_.Length; ++index2)
			{
				ItemData itemData = apdat_.itemData_[index2];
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
			TournamentData.Proc_updateEntryHour();
			foreach (TrainingData trainingData in apdat_.trainingData_)
				trainingData.ChangeState(1);
			foreach (TrainingCombiData trainingCombiData in apdat_.trainingCombiData_)
				trainingCombiData.ChangeState(1);
			foreach (DormitoryMealData dormitoryMealData in apdat_.dormitoryMealData_)
				dormitoryMealData.ChangeState(1);
			foreach (SpecialConnerData specialConnerData in apdat_.specialConnerData_)
				specialConnerData.ChangeState(1);
			bool flag1 = false;
			bool flag2 = false;
			Vector<Tenant> tenantList = SchoolManager.GetInstance().tenantList_;
			for (int index = 0; index < tenantList.Size(); ++index)
			{
				Tenant at = tenantList.ElementAt(index);
				if (at.GetTenantData().IsData_practiceGround())
					flag1 = true;
				if (at.GetTenantData().IsData_dormitory())
					flag2 = true;
			}
			TenantData tenantData1 = null;
			TenantData tenantData2 = null;
			for (int index = 0; index < apdat_.tenantData_.Length; ++index)
			{
				TenantData tenantData3 = apdat_.tenantData_[index];
				if (BitUtil.Check(tenantData3.flag_, 4) && BitUtil.Check(tenantData3.flag_, 64))
					tenantData1 = tenantData3;
				if (tenantData3.IsData_dormitory())
					tenantData2 = tenantData3;
			}
			if (!flag1)
			{
				int[] extendBaseAddress = MapMain.extendBaseAddressList_.ElementAt(0);
				TenantData.Build(new int[]{ extendBaseAddress[0] - 1, extendBaseAddress[1] - 7 }, tenantData1.id_, 0, true, false);
			}
			if (MyConfig.DEBUG_CHMODE_SCHOOL_DORMITORY && !flag2)
			{
				int[] extendBaseAddress = MapMain.extendBaseAddressList_.ElementAt(0);
				TenantData.Build(new int[]{ extendBaseAddress[0] - 10, extendBaseAddress[1] - 8 + 1 }, tenantData2.id_, 0, true, false);
				apdat_.AddMoney(1000000L, 0);
				for (int index1 = 0; index1 < this.schoolManager_.tenantList_.Size(); ++index1)
				{
					Tenant tenant = this.schoolManager_.tenantList_.ElementAt(index1);
					TenantData tenantData3 = tenant.GetTenantData();
					if (tenantData3.IsData_dormitory() && !tenant.Is_dormitoryRoomMax())
					{
						for (int index2 = 0; index2 < apdat_.playerData_.Length; ++index2)
						{
							PlayerData playerData = apdat_.playerData_[index2];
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
			if (open_gameElementType == 1 || open_gameElementType == 2)
			{
				for (int index1 = 0; index1 < apdat_.playerData_.Length; ++index1)
				{
					PlayerData playerData = apdat_.playerData_[index1];
					for (int index2 = 0; index2 < apdat_.skillData_.Length; ++index2)
					{
						SkillData skillData = apdat_.skillData_[index2];
						if (skillData.type_ != 8)
							playerData.Learn_skill(skillData.id_);
					}
					playerData.Proc_removeLearnSkillNew();
				}
			}
			if (open_gameElementType == 1)
			{
				for (int index1 = 0; index1 < apdat_.playerData_.Length; ++index1)
				{
					PlayerData playerData = apdat_.playerData_[index1];
					for (int index2 = 0; index2 < 5; ++index2)
						playerData.Set_lv(index2, 30);
					playerData.Update_paramStatus();
				}
			}
			else if (open_gameElementType == 2)
			{
				for (int index1 = 0; index1 < apdat_.playerData_.Length; ++index1)
				{
					PlayerData playerData = apdat_.playerData_[index1];
					for (int index2 = 0; index2 < 5; ++index2)
						playerData.Set_lv(index2, 99);
					playerData.Update_paramStatus();
				}
				while (this.playerDataList_.Size() <= 50)
				{
					for (int index = 0; index < apdat_.playerData_.Length; ++index)
					{
						PlayerData playerData = apdat_.playerData_[index];
						if (!BitUtil.Check(playerData.flag_, 64) && !BitUtil.Check(playerData.flag_, 4) && (!BitUtil.Check(playerData.flag_, 8) && !BitUtil.Check(playerData.flag_, 16)))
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
				this.Add_teamParam(6, 10000, new int[0]);
				foreach (ExtendData extendData in apdat_.extendData_)
				{
					apdat_.frmBaseball_.Proc_extend(extendData, false);
					extendData.Set_actInfo();
				}
				for (int buildingDataId = 0; buildingDataId < 50; ++buildingDataId)
				{
					bool debugSchoolBuildcost0 = MyConfig.DEBUG_CHMODE_SCHOOL_BUILDCOST0;
					MyConfig.DEBUG_CHMODE_SCHOOL_BUILDCOST0 = true;
					DebugForm.Proc_virtualBuild(buildingDataId);
					MyConfig.DEBUG_CHMODE_SCHOOL_BUILDCOST0 = debugSchoolBuildcost0;
				}
				SchoolPointLvUpData.Check_lvUp(true);
				NameValueBonusData.Check_nameValueBonusGet(true);
			}
		}

		public void Proc_rotate_yearOffInfo()
		{
			int num = this.paramI_[31];
			this.paramI_[31] = this.paramI_[30];
			this.paramI_[30] = this.paramI_[29];
			this.paramI_[29] = num;
		}

		public bool Is_matchSetEva(int teamIndex)
		{
			if (MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA && this.IsMatchForm() && (teamIndex == 0 && MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM1 != -1 || teamIndex == 1 && MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM2 != -1))
				return true;
			return false;
		}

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
			for (int index = 0; index < apdat_.tournamentData_.Length; ++index)
			{
				TournamentData tournamentData = apdat_.tournamentData_[index];
				tournamentData.paramI_[3] = BitUtil.Off(tournamentData.paramI_[3], 1);
				tournamentData.paramI_[3] = BitUtil.Off(tournamentData.paramI_[3], 2);
			}
		}

		public void Update_clubIncome()
		{
			this.paramS_[0] = string.Empty;
			int num1 = this.paramI_[23];
			this.semesterReportP_[2][1] = 0;
			this.semesterReportP_[3][1] = this.paramI_[23];
			this.paramS_[0] += "ch1 total = " + num1 + ", その他：" + AppData.CommaSeparate(this.paramI_[23]) + "円\n";
			int num2 = 0;
			int num3 = 0;
			for (int index = 0; index < 2; ++index)
			{
				int num4 = GameUtil.RateConvert(-4 + (index == 0 ? this.semesterReportP_[0][5] : this.playerDataList_.Size()), 0, 10, 0, 2000, false);
				int num5 = num4 - num4 % 10;
				if (index == 0)
					num2 = num5;
				else if (index == 1)
					num3 = num5;
				if (index == 1)
				{
					this.semesterReportP_[2][5] = this.playerDataList_.Size();
					this.semesterReportP_[3][5] = num3;
					this.semesterReportP_[4][5] = this.playerDataList_.Size() - this.semesterReportP_[0][5];
					this.semesterReportP_[5][5] = num3 - num2;
				}
			}
			int num6 = num1 + num3;
			this.paramS_[0] += "ch1 total = " + num6 + ", 選手数(" + this.playerDataList_.Size() + "人, +" + (this.playerDataList_.Size() - this.semesterReportP_[0][5]) + ")：" + AppData.CommaSeparate(num3) + "円(+" + AppData.CommaSeparate(num3 - num2) + "円)\n";
			int num7 = 0;
			int num8 = 0;
			for (int index = 0; index < 2; ++index)
			{
				int num4 = GameUtil.RateConvert(-30 + (index == 0 ? this.semesterReportP_[0][2] : this.Get_teamParam(6, new int[0])), 0, 100, 0, 300, false);
				int num5 = AppData.ClampMin(num4 - num4 % 10, 0);
				if (index == 0)
					num7 = num5;
				else if (index == 1)
					num8 = num5;
				if (index == 1)
				{
					this.semesterReportP_[2][2] = this.Get_teamParam(6, new int[0]);
					this.semesterReportP_[3][2] = num8;
					this.semesterReportP_[4][2] = this.Get_teamParam(6, new int[0]) - this.semesterReportP_[0][2];
					this.semesterReportP_[5][2] = num8 - num7;
				}
			}
			int num9 = num6 + num8;
			this.paramS_[0] += "ch1 total = " + num9 + ", ファン(" + this.Get_teamParam(6, new int[0]) + "人, +" + (this.Get_teamParam(6, new int[0]) - this.semesterReportP_[0][2]) + ")：" + AppData.CommaSeparate(num8) + "円(+" + AppData.CommaSeparate(num8 - num7) + "円)\n";
			int num10 = 0;
			int num11 = 0;
			for (int index = 0; index < 2; ++index)
			{
				int num4 = GameUtil.RateConvert(-10 + (index == 0 ? this.semesterReportP_[0][3] : this.Get_teamParam(2, new int[0])), 0, 100, 0, 300, false);
				int num5 = AppData.ClampMin(num4 - num4 % 10, 0);
				if (index == 0)
					num10 = num5;
				else if (index == 1)
					num11 = num5;
				if (index == 1)
				{
					this.semesterReportP_[2][3] = this.Get_teamParam(2, new int[0]);
					this.semesterReportP_[3][3] = num11;
					this.semesterReportP_[4][3] = this.Get_teamParam(2, new int[0]) - this.semesterReportP_[0][3];
					this.semesterReportP_[5][3] = num11 - num10;
				}
			}
			int num12 = num9 + num11;
			this.paramS_[0] += "ch1 total = " + num12 + ", 知名度(" + this.Get_teamParam(2, new int[0]) + "pt, +" + (this.Get_teamParam(2, new int[0]) - this.semesterReportP_[0][3]) + ")：" + AppData.CommaSeparate(num11) + "円(+" + AppData.CommaSeparate(num11 - num10) + "円)\n";
			int num13 = 0;
			int num14 = 0;
			for (int index = 0; index < 2; ++index)
			{
				int num4 = GameUtil.RateConvert(-6 + (index == 0 ? this.semesterReportP_[0][6] : this.schoolManager_.tenantList_.Size()), 0, 10, 0, 500, false);
				int num5 = num4 - num4 % 10;
				if (index == 0)
					num13 = num5;
				else if (index == 1)
					num14 = num5;
				if (index == 1)
				{
					this.semesterReportP_[2][6] = this.schoolManager_.tenantList_.Size();
					this.semesterReportP_[3][6] = num14;
					this.semesterReportP_[4][6] = this.schoolManager_.tenantList_.Size() - this.semesterReportP_[0][6];
					this.semesterReportP_[5][6] = num14 - num13;
				}
			}
			int num15 = num12 + num14;
			this.paramS_[0] += "ch1 total = " + num15 + ", 施設数(" + this.schoolManager_.tenantList_.Size() + "個, +" + (this.schoolManager_.tenantList_.Size() - this.semesterReportP_[0][6]) + ")：" + AppData.CommaSeparate(num14) + "円(+" + AppData.CommaSeparate(num14 - num13) + "円)\n";
			for (int index1 = 0; index1 < 4; ++index1)
			{
				int num4 = 0;
				int num5 = 0;
				for (int index2 = 0; index2 < 2; ++index2)
				{
					int researchLv = index2 == 0 ? this.semesterReportP_[0][7 + index1] : this.Get_researchSchoolPoint_lv(index1);
					int addValue = 0;
					if (index1 == 0)
					{
						for (int index3 = 2; index3 <= researchLv; ++index3)
							addValue += SchoolPointLvUpData.Get_schoolPointLvUp_addValue(0, index3);
					}
					addValue -= addValue % 10;
					if (index2 == 0)
						num4 = addValue;
					else if (index2 == 1)
						num5 = addValue;
					if (index2 == 1)
					{
						this.semesterReportP_[2][7 + index1] = this.Get_researchSchoolPoint_lv(index1);
						this.semesterReportP_[3][7 + index1] = num5;
						this.semesterReportP_[4][7 + index1] = this.Get_researchSchoolPoint_lv(index1) - this.semesterReportP_[0][7 + index1];
						this.semesterReportP_[5][7 + index1] = num5 - num4;
					}
				}
				num15 += num5;
				this.paramS_[0] += "ch1 total = " + num15 + ", 4ﾎﾟｲﾝﾄ_" + index1 + "(" + this.Get_researchSchoolPoint_value(index1) + "pt, +" + (this.Get_researchSchoolPoint_value(index1) - this.semesterReportP_[0][7 + index1]) + ")：" + AppData.CommaSeparate(num5) + "円(+" + AppData.CommaSeparate(num5 - num4) + "円)\n";
			}
			int num16 = 0;
			int num17 = 0;
			for (int index = 0; index < 2; ++index)
			{
				int num4 = 0;
				int num5 = 0;
				if (index == 0)
				{
					num4 = this.semesterReportP_[0][11];
					num5 = this.semesterReportP_[1][11];
				}
				else
				{
					foreach (SponsorData sponsorData in apdat_.sponsorData_)
					{
						if (sponsorData.IsContract())
						{
							++num4;
							num5 += sponsorData.addClubIncome_;
						}
					}
				}
				if (index == 0)
					num16 = num5;
				else if (index == 1)
					num17 = num5;
				if (index == 1)
				{
					this.semesterReportP_[2][11] = num4;
					this.semesterReportP_[3][11] = num17;
					this.semesterReportP_[4][11] = num4 - this.semesterReportP_[0][11];
					this.semesterReportP_[5][11] = num17 - num16;
				}
			}
			int num18 = num15 + num17;
			this.paramS_[0] += "ch1 total = " + num18 + ", スポンサー(xxx個, )：" + AppData.CommaSeparate(num17) + "円(+" + AppData.CommaSeparate(num17 - num16) + "円)\n";
			int num19 = 0;
			int num20 = 0;
			for (int index = 0; index < 2; ++index)
			{
				if (index == 0)
					num19 = 0;
				else if (index == 1)
					num20 = 0;
				if (index == 1)
				{
					this.semesterReportP_[2][4] = this.Get_sumClever();
					this.semesterReportP_[3][4] = num20;
					this.semesterReportP_[4][4] = this.Get_sumClever() - this.semesterReportP_[0][4];
					this.semesterReportP_[5][4] = num20 - num19;
				}
			}
			int num21 = num18 + num20;
			this.paramS_[0] += "ch1 total = " + num21 + ", かしこさ(" + this.Get_sumClever() + ", +" + (this.Get_sumClever() - this.semesterReportP_[0][4]) + ")：" + AppData.CommaSeparate(num20) + "円(+" + AppData.CommaSeparate(num20 - num19) + "円)\n";
			int num22 = 0;
			foreach (TournamentData tournamentData in apdat_.tournamentData_)
			{
				if (BitUtil.Check(tournamentData.paramI_[3], 1))
					num22 += tournamentData.addClubIncome_;
			}
			int num23 = num21 + num22;
			this.paramI_[23] += num22;
			this.paramS_[0] += "ch1 total = " + num23 + ", 大会 = " + num22 + "\n";
			this.paramI_[22] = num23;
			this.paramS_[0] += "ch99 total = " + num23 + "\n";
		}

		public void Regist_actClubActivityDataList(ClubActivityData clubActivityData)
		{
			this.actClubActiivtyDataList_.Add(clubActivityData);
		}

		public void Clear_actClubActivityDataList()
		{
			if (this.actClubActiivtyDataList_.Size() <= 0)
				return;
			this.actClubActiivtyDataList_.RemoveAllElements();
		}

		public void Proc_setPracticeBodyImg()
		{
			for (int index = 0; index < apdat_.playerData_.Length; ++index)
			{
				PlayerData playerData = apdat_.playerData_[index];
				playerData.Proc_changeBodyImg(1);
			}
		}

		public void Cancel_schoolPointLvUpEvent()
		{
			if (!MyConfig.DEBUG_CMD)
				return;
			for (int index1 = 0; index1 < 4; ++index1)
			{
				int num1 = this.Get_researchSchoolPoint_lv(index1);
				int index2 = AppData.Clamp(num1, 0, apdat_.schoolPointLvUpData_.Length - 1);
				SchoolPointLvUpData pointLvUpData = apdat_.schoolPointLvUpData_[index2];
				int num2 = 0;
				if (index1 == 0)
					num2 = 1;
				else if (index1 == 1)
					num2 = 2;
				else if (index1 == 2)
					num2 = 4;
				else if (index1 == 3)
					num2 = 8;
				pointLvUpData.paramI_[0] = BitUtil.On(pointLvUpData.paramI_[0], num2);
			}
		}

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
				if (apdat_.tournamentData_[this.tournamentEntryList_.ElementAt(index)[0]].IsTournamentFormal())
					return true;
			}
			return false;
		}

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

		public int Get_sumClever()
		{
			int num = 0;
			for (int index = 0; index < this.playerDataList_.Size(); ++index)
			{
				PlayerData at = this.playerDataList_.ElementAt(index);
				if (at.state_ == 1 || at.IsManagerData() || at.IsPasserData())
					num += at.Get_paramStatus(7);
			}
			return num;
		}

		public int Get_stamemParamAverage()
		{
			int num1 = 0;
			for (int index = 0; index < this.startMemberData_order_.Length; ++index)
			{
				PlayerData playerData = this.startMemberData_order_[index];
				if (playerData != null)
				{
					for (int paramStatusId = 0; paramStatusId < 8; ++paramStatusId)
						num1 += playerData.Get_paramStatus(paramStatusId);
				}
			}
			int num2 = num1 / 8 / this.startMemberData_order_.Length;
			return num2;
		}

		public object Get_teamParam_matchInfo(int teamParam_matchInfo_id, int tempValue)
		{
			if (teamParam_matchInfo_id == 0)
			{
				int num = 0;
				for (int index = 0; index < this.startMemberData_order_.Length; ++index)
				{
					PlayerData playerData = this.startMemberData_order_[index];
					if (playerData != null)
					{
						num += playerData.Get_paramStatus(1);
						num += playerData.Get_paramStatus(2);
					}
				}
				int num1 = num / 2 / this.startMemberData_order_.Length;
				return PlayerData.Get_rank_param(num1);
			}
			if (teamParam_matchInfo_id == 1)
			{
				int index1 = tempValue;
				int num = 0;
				int num1 = 0;
				for (int index2 = 0; index2 < this.startMemberData_order_.Length; ++index2)
				{
					PlayerData playerData = this.startMemberData_order_[index2];
					if (playerData != null)
					{
						int num2 = playerData.Get_deffenceId();
						if (index1 != 0)
						{
							if (index1 == 1)
							{
								if (num2 != 0)
									continue;
							}
							else if (index1 == 2)
							{
								if (num2 != 1)
									continue;
							}
							else if (index1 == 3)
							{
								switch (num2)
								{
								case 2:
								case 3:
								case 4:
								case 5:
									break;
								default:
									continue;
								}
							}
							else if (index1 == 4 && (num2 != 6 && num2 != 7 && num2 != 8))
								continue;
						}
						num += playerData.Get_lv(index1);
						++num1;
					}
				}
				if (num1 == 0)
					return 1;
				int num3 = num / num1;
				return num3;
			}
			if (teamParam_matchInfo_id == 2)
			{
				int num1 = 0;
				int num2 = 0;
				for (int index = 0; index < this.startMemberData_order_.Length; ++index)
				{
					PlayerData playerData = this.startMemberData_order_[index];
					if (playerData != null)
					{
						num1 += playerData.Get_allRecord(7);
						num2 += playerData.Get_allRecord(8);
					}
				}
				float num3 = num1 <= 0 ? 0.0f : (float) num2 / (float) num1;
				return num3;
			}
			if (teamParam_matchInfo_id == 3)
			{
				int num = 0;
				for (int index = 0; index < this.startMemberData_order_.Length; ++index)
				{
					PlayerData playerData = this.startMemberData_order_[index];
					if (playerData != null)
						num += playerData.Get_allRecord(10);
				}
				return num;
			}
			if (teamParam_matchInfo_id == 4)
			{
				int num = 0;
				for (int index = 0; index < this.startMemberData_order_.Length; ++index)
				{
					PlayerData playerData = this.startMemberData_order_[index];
					if (playerData != null)
						num += playerData.Get_allRecord(9);
				}
				return num;
			}
			if (teamParam_matchInfo_id == 5)
			{
				int num1 = this.startMemberData_deffence_[0] != null ? this.startMemberData_deffence_[0].Get_lv(1) : 0;
				int num2 = this.startMemberData_deffence_[1] != null ? this.startMemberData_deffence_[1].Get_lv(2) : 0;
				int num3 = 0;
				int num4 = 0;
				for (int index = 0; index < 4; ++index)
				{
					int num5 = 2 + index;
					if (this.startMemberData_deffence_[num5] != null)
						num3 += this.startMemberData_deffence_[num5].Get_lv(3);
				}
				num4 = num3 / 4;
				int num6 = 0;
				for (int index = 0; index < 3; ++index)
				{
					int num5 = 6 + index;
					if (this.startMemberData_deffence_[num5] != null)
						num6 += this.startMemberData_deffence_[num5].Get_lv(4);
				}
				int num7 = num6 / 3;
				int num8 = Graph.Easing(0, 1000, 54, (num1 + num2 + num7 + num4) / 4, 60);
				return PlayerData.Get_rank_param(num8);
			}
			if (teamParam_matchInfo_id != 6)
				return null;
			PlayerData pitcherData = this.Get_pitcherData();
			int num9 = 0;
			if (pitcherData != null)
			{
				num9 += pitcherData.Get_paramStatus(4);
				num9 += pitcherData.Get_paramStatus(5);
				num9 += pitcherData.Get_paramStatus(6);
			}
			int num10 = num9 / 3;
			return PlayerData.Get_rank_param(num10);
		}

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

		public void Add_schoolYear()
		{
			for (int index = 0; index < this.playerDataList_.Size(); ++index)
			{
				PlayerData at = this.playerDataList_.ElementAt(index);
				at.Add_schoolYear();
			}
			this.Get_managerData().Add_schoolYear();
			apdat_.AddPopupMessage(26, (string) null, new int[0]);
		}
	}
}
