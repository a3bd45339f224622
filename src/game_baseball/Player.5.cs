using System;
using bririlin.unity.graphics;
using bririlin.unity.ui;
using bririlin.unity.util;
using data;
using form;
using game;
using game_soccer;
using java.util;
using main;
using cfg;

namespace game_baseball
{
	public partial class Player
	{
		public void Draw_addExp(Graphics g, int ox, int oy)
		{
			if (schoolParamI_[20] == 0 || schoolParamI_[20] == 1)
			{
				return;
			}
			int num = 0;
			int num2 = 0;
			int num5 = schoolParamI_[24];
			int num6 = schoolParamI_[25];
			PlayerData playerData = GetPlayerData();
			int lv = schoolParamI_[22];
			int num7 = schoolParamI_[23];
			int num8 = 20 + AppData.GetFig(lv) * 5;
			Image image = apdat_.resBaseball_.img[241];
			for (int i = 0; i < 4; i++)
			{
				if (i == 0)
				{
					num = ox - image.GetWidth() / 2;
					num2 = oy - 21 - image.GetHeight();
				}
				else if (i == 1)
				{
					num = ox - image.GetWidth() / 2 + 2;
					num2 = oy - 21 - image.GetHeight() + 6;
				}
				else if (i == 2)
				{
					num = ox;
					num2 = oy - 21 - image.GetHeight() + 12;
				}
				else if (i == 3)
				{
					if (num5 == 0)
					{
						continue;
					}
					num = ox;
					num2 = oy - 21 - 22;
				}
				if (i == 0)
				{
					g.DrawImage(image, (float)num, (float)num2);
				}
				else if (i == 1)
				{
					int i2 = GameUtil.RateConvert(playerData.Get_exp(num6), 0, PlayerData.Get_nextLvUpExp(playerData.Get_lv(num6)), 0, 100, true);
					if (playerData.Get_lv(num6) == 99)
					{
						i2 = 100;
					}
					int num10 = 0;
					if (num6 == 0)
					{
						num10 = 0;
					}
					else if (num6 == 1)
					{
						num10 = 3;
					}
					else if (num6 == 2)
					{
						num10 = 4;
					}
					else if (num6 == 3)
					{
						num10 = 2;
					}
					else if (num6 == 4)
					{
						num10 = 1;
					}
					UserData.Draw_meter(g, num, num2, 23, new int[]
					{
						i2,
						num10
					});
				}
				else if (i == 2)
				{
					g.DrawImage(apdat_.resBaseball_.img[174], (float)(num - num8 / 2), (float)num2);
					apdat_.Draw_plusValue(g, num + num8 / 2, num2, (long)num7, 14, 4, 10, 0);
					PlayerData.Draw_lvParamStr(g, num - 11, num2 - 17, num6);
				}
				else if (i == 3)
				{
					int num11 = 0;
					int num12 = Player.GETEXP_LVUP_TIME[Player.GETEXP_LVUP_TIME.Length - 1] - num5;
					for (int j = 0; j < Player.GETEXP_LVUP_TIME.Length; j++)
					{
						if (num12 < Player.GETEXP_LVUP_TIME[j] || j == Player.GETEXP_LVUP_TIME.Length - 1)
						{
							num11 = j % 2;
							break;
						}
					}
					apdat_.DrawSeb(g, num - 11, num2 + 4, apdat_.resBaseball_.seb[88], apdat_.resBaseball_.img[234], num11);
				}
			}
		}

		public void Init_schoolStudy()
		{
			int num = Player.SCHOOLSTUDY_STUDY_NORMALRATE;
			int num2 = 0;
			Change_schoolStudyState(1);
			for (int i = 0; i < 3; i++)
			{
				int num3 = (GameUtil.Random(100) < num) ? 0 : 1;
				schoolParamI_[31 + i] = num3;
				num2 += ((num3 == 0) ? 33 : 0);
			}
			for (int j = 0; j < Player.SCHOOLSTUDY_RESULT_ARY.Length; j++)
			{
				Player.SCHOOLSTUDY_RESULT_ARY[j] = GameUtil.RateConvert(num2, 0, 100, Player.SCHOOLSTUDY_RESULT_DATA[0][j], Player.SCHOOLSTUDY_RESULT_DATA[1][j], true);
			}
			schoolParamI_[34] = GameUtil.GetAryRateIndex2(Player.SCHOOLSTUDY_RESULT_ARY);
			if (GetPlayerData().Is_haveHomework())
			{
				schoolParamI_[34] = 2;
			}
			int num4 = udat_.Get_practice_amountLv();
			int num5 = 0;
			if (schoolParamI_[34] == 1)
			{
				num5 = GameUtil.RateConvert(num4, 0, UserData.PRACTICE_AMOUNTLV_NAME.Length - 1, 3, 1, true);
			}
			else if (schoolParamI_[34] == 0)
			{
				num5 = GameUtil.RateConvert(num4, 0, UserData.PRACTICE_AMOUNTLV_NAME.Length - 1, 5, 2, true);
			}
			else if (schoolParamI_[34] == 2)
			{
				num5 = GameUtil.RateConvert(num4, 0, UserData.PRACTICE_AMOUNTLV_NAME.Length - 1, 7, 3, true);
			}
			if (GetPlayerData().Is_haveHomework())
			{
				num5 *= 2;
			}
			if (GameUtil.Random(100) < 50)
			{
				num5 = AppData.Clamp(num5 + GameUtil.Random(3) - 1, 0, 20);
			}
			schoolParamI_[35] = num5;
		}

		public bool Update_schoolStudy()
		{
			if (schoolParamI_[29] == 0)
			{
				return false;
			}
			schoolParamI_[30]++;
			int num = Player.SCHOOLSTUDY_ANIME_TIME[schoolParamI_[29]];
			if (schoolParamI_[29] == 2)
			{
				num = Player.SCHOOLSTUDY_STUDYTYPE_TIME[schoolParamI_[31]];
			}
			else if (schoolParamI_[29] == 3)
			{
				num = Player.SCHOOLSTUDY_STUDYTYPE_TIME[schoolParamI_[32]];
			}
			else if (schoolParamI_[29] == 4)
			{
				num = Player.SCHOOLSTUDY_STUDYTYPE_TIME[schoolParamI_[33]];
			}
			if (GetPlayerData().Is_haveHomework() && (schoolParamI_[29] == 2 || schoolParamI_[29] == 3 || schoolParamI_[29] == 4))
			{
				int num2 = 0;
				if (schoolParamI_[29] == 2)
				{
					num2 = schoolParamI_[31];
				}
				else if (schoolParamI_[29] == 3)
				{
					num2 = schoolParamI_[32];
				}
				else if (schoolParamI_[29] == 4)
				{
					num2 = schoolParamI_[33];
				}
				int num3 = Player.SCHOOLSTUDY_STUDYTYPE_HOMEWORK_TERM[num2];
				int num4 = (num2 == 0) ? 5 : 2;
				bool flag = GameUtil.Random(1000) < num4;
				bool flag2 = schoolParamI_[30] % num3 == 1 || flag;
				if (flag2)
				{
					GetPlayerData().paramI_[48] = AppData.ClampMin(GetPlayerData().paramI_[48] - 1, 0);
					if (GetPlayerData().paramI_[48] == 0)
					{
						schoolParamI_[29] = 4;
						schoolParamI_[30] = num;
					}
				}
			}
			if (schoolParamI_[30] >= num)
			{
				int num5 = (schoolParamI_[29] < Player.SCHOOLSTUDY_ANIME_TIME.Length - 1) ? (schoolParamI_[29] + 1) : 0;
				if (GetPlayerData().Is_haveHomework() && (schoolParamI_[29] == 2 || schoolParamI_[29] == 3 || schoolParamI_[29] == 4))
				{
					if (!apdat_.frmBaseball_.Is_timeJudge(0))
					{
						num5 = 0;
					}
					if (num5 == 5)
					{
						num5 = 2;
						for (int i = 0; i < 3; i++)
						{
							int num6 = (GameUtil.Random(100) < Player.SCHOOLSTUDY_STUDY_NORMALRATE) ? 0 : 1;
							schoolParamI_[31 + i] = num6;
						}
					}
				}
				Change_schoolStudyState(num5);
				if (num5 == 0)
				{
					PlayerData playerData = GetPlayerData();
					playerData.Add_paramStatus(7, schoolParamI_[35]);
					if (!GetPlayerData().Is_haveHomework())
					{
						GetPlayerData().paramI_[49] = 0;
					}
					return true;
				}
			}
			return false;
		}

		private void Change_schoolStudyState(int nextState)
		{
			schoolParamI_[29] = nextState;
			schoolParamI_[30] = 0;
		}

		public void Draw_schoolStudy(Graphics g, int ox, int oy)
		{
			if (schoolParamI_[29] == 0)
			{
				return;
			}
			int num = 0;
			int num2 = 0;
			PlayerData playerData = GetPlayerData();
			if (playerData.IsPasserData())
			{
				Set_passerParam(schoolParamI_[16], schoolParamI_[17]);
			}
			bool flag = IsCharaTypeSchoolTeacher();
			bool flag2 = apdat_.GetSeason() == 1;
			int num3 = (!playerData.IsPasserData()) ? playerData.GetGender() : schoolParamI_[18];
			int num4 = 227 + ((num3 == 1) ? 2 : 0) + ((!flag2) ? 0 : -1);
			int num5 = 0;
			int num6 = BitUtil.On(0, 2560);
			int num7 = 0;
			int num8 = CharaAnimeData.Get_charaAnimeData(0).id_ + 1;
			int num9 = 0;
			int num10 = 0;
			int num11 = 0;
			int num12 = 0;
			int num13 = 0;
			int num14 = schoolParamI_[29];
			int num15 = schoolParamI_[30];
			if (num14 == 1)
			{
				num5 = 4;
			}
			else if (num14 == 2 || num14 == 3 || num14 == 4)
			{
				for (int i = 0; i < 3; i++)
				{
					if (num14 == 2 + i)
					{
						num11 = 38;
						if (schoolParamI_[31 + i] == 0)
						{
							num5 = num15 % 8 / 4;
							num9 = num15 % 12 / 4;
							num12 = num15 % 12 / 6;
						}
						else if (schoolParamI_[31 + i] == 1)
						{
							num5 = ((num15 % 24 / 12 == 0) ? 2 : 3);
							num6 = BitUtil.On(num6, FLAG_FACE_BOW);
							num7 = ((num15 % 24 / 12 == 0) ? 1 : 2);
							num12 = num15 % 20 / 10;
						}
						int num16 = Player.SCHOOLSTUDY_STUDYTYPE_TIME[schoolParamI_[31 + i]];
						int num17 = 0 + 33 * i;
						int num18 = 33 + 33 * i + ((i == 2) ? 1 : 0);
						num10 = GameUtil.RateConvert(num15, 0, num16, num17, num18, true);
						break;
					}
				}
			}
			else if (num14 == 5)
			{
				num5 = 4;
				num10 = 100;
			}
			else if (num14 == 6)
			{
				if (schoolParamI_[34] == 0)
				{
					num5 = 4;
				}
				else if (schoolParamI_[34] == 1)
				{
					num5 = 6;
					num6 = BitUtil.On(num6, FLAG_FACE_BOW);
				}
				else if (schoolParamI_[34] == 2)
				{
					num5 = 5;
					num11 = 9;
					num12 = 1;
					num13 = BitUtil.On(num13, 8192);
				}
				num10 = 100;
			}
			for (int j = 0; j < 6; j++)
			{
				int num19 = j;
				if (num14 >= 6)
				{
					if (j == 1)
					{
						num19 = 2;
					}
					else if (j == 2)
					{
						num19 = 1;
					}
				}
				if (num19 == 0)
				{
					num = ox;
					num2 = oy;
				}
				else if (num19 == 1)
				{
					if (flag)
					{
						continue;
					}
					num = ox + 4;
					num2 = oy - 2;
				}
				else if (num19 == 2)
				{
					num = ox + 21;
					num2 = oy + 17 + num7;
					if (flag)
					{
						num2 = oy + 17;
					}
				}
				else if (num19 == 3)
				{
					if (flag)
					{
						continue;
					}
					if (num14 >= 6)
					{
						continue;
					}
					num = ox - 2;
					num2 = oy - 8;
				}
				else if (num19 == 4)
				{
					if (num14 >= 6)
					{
						continue;
					}
					num = ox + 2;
					num2 = oy + 23;
				}
				else if (num19 == 5)
				{
					if (num14 < 6)
					{
						continue;
					}
					num = ox - 2;
					num2 = oy + 16;
				}
				if (num19 == 0)
				{
					int rn = (!flag) ? 225 : 275;
					g.DrawImage(apdat_.resBaseball_.img[rn], (float)num, (float)num2);
				}
				else if (num19 == 1)
				{
					apdat_.DrawSeb(g, num, num2, apdat_.resBaseball_.seb[85], apdat_.resBaseball_.img[num4], num5);
				}
				else if (num19 == 2)
				{
					if (flag)
					{
						SubForm.Draw_windowChara_sebF(g, 0, num11, 0, num12, num - 3 - 5, num2 + 2, num13);
					}
					else
					{
						Draw_subWindow(g, num, num2, apdat_.charaAnimeData_[num8], 0, playerData, num6);
					}
				}
				else if (num19 == 3)
				{
					int num20 = playerData.paramI_[48];
					int num21 = playerData.paramI_[49];
					if (playerData.Is_haveHomework() || num21 > 0)
					{
						num10 = GameUtil.RateConvert(num20, num21, 0, 0, 100, true);
						int num22 = 2 - AppData.Clamp(num20 * 100 / num21 / 33, 0, 2);
						if (num20 > 0)
						{
							apdat_.DrawSeb(g, num + 1, num2, apdat_.resBaseball_.seb[124], apdat_.resBaseball_.img[334], num22);
						}
						apdat_.DrawNumImage(g, 14, (long)num20, num + 10, num2 + 12, 0, 4);
					}
					else
					{
						apdat_.DrawSeb(g, num, num2, apdat_.resBaseball_.seb[86], apdat_.resBaseball_.img[231], num9);
					}
				}
				else if (num19 == 4)
				{
					int num23 = playerData.paramI_[48];
					int num24 = playerData.paramI_[49];
					if (playerData.Is_haveHomework() || num24 > 0)
					{
						num10 = GameUtil.RateConvert(num23, num24, 0, 0, 100, true);
						UserData.Draw_meter(g, num, num2, 21, new int[]
						{
							num10
						});
					}
					else
					{
						UserData.Draw_meter(g, num, num2, 20, new int[]
						{
							num10
						});
					}
				}
				else if (num19 == 5)
				{
					PlayerData.Draw_paramStatusIcon(g, num, num2, 7);
					int num25 = 0;
					int num26 = schoolParamI_[35];
					if (num26 > 0)
					{
						num25 = -(int)GameUtil.GetParabolaValue(3f, 4, num15);
					}
					apdat_.Draw_plusValue(g, num + 33, num2 + 4 + num25, (long)num26, 4, 4);
				}
			}
		}

		public static void Draw_schoolStudy2(Graphics g, int ox, int oy, int updateCnt, PlayerData playerData)
		{
			int num = 0;
			int num2 = 0;
			bool flag = apdat_.GetSeason() == 1;
			int num3 = playerData.GetGender();
			int num4 = 227 + ((num3 == 1) ? 2 : 0) + ((!flag) ? 0 : -1);
			int num5 = 0;
			int num6 = BitUtil.On(0, 2560);
			int num7 = 0;
			int num8 = CharaAnimeData.Get_charaAnimeData(0).id_ + 1;
			num5 = (updateCnt % 8 / 4);
			for (int i = 0; i < 6; i++)
			{
				int num11 = i;
				if (num11 == 1)
				{
					num = ox + 4;
					num2 = oy - 2;
				}
				else if (num11 == 2)
				{
					num = ox + 21;
					num2 = oy + 17 + num7;
				}
				if (num11 == 1)
				{
					apdat_.DrawSeb(g, num, num2, apdat_.resBaseball_.seb[85], apdat_.resBaseball_.img[num4], num5);
				}
				else if (num11 == 2)
				{
					Draw_subWindow(g, num, num2, apdat_.charaAnimeData_[num8], 0, playerData, num6);
				}
			}
		}

		public void Draw_cursorInfo(Graphics g, int ox, int oy)
		{
			if (!apdat_.camera.Is_drawAbleCursor() || apdat_.camera.subPlayer_ == null || apdat_.camera.subPlayer_.paramI_[3] != paramI_[3] || !apdat_.frmBaseball_.IsTopForm() || (!apdat_.camera.subPlayer_.IsCharaTypeSchoolPlayer() && !apdat_.camera.subPlayer_.IsCharaTypeSchoolManager() && !apdat_.camera.subPlayer_.IsCharaTypeSchoolPasser()))
			{
				return;
			}
			Image img_back = apdat_.resBaseball_.img[249];
			string name = string.Empty;
			int schoolYear = 1;
			bool isPasser = false;
			if (IsCharaTypeSchoolManager())
			{
				ManagerData managerData = udat_.Get_managerData();
				name = managerData.GetFullName();
				schoolYear = managerData.paramI_[0];
			}
			else if (IsCharaTypeSchoolTeacher())
			{
				name = Language.LT("監督", string.Empty);
				isPasser = true;
			}
			else if (IsCharaTypeSchoolPasser())
			{
				name = Language.LT("生徒", string.Empty);
				isPasser = true;
			}
			else
			{
				PlayerData playerData = GetPlayerData();
				name = playerData.GetFullName();
				schoolYear = playerData.paramI_[18];
			}
			Font font = g.GetFont(null);
			int fontSize = 10;
			int len_ = SubForm.Get_strLen(g, name, fontSize);
			int len = (!isPasser) ? (24 + len_ + 2 + 11 + 2) : (7 + len_ + 4 + 3);
			int dx = 0;
			int dy = 0;
			balloon_.Text = string.Empty;
			balloon_.TextColor = AppData.COLOR_FUKIDASHI1;
			balloon_.SetShadow(true, AppData.COLOR_FUKIDASHI2);
			balloon_.SetSpace(0, 0, 0, 0, delegate(Graphics gra, float y, RectangleF left, RectangleF right)
			{
				gra.ClearClip();
				int num = ox + (int)left.right - len / 2;
				int num2 = oy + (int)left.top - 45;
				apdat_.Draw_extendImg_yoko(gra, img_back, num, num2, len, 19, 0, 0, 5, 19, 5, 0, 86, 19, 90, 0, 6, 19);
				gra.DrawImage(apdat_.resBaseball_.img[251], (float)(num + len / 2 - 3 + 1), (float)(num2 + 30 - 12));
				for (int j = 0; j < 3; j++)
				{
					if (j == 0)
					{
						if (isPasser)
						{
							continue;
						}
						dx = num + 3;
						dy = num2 + 3;
					}
					else if (j == 1)
					{
						if (isPasser)
						{
							dx = num + 3 + 4;
							dy = num2 + 3 + 1;
						}
						else
						{
							dx = num + 3 + 21;
							dy = num2 + 3 + 1;
						}
					}
					else if (j == 2)
					{
						if (isPasser)
						{
							continue;
						}
						dx = num + len - 13;
						dy = num2 + 2;
					}
					if (j == 0)
					{
						SubForm.Draw_schoolYear(gra, dx, dy, schoolYear);
					}
					else if (j == 1)
					{
						SubForm.DrawString2_shadow(gra, name, dx, dy, AppData.COLOR_WHITE, Graphics.GetColorOfRGB(11, 105, 179), fontSize, 1);
					}
					else if (j == 2 && IsCharaTypeSchoolPlayer())
					{
						PlayerData playerData2 = GetPlayerData();
						int num3 = playerData2.Get_physicalRate(false);
						UserData.Draw_meter(gra, dx, dy, 4, new int[]
						{
							num3
						});
					}
				}
			});
			balloon_.Draw(g, 0f, 19f);
		}

		public void Draw_cursorInfo_match(Graphics g, int ox, int oy)
		{
			if (!udat_.IsMatchForm() || gameManager_.IsDigest())
			{
				return;
			}
			bool flag = false;
			if (apdat_.camera.subPlayer_ != null && apdat_.camera.subPlayer_.paramI_[2] == paramI_[2])
			{
				if (apdat_.camera.Is_drawAbleCursor())
				{
					flag = true;
				}
			}
			else if (gameManager_.paramI_[16] > 0)
			{
				if (team_.IsOffenceTern())
				{
					for (int i = 0; i < team_.offencePlayerList_.Size(); i++)
					{
						Player player = team_.offencePlayerList_.ElementAt(i);
						if (paramI_[2] == player.paramI_[2])
						{
							flag = true;
							break;
						}
					}
				}
				else
				{
					for (int j = 0; j < team_.deffencePlayerAry_.Length; j++)
					{
						Player player2 = team_.deffencePlayerAry_[j];
						if (paramI_[2] == player2.paramI_[2])
						{
							flag = true;
							break;
						}
					}
				}
			}
			if (!flag)
			{
				return;
			}
			bool flag2 = team_.IsOffenceTern();
			PlayerData playerData = GetPlayerData();
			if (playerData.Is_cpuData())
			{
				return;
			}
			Image image = apdat_.resBaseball_.img[250];
			string name = playerData.GetName1();
			int i2 = paramI_[4] + 1;
			int lvParam_indexId = (!flag2) ? playerData.Get_lvParam_indexId() : 0;
			int num = playerData.Get_lv(lvParam_indexId);
			bool flag3 = true;
			Font font = g.GetFont(null);
			int num2 = 11;
			int val = AppData.ClampMin(SubForm.Get_strLen(g, name, num2), num2 * 2);
			int len = (!flag2) ? (38 + val + 5) : (29 + val + 5);
			if (flag3)
			{
				len += 10;
			}
			int dx = 0;
			int dy = 0;
			int ox2 = 0;
			int oy2 = 0;
			int num3 = ox + ox2 - len / 2;
			int num4 = oy + oy2 - 58;
			apdat_.Draw_extendImg_yoko(g, image, num3, num4, len, 31, 0, 0, 5, 31, 5, 0, 95, 31, 100, 0, 5, 31);
			g.DrawImage(apdat_.resBaseball_.img[251], (float)(num3 + len / 2 - 3 + 1), (float)(num4 + 31 - 1));
			for (int j = 0; j < 3; j++)
			{
				if (j == 0)
				{
					if (flag2)
					{
						dx = num3 + 2;
						dy = num4 + 3;
					}
					else
					{
						dx = num3 + 2;
						dy = num4 + 2;
					}
				}
				else if (j == 1)
				{
					if (flag2)
					{
						dx = num3 + 26 + (val + 8) / 2;
						dy = num4 + 4;
					}
					else
					{
						dx = num3 + 35 + (val + 8) / 2;
						dy = num4 + 4;
					}
				}
				else if (j == 2)
				{
					if (!flag3)
					{
						continue;
					}
					if (flag2)
					{
						dx = num3 + len - 10;
						dy = num4 + 4;
					}
					else
					{
						dx = num3 + len - 10;
						dy = num4 + 4;
					}
				}
				if (j == 0)
				{
					if (flag2)
					{
						SubForm.Draw_battingOrder(g, dx, dy, i2);
					}
					else
					{
						SubForm.Draw_icon(g, dx, dy, 5, playerData.Get_deffenceId(), new int[0]);
					}
				}
				else if (j == 1)
				{
					SubForm.DrawString2_shadow(g, name, dx, dy, AppData.COLOR_WHITE, Graphics.GetColorOfRGB(11, 105, 179), num2, 2);
				}
				else if (j == 2)
				{
					int num5 = playerData.Get_physicalRate(true);
					UserData.Draw_meter(g, dx - 2, dy - 2, 4, new int[]
					{
						num5
					});
				}
			}
			int val2 = 0;
			if (flag2)
			{
				val2 = 36 + AppData.GetFig(num) * 7;
			}
			else
			{
				val2 = 44 + AppData.GetFig(num) * 7;
			}
			dx = ox + ox2 - val2 / 2;
			dy = num4 + 18;
			PlayerData.Draw_lvParamStr(g, dx, dy, lvParam_indexId);
			if (!flag2)
			{
				SubForm.Draw_icon(g, dx + 23, dy, 33, playerData.Get_deffence_specialInfo(lvParam_indexId), new int[0]);
			}
			apdat_.DrawSeb(g, dx + val2 - (10 + AppData.GetFig(num) * 7), dy + 1 + 2, apdat_.resBaseballCom_.seb[14], apdat_.resBaseballCom_.img[15], 13);
			apdat_.DrawNumImage(g, 12, (long)num, dx + val2, dy + 1 + 2 - 2, 0, 4);
		}

		public void Proc_setMoveDirect_inSchool()
		{
			if (udat_.IsMatchForm())
			{
				return;
			}
			if (tArea_ != null)
			{
				return;
			}
			ChangeDirect8(paramI_[9]);
		}

		public static void Draw_aura(Graphics g, int ox, int oy, int updateCnt, bool insert, int auraId, params int[] ary)
		{
			if (auraId == 0)
			{
				return;
			}
			int num = (auraId != 1) ? 318 : 253;
			int num2 = (auraId != 1) ? 113 : 94;
			if (insert)
			{
				int depth = ary[0];
				apdat_.InsertGameObject(0, 0, depth - 2, num, num2, updateCnt % 8 / 4, ox, oy, false, 0);
			}
			else
			{
				apdat_.DrawSeb(g, ox, oy, apdat_.resBaseball_.seb[num2], apdat_.resBaseball_.img[num], updateCnt % 8 / 4);
			}
		}
		
		public bool Is_stealBaseAct()
		{
			return runP_[26] == 1;
		}
		
		public void Set_baseStart(int baseId)
		{
			runP_[3] = baseId;
		}
		
		public string Get_debug_playerInfo(string firstMsg)
		{
			PlayerData playerData = GetPlayerData();
			return string.Concat(new object[]
			{
				firstMsg,
				" name = ",
				playerData.GetFullName(),
				", order = ",
				playerData.Get_order(),
				", position = ",
				GetMyPositionNameKana()
			});
		}

		public void Remove_waitScript_catchBall()
		{
			for (int i = 0; i < script_.Size(); i++)
			{
				int[] array = script_.ElementAt(i);
				if (array[0] == 0 || array[0] == 1)
				{
					script_.RemoveElementAt(i);
					return;
				}
			}
		}

		public void Debug_logOut()
		{
		}

		public static int Get_appear_goType(int charaType)
		{
			SchoolManager schoolManager = SchoolManager.GetInstance();
			int num = schoolManager.Get_eva_appearNum(udat_.Get_teamParam(6, new int[0]));
			int num2 = GameUtil.RateConvert(num, 0, 1000, 50, 10, true);
			if (GameUtil.Random(100) < num2)
			{
				return 1;
			}
			int result = 0;
			int num3 = udat_.Get_practice_amountLv();
			bool flag = schoolManager.IsExist_practiceGround();
			if (charaType == 4)
			{
				int num4 = UserData.PRACTICE_AMOUNTLV_PRACTICEGROUND_MULTI_SELECTRATE_APPEAR[num3];
				result = ((GameUtil.Random(100) < num4 && flag) ? 4 : 0);
			}
			else
			{
				int num5 = UserData.PRACTICE_AMOUNTLV_PRACTICEGROUND_MULTI_SELECTRATE_APPEAR[num3] * 100 / 100;
				result = ((GameUtil.Random(100) < num5 && flag) ? 5 : 0);
			}
			if (apdat_.save_.ints[1] + 1 == 1 && apdat_.save_.ints[2] + 1 == 4 && (result == 4 || result == 5))
			{
				result = 0;
			}
			if (MyConfig.DEBUG_CHECK_PRACTICEGROUND_SELECTABLE_TIME != -1 && !apdat_.frmBaseball_.Is_timeJudge(3))
			{
				result = ((GameUtil.Random(100) < Player.SCHOOLSTUDY_STUDY_NORMALRATE) ? 1 : 0);
			}
			return result;
		}

		public bool Is_gateClose_speedUpReturnMode()
		{
			if (IsCharaTypePlayer() || IsCharaTypeReferee())
			{
				return false;
			}
			if (schoolParamI_[36] == 1)
			{
				return true;
			}
			if (udat_.timeDay_[0][5] == 1 && schoolParamI_[1] == 2 && game.MapMain.Is_inSchool(address_))
			{
				schoolParamI_[36] = 1;
				return true;
			}
			return false;
		}
		
		public bool Is_move_schoolOut()
		{
			if (IsCharaTypePlayer() || IsCharaTypeReferee())
			{
				return false;
			}
			if (!game.MapMain.Is_inSchool(address_))
			{
				return true;
			}
			return false;
		}

		public void Init_useTenantParamList()
		{
			if (useTenantParamList_.Size() > 0)
			{
				useTenantParamList_.RemoveAllElements();
			}
		}

		public Tenant Get_useTenantCombo(Tenant now_useTenant)
		{
			if (now_useTenant == null)
			{
				return null;
			}
			TenantData tenantData = now_useTenant.GetTenantData();
			if (tenantData.IsData_dormitory() || tenantData.IsData_practiceGround() || tenantData.IsData_school())
			{
				return null;
			}
			if (GameUtil.Random(100) >= 50)
			{
				return null;
			}
			int id_ = tenantData.useGetPointType_;
			Vector<Tenant> vector = new Vector<Tenant>();
			for (int i = 0; i < 25; i++)
			{
				int num = address_[0] + i % 5 - 2;
				int num2 = address_[1] + i / 5 - 2;
				if (MapMain.IsInMap(num, num2))
				{
					MapchipMain mapchipMain = apdat_.mapchipMain_[num2][num];
					Tenant tenant = mapchipMain.GetTenant();
					if (tenant != null && !tenant.Is_sameTenant(now_useTenant))
					{
						TenantData tenantData2 = tenant.GetTenantData();
						if (!BitUtil.Check(tenantData2.flag_, 32) && !tenantData2.IsData_dormitory() && !tenantData2.IsData_practiceGround() && !tenantData2.IsData_school())
						{
							if (!BitUtil.Check(tenant.param_.ints[12], 1))
							{
								if (id_ == tenantData2.useGetPointType_)
								{
									bool flag = false;
									foreach (Tenant tenant2 in vector)
									{
										if (tenant2.Is_sameTenant(tenant))
										{
											flag = true;
											break;
										}
									}
									if (!flag)
									{
										foreach (int[] array in useTenantParamList_)
										{
											if (array[2] != 1)
											{
												if (array[0] == tenant.address_[0] && array[1] == tenant.address_[1] && array[3] == tenant.GetTenantData().id_)
												{
													flag = true;
													break;
												}
											}
										}
										if (!flag)
										{
											vector.Add(tenant);
										}
									}
								}
							}
						}
					}
				}
			}
			if (vector.Size() != 0)
			{
				Tenant result = vector.ElementAt(GameUtil.Random(vector.Size()));
				return result;
			}
			return null;
		}

		public void Proc_useTenantAfter_fukidashi()
		{
			Tenant fromAddress = schoolManager_.GetTenantFromAddress(address_[0], address_[1]);
			if (fromAddress == null)
			{
				return;
			}
			TenantData tenantData = fromAddress.GetTenantData();
			int num = 0;
			if (CheckFlag(134217728))
			{
				int num2 = tenantData.useGetPointType_;
				if (num2 >= 2 && num2 <= 5)
				{
					int id_ = Player.FUKIDASHI_SCHOOL_USETENANTCOMBO_RP00 + (num2 - 2);
					Regist_charaFukidashi_player(id_);
					num += 30;
				}
			}
			else
			{
				if (tenantData.tenantUseFukidashi_.Length > 0 && GameUtil.Random(100) < 40)
				{
					this.AddEffectFukidashiStr(tenantData.id_, GameUtil.Random(tenantData.tenantUseFukidashi_.Length), 0);
					num += 30;
				}
			}
			if (tenantData.useParamUp_paramStatusId_.Length > 0 && IsCharaTypeSchoolPlayer())
			{
				int num3 = tenantData.useParamUp_paramStatusId_[GameUtil.Random(tenantData.useParamUp_paramStatusId_.Length)];
				int num4 = GameUtil.GetAryRateIndex2(game.Tenant.USEGETPOINTYPE_RATE_ARY);
				if (num4 > 0)
				{
					int num5 = Player.PRACTICEGROUNDCHEER_CHEER_UPNUM_WAIT[AppData.Clamp(num4, 0, Player.PRACTICEGROUNDCHEER_CHEER_UPNUM_WAIT.Length - 1)];
					for (int i = 0; i < num4; i++)
					{
						int wait = num + num5 * i;
						Add_effect(0, wait, new int[]
						{
							num3
						});
					}
				}
			}
		}

		public bool Is_checkData()
		{
			if (!MyConfig.DEBUG_CMD)
			{
				return false;
			}
			return GetPlayerData().id_ == 0;
		}
	}
}
