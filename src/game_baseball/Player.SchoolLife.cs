/*
 * Adds school-life behaviour to Player: an experience-gain popup, a classroom study sequence,
 * cursor name boxes for school and match scenes, aura drawing, tenant combo selection and the
 * effects that follow using a tenant. The study sequence keeps all of its state in schoolParamI_:
 * slot 29 is the state, 30 the tick counter, 31–33 the three lesson types, 34 the outcome and 35
 * the parameter gain. Init_schoolStudy must run first to fill these slots. Update_schoolStudy then
 * advances them once per tick, and Draw_schoolStudy only reads them. Get_useTenantCombo reads
 * useTenantParamList_, which Init_useTenantParamList empties.
 */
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
		/// <summary>
		/// Draws a popup above (ox, oy) unless slot 20 is 0 or 1. It has up to four layers: a
		/// backing image, an experience meter for the level parameter in slot 25, a plus sign with
		/// the gained amount from slot 23 and the parameter label, and a blinking level-up sprite
		/// that shows only while the countdown in slot 24 is nonzero.
		/// </summary>
		public void Draw_addExp(Graphics g, int ox, int oy)
		{
			if (schoolParamI_[20] == 0 || schoolParamI_[20] == 1)
			{
				return;
			}
			int x = 0;
			int y = 0;
			int lvUpTime = schoolParamI_[24];
			int lvParamIndex = schoolParamI_[25];
			PlayerData playerData = GetPlayerData();
			int lv = schoolParamI_[22];
			int exp = schoolParamI_[23];
			// The level in slot 22 is used only here, to widen the gap between the plus image and
			// the number by 5 px per unit that AppData.GetFig returns for it.
			int plusWidth = 20 + AppData.GetFig(lv) * 5;
			Image image = apdat_.resBaseball_.img[241];
			// Each pass first sets the position for layer i and then draws it, so later layers are
			// painted over earlier ones.
			for (int i = 0; i < 4; i++)
			{
				if (i == 0)
				{
					x = ox - image.GetWidth() / 2;
					y = oy - 21 - image.GetHeight();
				}
				else if (i == 1)
				{
					x = ox - image.GetWidth() / 2 + 2;
					y = oy - 21 - image.GetHeight() + 6;
				}
				else if (i == 2)
				{
					x = ox;
					y = oy - 21 - image.GetHeight() + 12;
				}
				else if (i == 3)
				{
					if (lvUpTime == 0)
					{
						continue;
					}
					x = ox;
					y = oy - 21 - 22;
				}
				if (i == 0)
				{
					g.DrawImage(image, x, y);
				}
				else if (i == 1)
				{
					// Rescales the parameter's current exp onto 0–100, measured against the exp
					// needed for its next level; for example 30 of 60 gives 50.
					int expRate = GameUtil.RateConvert(playerData.Get_exp(lvParamIndex), 0, PlayerData.Get_nextLvUpExp(playerData.Get_lv(lvParamIndex)), 0, 100, true);
					// At level 99 the meter is forced full, whatever the next-level exp table
					// returns.
					if (playerData.Get_lv(lvParamIndex) == 99)
					{
						expRate = 100;
					}
					// Remaps lvParamIndex 0–4 to the second value passed to Draw_meter, so index 1
					// gives 3 and index 3 gives 2; any other index keeps 0.
					int meterLevel = 0;
					if (lvParamIndex == 0)
					{
						meterLevel = 0;
					}
					else if (lvParamIndex == 1)
					{
						meterLevel = 3;
					}
					else if (lvParamIndex == 2)
					{
						meterLevel = 4;
					}
					else if (lvParamIndex == 3)
					{
						meterLevel = 2;
					}
					else if (lvParamIndex == 4)
					{
						meterLevel = 1;
					}
					UserData.Draw_meter(g, x, y, 23, new int[]
					{
						expRate,
						meterLevel
					});
				}
				else if (i == 2)
				{
					g.DrawImage(apdat_.resBaseball_.img[174], x - plusWidth / 2, y);
					apdat_.Draw_plusValue(g, x + plusWidth / 2, y, exp, 14, 4, 10, 0);
					PlayerData.Draw_lvParamStr(g, x - 11, y - 17, lvParamIndex);
				}
				else if (i == 3)
				{
					int frame = 0;
					// elapsed counts up from 0 while slot 24 counts down from the last table
					// entry. The loop stops at the first threshold that elapsed has not reached,
					// and the parity of that threshold's index picks the frame. With a table of
					// {5,10,15}, lvUpTime 12 gives elapsed 3 and frame 0, and lvUpTime 7 gives
					// elapsed 8 and frame 1.
					int elapsed = Player.GETEXP_LVUP_TIME[Player.GETEXP_LVUP_TIME.Length - 1] - lvUpTime;
					for (int j = 0; j < Player.GETEXP_LVUP_TIME.Length; j++)
					{
						if (elapsed < Player.GETEXP_LVUP_TIME[j] || j == Player.GETEXP_LVUP_TIME.Length - 1)
						{
							frame = j % 2;
							break;
						}
					}
					apdat_.DrawSeb(g, x - 11, y + 4, apdat_.resBaseball_.seb[88], apdat_.resBaseball_.img[234], frame);
				}
			}
		}

		/// <summary>
		/// Starts a study sequence in state 1. Each of the three lessons is type 0 with probability
		/// SCHOOLSTUDY_STUDY_NORMALRATE percent and type 1 otherwise, and each type-0 lesson adds
		/// 33 to the score, so the score can only be 0, 33, 66 or 99.
		/// </summary>
		public void Init_schoolStudy()
		{
			int normalRate = Player.SCHOOLSTUDY_STUDY_NORMALRATE;
			int studyScore = 0;
			Change_schoolStudyState(1);
			for (int i = 0; i < 3; i++)
			{
				int studyType = (GameUtil.Random(100) < normalRate) ? 0 : 1;
				schoolParamI_[31 + i] = studyType;
				studyScore += ((studyType == 0) ? 33 : 0);
			}
			// The score interpolates every entry between the two rows of SCHOOLSTUDY_RESULT_DATA.
			// The target array is static, so it holds whatever the most recent call wrote,
			// whichever Player made it.
			for (int j = 0; j < Player.SCHOOLSTUDY_RESULT_ARY.Length; j++)
			{
				Player.SCHOOLSTUDY_RESULT_ARY[j] = GameUtil.RateConvert(studyScore, 0, 100, Player.SCHOOLSTUDY_RESULT_DATA[0][j], Player.SCHOOLSTUDY_RESULT_DATA[1][j], true);
			}
			schoolParamI_[34] = GameUtil.GetAryRateIndex2(Player.SCHOOLSTUDY_RESULT_ARY);
			// Homework overrides the rolled outcome with 2.
			if (GetPlayerData().Is_haveHomework())
			{
				schoolParamI_[34] = 2;
			}
			// The gain falls as the practice amount level rises across the range of
			// PRACTICE_AMOUNTLV_NAME: outcome 1 goes from 3 to 1, outcome 0 from 5 to 2, and
			// outcome 2 from 7 to 3.
			int amountLv = udat_.Get_practice_amountLv();
			int paramUp = 0;
			if (schoolParamI_[34] == 1)
			{
				paramUp = GameUtil.RateConvert(amountLv, 0, UserData.PRACTICE_AMOUNTLV_NAME.Length - 1, 3, 1, true);
			}
			else if (schoolParamI_[34] == 0)
			{
				paramUp = GameUtil.RateConvert(amountLv, 0, UserData.PRACTICE_AMOUNTLV_NAME.Length - 1, 5, 2, true);
			}
			else if (schoolParamI_[34] == 2)
			{
				paramUp = GameUtil.RateConvert(amountLv, 0, UserData.PRACTICE_AMOUNTLV_NAME.Length - 1, 7, 3, true);
			}
			// Doubling comes after the table lookup, so outcome 2 at the lowest amount level
			// reaches 14 before any jitter.
			if (GetPlayerData().Is_haveHomework())
			{
				paramUp *= 2;
			}
			// Half the time the gain shifts by -1, 0 or +1. The 0–20 clamp applies only on this
			// branch, so an unjittered value is stored as computed.
			if (GameUtil.Random(100) < 50)
			{
				paramUp = AppData.Clamp(paramUp + GameUtil.Random(3) - 1, 0, 20);
			}
			schoolParamI_[35] = paramUp;
		}

		/// <summary>
		/// Advances the study sequence by one tick. It returns true only on the tick that returns
		/// to state 0 and applies the gain, and false otherwise, including while idle. States 2–4
		/// last as long as their lesson type's entry in SCHOOLSTUDY_STUDYTYPE_TIME; every other
		/// state uses SCHOOLSTUDY_ANIME_TIME.
		/// </summary>
		public bool Update_schoolStudy()
		{
			if (schoolParamI_[29] == 0)
			{
				return false;
			}
			schoolParamI_[30]++;
			int stateTime = Player.SCHOOLSTUDY_ANIME_TIME[schoolParamI_[29]];
			if (schoolParamI_[29] == 2)
			{
				stateTime = Player.SCHOOLSTUDY_STUDYTYPE_TIME[schoolParamI_[31]];
			}
			else if (schoolParamI_[29] == 3)
			{
				stateTime = Player.SCHOOLSTUDY_STUDYTYPE_TIME[schoolParamI_[32]];
			}
			else if (schoolParamI_[29] == 4)
			{
				stateTime = Player.SCHOOLSTUDY_STUDYTYPE_TIME[schoolParamI_[33]];
			}
			// With homework, each lesson tick may lower the homework count in paramI_[48]. This
			// happens when the counter modulo the term equals 1 (term 10 fires at ticks 1, 11, 21)
			// or on a lucky roll of 5 in 1000 for type 0 and 2 in 1000 for type 1.
			if (GetPlayerData().Is_haveHomework() && (schoolParamI_[29] == 2 || schoolParamI_[29] == 3 || schoolParamI_[29] == 4))
			{
				int studyType = 0;
				if (schoolParamI_[29] == 2)
				{
					studyType = schoolParamI_[31];
				}
				else if (schoolParamI_[29] == 3)
				{
					studyType = schoolParamI_[32];
				}
				else if (schoolParamI_[29] == 4)
				{
					studyType = schoolParamI_[33];
				}
				int homeworkTerm = Player.SCHOOLSTUDY_STUDYTYPE_HOMEWORK_TERM[studyType];
				int luckyRate = (studyType == 0) ? 5 : 2;
				bool lucky = GameUtil.Random(1000) < luckyRate;
				if (schoolParamI_[30] % homeworkTerm == 1 || lucky)
				{
					GetPlayerData().paramI_[48] = AppData.ClampMin(GetPlayerData().paramI_[48] - 1, 0);
					// When homework runs out, the state jumps to 4 with the counter already at
					// stateTime, so the transition check below fires on this same tick.
					if (GetPlayerData().paramI_[48] == 0)
					{
						schoolParamI_[29] = 4;
						schoolParamI_[30] = stateTime;
					}
				}
			}
			if (schoolParamI_[30] >= stateTime)
			{
				// Steps to the next state until the last index of SCHOOLSTUDY_ANIME_TIME, then
				// wraps to 0.
				int nextState = (schoolParamI_[29] < Player.SCHOOLSTUDY_ANIME_TIME.Length - 1) ? (schoolParamI_[29] + 1) : 0;
				// With homework, a failed Is_timeJudge(0) ends the sequence at once. Otherwise,
				// leaving lesson 4 loops back to lesson 2 with freshly rolled lesson types instead
				// of reaching the result states.
				if (GetPlayerData().Is_haveHomework() && (schoolParamI_[29] == 2 || schoolParamI_[29] == 3 || schoolParamI_[29] == 4))
				{
					if (!apdat_.frmBaseball_.Is_timeJudge(0))
					{
						nextState = 0;
					}
					if (nextState == 5)
					{
						nextState = 2;
						for (int i = 0; i < 3; i++)
						{
							int studyType = (GameUtil.Random(100) < Player.SCHOOLSTUDY_STUDY_NORMALRATE) ? 0 : 1;
							schoolParamI_[31 + i] = studyType;
						}
					}
				}
				Change_schoolStudyState(nextState);
				// The gain from slot 35 is added to param status 7. The homework total in
				// paramI_[49] is zeroed only when no homework remains, and that also turns off the
				// homework drawing branches in Draw_schoolStudy.
				if (nextState == 0)
				{
					GetPlayerData().Add_paramStatus(7, schoolParamI_[35]);
					if (!GetPlayerData().Is_haveHomework())
					{
						GetPlayerData().paramI_[49] = 0;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Zeroing the counter makes every state's animation and duration start from tick 0.
		/// </summary>
		private void Change_schoolStudyState(int nextState)
		{
			schoolParamI_[29] = nextState;
			schoolParamI_[30] = 0;
		}

		/// <summary>
		/// Draws the desk scene for the current state in two passes. The first pass picks frames,
		/// flags and the meter rate from the state and its counter. The second pass draws up to six
		/// parts: background, student sprite, face or teacher, book or homework pile, meter, and
		/// result icon. From state 6 on, parts 1 and 2 swap their draw order, the pile and meter
		/// are hidden, and the result icon is shown.
		/// </summary>
		public void Draw_schoolStudy(Graphics g, int ox, int oy)
		{
			if (schoolParamI_[29] == 0)
			{
				return;
			}
			int x = 0;
			int y = 0;
			PlayerData playerData = GetPlayerData();
			// For passer characters the passer parameters are reapplied from slots 16 and 17 on
			// every draw, and gender comes from slot 18.
			if (playerData.IsPasserData())
			{
				Set_passerParam(schoolParamI_[16], schoolParamI_[17]);
			}
			bool isTeacher = IsCharaTypeSchoolTeacher();
			bool isSummer = apdat_.GetSeason() == 1;
			int gender = (!playerData.IsPasserData()) ? playerData.GetGender() : schoolParamI_[18];
			// The base image is 227, plus 2 for gender 1 and minus 1 in season 1; gender 1 in
			// season 1 gives 228.
			int studentImg = 227 + ((gender == 1) ? 2 : 0) + ((!isSummer) ? 0 : -1);
			int studentFrame = 0;
			int charaFlag = BitUtil.On(0, FLAG_FACEONLY | FLAG_NOTDISP_HELMET);
			int charaDy = 0;
			int animeId = CharaAnimeData.Get_charaAnimeData(0).id_ + 1;
			int bookFrame = 0;
			int meterRate = 0;
			int teacherSeb = 0;
			int teacherFrame = 0;
			int teacherFlag = 0;
			int state = schoolParamI_[29];
			int stateCnt = schoolParamI_[30];
			if (state == 1)
			{
				studentFrame = 4;
			}
			else if (state == 2 || state == 3 || state == 4)
			{
				for (int i = 0; i < 3; i++)
				{
					if (state == 2 + i)
					{
						teacherSeb = 38;
						if (schoolParamI_[31 + i] == 0)
						{
							// A type-0 lesson cycles the student through 2 frames every 4 ticks,
							// the book through 3 frames every 4 ticks, and the teacher through 2
							// frames every 6 ticks.
							studentFrame = stateCnt % 8 / 4;
							bookFrame = stateCnt % 12 / 4;
							teacherFrame = stateCnt % 12 / 6;
						}
						else if (schoolParamI_[31 + i] == 1)
						{
							// A type-1 lesson bows the face and swaps student frames 2 and 3 every
							// 12 ticks, with a 1 or 2 px vertical bob.
							studentFrame = ((stateCnt % 24 / 12 == 0) ? 2 : 3);
							charaFlag = BitUtil.On(charaFlag, FLAG_FACE_BOW);
							charaDy = ((stateCnt % 24 / 12 == 0) ? 1 : 2);
							teacherFrame = stateCnt % 20 / 10;
						}
						int studyTime = Player.SCHOOLSTUDY_STUDYTYPE_TIME[schoolParamI_[31 + i]];
						// Each lesson fills one third of the meter: lesson 0 covers 0–33, lesson 1
						// covers 33–66, and lesson 2 covers 66–100, with the extra 1 making the
						// last lesson end at 100. Halfway through lesson 1 the meter is about 49.
						int rateFrom = 0 + 33 * i;
						int rateTo = 33 + 33 * i + ((i == 2) ? 1 : 0);
						meterRate = GameUtil.RateConvert(stateCnt, 0, studyTime, rateFrom, rateTo, true);
						break;
					}
				}
			}
			else if (state == 5)
			{
				studentFrame = 4;
				meterRate = 100;
			}
			else if (state == 6)
			{
				// The result pose follows the outcome in slot 34. Outcome 2 also switches the
				// teacher to seb 9, frame 1, with flag bit 8192.
				if (schoolParamI_[34] == 0)
				{
					studentFrame = 4;
				}
				else if (schoolParamI_[34] == 1)
				{
					studentFrame = 6;
					charaFlag = BitUtil.On(charaFlag, FLAG_FACE_BOW);
				}
				else if (schoolParamI_[34] == 2)
				{
					studentFrame = 5;
					teacherSeb = 9;
					teacherFrame = 1;
					teacherFlag = BitUtil.On(teacherFlag, 8192);
				}
				meterRate = 100;
			}
			for (int j = 0; j < 6; j++)
			{
				int part = j;
				if (state >= 6)
				{
					if (j == 1)
					{
						part = 2;
					}
					else if (j == 2)
					{
						part = 1;
					}
				}
				if (part == 0)
				{
					x = ox;
					y = oy;
				}
				else if (part == 1)
				{
					// Teachers have no student sprite and no book part; only their own figure in
					// part 2 is drawn.
					if (isTeacher)
					{
						continue;
					}
					x = ox + 4;
					y = oy - 2;
				}
				else if (part == 2)
				{
					x = ox + 21;
					y = oy + 17 + charaDy;
					if (isTeacher)
					{
						y = oy + 17;
					}
				}
				else if (part == 3)
				{
					if (isTeacher)
					{
						continue;
					}
					if (state >= 6)
					{
						continue;
					}
					x = ox - 2;
					y = oy - 8;
				}
				else if (part == 4)
				{
					if (state >= 6)
					{
						continue;
					}
					x = ox + 2;
					y = oy + 23;
				}
				else if (part == 5)
				{
					if (state < 6)
					{
						continue;
					}
					x = ox - 2;
					y = oy + 16;
				}
				if (part == 0)
				{
					int rn = (!isTeacher) ? 225 : 275;
					g.DrawImage(apdat_.resBaseball_.img[rn], x, y);
				}
				else if (part == 1)
				{
					apdat_.DrawSeb(g, x, y, apdat_.resBaseball_.seb[85], apdat_.resBaseball_.img[studentImg], studentFrame);
				}
				else if (part == 2)
				{
					if (isTeacher)
					{
						SubForm.Draw_windowChara_sebF(g, 0, teacherSeb, 0, teacherFrame, x - 3 - 5, y + 2, teacherFlag);
					}
					else
					{
						Draw_subWindow(g, x, y, apdat_.charaAnimeData_[animeId], 0, playerData, charaFlag);
					}
				}
				else if (part == 3)
				{
					int homeworkLeft = playerData.paramI_[48];
					int homeworkTotal = playerData.paramI_[49];
					// The pile frame shrinks as homework is done. With a total of 6, 6 left gives
					// 100/33 = 3, clamped to 2, so frame 0; 3 left gives frame 1; 1 left gives
					// frame 2. The count is still drawn after the pile sprite disappears at 0.
					if (playerData.Is_haveHomework() || homeworkTotal > 0)
					{
						meterRate = GameUtil.RateConvert(homeworkLeft, homeworkTotal, 0, 0, 100, true);
						int homeworkFrame = 2 - AppData.Clamp(homeworkLeft * 100 / homeworkTotal / 33, 0, 2);
						if (homeworkLeft > 0)
						{
							apdat_.DrawSeb(g, x + 1, y, apdat_.resBaseball_.seb[124], apdat_.resBaseball_.img[334], homeworkFrame);
						}
						apdat_.DrawNumImage(g, 14, homeworkLeft, x + 10, y + 12, 0, 4);
					}
					else
					{
						apdat_.DrawSeb(g, x, y, apdat_.resBaseball_.seb[86], apdat_.resBaseball_.img[231], bookFrame);
					}
				}
				else if (part == 4)
				{
					int homeworkLeft = playerData.paramI_[48];
					int homeworkTotal = playerData.paramI_[49];
					if (playerData.Is_haveHomework() || homeworkTotal > 0)
					{
						// This meter fills as homework falls from its total to 0; 3 left of 6
						// shows 50.
						meterRate = GameUtil.RateConvert(homeworkLeft, homeworkTotal, 0, 0, 100, true);
						UserData.Draw_meter(g, x, y, 21, new int[]
						{
							meterRate
						});
					}
					else
					{
						// Without homework the meter shows the lesson progress rate chosen earlier
						// in this method.
						UserData.Draw_meter(g, x, y, 20, new int[]
						{
							meterRate
						});
					}
				}
				else if (part == 5)
				{
					PlayerData.Draw_paramStatusIcon(g, x, y, 7);
					int jumpY = 0;
					int paramUp = schoolParamI_[35];
					if (paramUp > 0)
					{
						// A positive gain bounces along a parabola driven by the state counter; a
						// zero gain stays still.
						jumpY = -(int)GameUtil.GetParabolaValue(3f, 4, stateCnt);
					}
					apdat_.Draw_plusValue(g, x + 33, y + 4 + jumpY, paramUp, 4, 4);
				}
			}
		}

		/// <summary>
		/// A static variant that draws only the student sprite and face for any PlayerData,
		/// animated by the caller's updateCnt. There is no background, teacher, book or meter, and
		/// only loop passes 1 and 2 draw anything.
		/// </summary>
		public static void Draw_schoolStudy2(Graphics g, int ox, int oy, int updateCnt, PlayerData playerData)
		{
			int x = 0;
			int y = 0;
			bool isSummer = apdat_.GetSeason() == 1;
			int gender = playerData.GetGender();
			int studentImg = 227 + ((gender == 1) ? 2 : 0) + ((!isSummer) ? 0 : -1);
			int studentFrame = 0;
			int charaFlag = BitUtil.On(0, FLAG_FACEONLY | FLAG_NOTDISP_HELMET);
			int charaDy = 0;
			int animeId = CharaAnimeData.Get_charaAnimeData(0).id_ + 1;
			studentFrame = (updateCnt % 8 / 4);
			for (int i = 0; i < 6; i++)
			{
				int part = i;
				if (part == 1)
				{
					x = ox + 4;
					y = oy - 2;
				}
				else if (part == 2)
				{
					x = ox + 21;
					y = oy + 17 + charaDy;
				}
				if (part == 1)
				{
					apdat_.DrawSeb(g, x, y, apdat_.resBaseball_.seb[85], apdat_.resBaseball_.img[studentImg], studentFrame);
				}
				else if (part == 2)
				{
					Draw_subWindow(g, x, y, apdat_.charaAnimeData_[animeId], 0, playerData, charaFlag);
				}
			}
		}

		/// <summary>
		/// Draws a name balloon only when the cursor is drawable, the camera's subPlayer_ is this
		/// character (matched by paramI_[3]), the baseball form is on top, and that subPlayer_ is a
		/// school player, manager or passer. A manager shows the manager's name and year, a teacher
		/// or passer shows a fixed localized label with no year, and anyone else shows their own
		/// name and year.
		/// </summary>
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
			int nameLen = SubForm.Get_strLen(g, name, fontSize);
			// Non-passers reserve room for the year badge, the name, gaps and the meter: a 40 px
			// name gives 24+40+2+11+2 = 79. Passers need only padding, so 7+40+4+3 = 54.
			int len = (!isPasser) ? (24 + nameLen + 2 + 11 + 2) : (7 + nameLen + 4 + 3);
			int dx = 0;
			int dy = 0;
			balloon_.Text = string.Empty;
			balloon_.TextColor = AppData.COLOR_FUKIDASHI1;
			balloon_.SetShadow(true, AppData.COLOR_FUKIDASHI2);
			// All box drawing runs inside the balloon's space callback, positioned from the left
			// rectangle it passes in. The clip is cleared first so the box is not cut by the
			// balloon's own clip. dx and dy are captured from the outer method.
			balloon_.SetSpace(0, 0, 0, 0, delegate(Graphics gra, float y, RectangleF left, RectangleF right)
			{
				gra.ClearClip();
				int boxX = ox + (int)left.right - len / 2;
				int boxY = oy + (int)left.top - 45;
				apdat_.Draw_extendImg_yoko(gra, img_back, boxX, boxY, len, 19, 0, 0, 5, 19, 5, 0, 86, 19, 90, 0, 6, 19);
				gra.DrawImage(apdat_.resBaseball_.img[251], boxX + len / 2 - 3 + 1, boxY + 30 - 12);
				for (int j = 0; j < 3; j++)
				{
					if (j == 0)
					{
						if (isPasser)
						{
							continue;
						}
						dx = boxX + 3;
						dy = boxY + 3;
					}
					else if (j == 1)
					{
						if (isPasser)
						{
							dx = boxX + 3 + 4;
							dy = boxY + 3 + 1;
						}
						else
						{
							dx = boxX + 3 + 21;
							dy = boxY + 3 + 1;
						}
					}
					else if (j == 2)
					{
						if (isPasser)
						{
							continue;
						}
						dx = boxX + len - 13;
						dy = boxY + 2;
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
						PlayerData playerData = GetPlayerData();
						int physicalRate = playerData.Get_physicalRate(false);
						UserData.Draw_meter(gra, dx, dy, 4, new int[]
						{
							physicalRate
						});
					}
				}
			});
			balloon_.Draw(g, 0f, 19f);
		}

		/// <summary>
		/// During a non-digest match, draws an info box above this player when it is the camera's
		/// subPlayer_ (matched by paramI_[2]) with the cursor drawable. Failing that, when
		/// gameManager_.paramI_[16] is above 0, it also draws for any member of the team's current
		/// offence list or defence array. Players whose data is CPU data get no box.
		/// </summary>
		public void Draw_cursorInfo_match(Graphics g, int ox, int oy)
		{
			if (!udat_.IsMatchForm() || gameManager_.IsDigest())
			{
				return;
			}
			bool isTarget = false;
			if (apdat_.camera.subPlayer_ != null && apdat_.camera.subPlayer_.paramI_[2] == paramI_[2])
			{
				if (apdat_.camera.Is_drawAbleCursor())
				{
					isTarget = true;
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
							isTarget = true;
							break;
						}
					}
				}
				else
				{
					for (int j = 0; j < team_.deffencePlayerAry_.Length; j++)
					{
						Player player = team_.deffencePlayerAry_[j];
						if (paramI_[2] == player.paramI_[2])
						{
							isTarget = true;
							break;
						}
					}
				}
			}
			if (!isTarget)
			{
				return;
			}
			bool isOffence = team_.IsOffenceTern();
			PlayerData playerData = GetPlayerData();
			if (playerData.Is_cpuData())
			{
				return;
			}
			Image image = apdat_.resBaseball_.img[250];
			string name = playerData.GetName1();
			int battingOrder = paramI_[4] + 1;
			// On offence the box shows the batting order and the level of parameter index 0. On
			// defence it shows the position icon and the level of the player's own lvParam index
			// with its special icon.
			int lvParam_indexId = (!isOffence) ? playerData.Get_lvParam_indexId() : 0;
			int lv = playerData.Get_lv(lvParam_indexId);
			bool showPhysical = true;
			Font font = g.GetFont(null);
			int fontSize = 11;
			// The name width is at least 22 px, the width of two characters at size 11. Defence
			// adds 38+5, offence 29+5, and the physical meter 10 more, so a 30 px name on defence
			// gives 83.
			int nameLen = AppData.ClampMin(SubForm.Get_strLen(g, name, fontSize), fontSize * 2);
			int len = (!isOffence) ? (38 + nameLen + 5) : (29 + nameLen + 5);
			if (showPhysical)
			{
				len += 10;
			}
			int dx = 0;
			int dy = 0;
			int ox2 = 0;
			int oy2 = 0;
			int boxX = ox + ox2 - len / 2;
			int boxY = oy + oy2 - 58;
			apdat_.Draw_extendImg_yoko(g, image, boxX, boxY, len, 31, 0, 0, 5, 31, 5, 0, 95, 31, 100, 0, 5, 31);
			g.DrawImage(apdat_.resBaseball_.img[251], boxX + len / 2 - 3 + 1, boxY + 31 - 1);
			for (int j = 0; j < 3; j++)
			{
				if (j == 0)
				{
					if (isOffence)
					{
						dx = boxX + 2;
						dy = boxY + 3;
					}
					else
					{
						dx = boxX + 2;
						dy = boxY + 2;
					}
				}
				else if (j == 1)
				{
					if (isOffence)
					{
						dx = boxX + 26 + (nameLen + 8) / 2;
						dy = boxY + 4;
					}
					else
					{
						dx = boxX + 35 + (nameLen + 8) / 2;
						dy = boxY + 4;
					}
				}
				else if (j == 2)
				{
					if (!showPhysical)
					{
						continue;
					}
					if (isOffence)
					{
						dx = boxX + len - 10;
						dy = boxY + 4;
					}
					else
					{
						dx = boxX + len - 10;
						dy = boxY + 4;
					}
				}
				if (j == 0)
				{
					if (isOffence)
					{
						SubForm.Draw_battingOrder(g, dx, dy, battingOrder);
					}
					else
					{
						SubForm.Draw_icon(g, dx, dy, 5, playerData.Get_deffenceId(), new int[0]);
					}
				}
				else if (j == 1)
				{
					SubForm.DrawString2_shadow(g, name, dx, dy, AppData.COLOR_WHITE, Graphics.GetColorOfRGB(11, 105, 179), fontSize, 2);
				}
				else if (j == 2)
				{
					int physicalRate = playerData.Get_physicalRate(true);
					UserData.Draw_meter(g, dx - 2, dy - 2, 4, new int[]
					{
						physicalRate
					});
				}
			}
			// The level row is centred under the box, and its width grows 7 px per unit that
			// GetFig returns for the level. The number is placed at the right edge, with its
			// sprite drawn just to the left of it.
			int lvWidth = 0;
			if (isOffence)
			{
				lvWidth = 36 + AppData.GetFig(lv) * 7;
			}
			else
			{
				lvWidth = 44 + AppData.GetFig(lv) * 7;
			}
			dx = ox + ox2 - lvWidth / 2;
			dy = boxY + 18;
			PlayerData.Draw_lvParamStr(g, dx, dy, lvParam_indexId);
			if (!isOffence)
			{
				SubForm.Draw_icon(g, dx + 23, dy, 33, playerData.Get_deffence_specialInfo(lvParam_indexId), new int[0]);
			}
			apdat_.DrawSeb(g, dx + lvWidth - (10 + AppData.GetFig(lv) * 7), dy + 1 + 2, apdat_.resBaseballCom_.seb[14], apdat_.resBaseballCom_.img[15], 13);
			apdat_.DrawNumImage(g, 12, lv, dx + lvWidth, dy + 1 + 2 - 2, 0, 4);
		}

		/// <summary>
		/// Outside matches, and only when tArea_ is null, turns the character to the direction in
		/// paramI_[9].
		/// </summary>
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

		/// <summary>
		/// auraId 0 draws nothing, 1 uses one image and seb pair, and any other value uses a second
		/// pair; the frame alternates every 4 ticks. Insert mode queues a game object two depth
		/// steps above ary[0] instead of drawing at once, so callers must then pass a depth in ary.
		/// </summary>
		public static void Draw_aura(Graphics g, int ox, int oy, int updateCnt, bool insert, int auraId, params int[] ary)
		{
			if (auraId == 0)
			{
				return;
			}
			int imgId = (auraId != 1) ? 318 : 253;
			int sebId = (auraId != 1) ? 113 : 94;
			if (insert)
			{
				int depth = ary[0];
				apdat_.InsertGameObject(0, 0, depth - 2, imgId, sebId, updateCnt % 8 / 4, ox, oy, false, 0);
			}
			else
			{
				apdat_.DrawSeb(g, ox, oy, apdat_.resBaseball_.seb[sebId], apdat_.resBaseball_.img[imgId], updateCnt % 8 / 4);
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

		/// <summary>
		/// Removes only the first script entry whose first value is 0 or 1, then returns, so no
		/// later index is shifted during the scan.
		/// </summary>
		public void Remove_waitScript_catchBall()
		{
			for (int i = 0; i < script_.Size(); i++)
			{
				int[] script = script_.ElementAt(i);
				if (script[0] == 0 || script[0] == 1)
				{
					script_.RemoveElementAt(i);
					return;
				}
			}
		}

		public void Debug_logOut()
		{
		}

		/// <summary>
		/// Returns 1 with a chance that falls from 50% to 10% as the evaluation appearance count
		/// rises from 0 to 1000; at 500 it is 30%. Otherwise, if a practice ground exists and a
		/// roll falls under the rate for the amount level, it returns 4 for charaType 4 and 5 for
		/// any other type, and else 0.
		/// </summary>
		public static int Get_appear_goType(int charaType)
		{
			SchoolManager schoolManager = SchoolManager.GetInstance();
			int appearNum = schoolManager.Get_eva_appearNum(udat_.Get_teamParam(6, new int[0]));
			int schoolRate = GameUtil.RateConvert(appearNum, 0, 1000, 50, 10, true);
			if (GameUtil.Random(100) < schoolRate)
			{
				return 1;
			}
			int result = 0;
			int amountLv = udat_.Get_practice_amountLv();
			bool hasPracticeGround = schoolManager.IsExist_practiceGround();
			if (charaType == 4)
			{
				int practiceGroundRate = UserData.PRACTICE_AMOUNTLV_PRACTICEGROUND_MULTI_SELECTRATE_APPEAR[amountLv];
				result = ((GameUtil.Random(100) < practiceGroundRate && hasPracticeGround) ? 4 : 0);
			}
			else
			{
				// Multiplying by 100 and dividing by 100 leaves the rate unchanged, so both
				// branches use the same chance.
				int practiceGroundRate = UserData.PRACTICE_AMOUNTLV_PRACTICEGROUND_MULTI_SELECTRATE_APPEAR[amountLv] * 100 / 100;
				result = ((GameUtil.Random(100) < practiceGroundRate && hasPracticeGround) ? 5 : 0);
			}
			// When the two saved values form this exact pair, the practice-ground results 4 and 5
			// are dropped to 0.
			if (apdat_.save_.ints[1] + 1 == 1 && apdat_.save_.ints[2] + 1 == 4 && (result == 4 || result == 5))
			{
				result = 0;
			}
			// When the debug setting is enabled and time check 3 fails, the whole result is
			// replaced by a 70% chance of 1.
			if (MyConfig.DEBUG_CHECK_PRACTICEGROUND_SELECTABLE_TIME != -1 && !apdat_.frmBaseball_.Is_timeJudge(3))
			{
				result = ((GameUtil.Random(100) < 70) ? 1 : 0);
			}
			return result;
		}

		/// <summary>
		/// Players and referees never use this mode. Once slot 36 is set to 1 it stays latched and
		/// returns true without rechecking. It is set when timeDay_[0][5] is 1, slot 1 is 2 and the
		/// character stands inside the school.
		/// </summary>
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
		
		/// <summary>
		/// True once a non-player, non-referee character's address is outside the school.
		/// </summary>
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

		/// <summary>
		/// Returns null when no tenant is given, when that tenant is a dormitory, practice ground
		/// or school, or on a failed 50% roll. Otherwise it picks uniformly among nearby tenants
		/// with the same useGetPointType_.
		/// </summary>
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
			int pointType = tenantData.useGetPointType_;
			Vector<Tenant> vector = new Vector<Tenant>();
			// Scans the 5×5 square centred on the character: i=0 is offset (-2,-2), i=12 is the
			// centre, i=24 is (+2,+2).
			for (int i = 0; i < 25; i++)
			{
				int x = address_[0] + i % 5 - 2;
				int y = address_[1] + i / 5 - 2;
				if (MapMain.IsInMap(x, y))
				{
					MapchipMain mapchipMain = apdat_.mapchipMain_[y][x];
					Tenant tenant = mapchipMain.GetTenant();
					if (tenant != null && !tenant.Is_sameTenant(now_useTenant))
					{
						TenantData otherData = tenant.GetTenantData();
						if (!BitUtil.Check(otherData.flag_, 32) && !otherData.IsData_dormitory() && !otherData.IsData_practiceGround() && !otherData.IsData_school())
						{
							if (!BitUtil.Check(tenant.param_.ints[12], 1))
							{
								if (pointType == otherData.useGetPointType_)
								{
									// A tenant spread over several map cells is listed only once.
									// A tenant is also skipped if useTenantParamList_ holds an
									// entry with the same address and data id, unless that entry's
									// third value is 1.
									bool listed = false;
									foreach (Tenant listedTenant in vector)
									{
										if (listedTenant.Is_sameTenant(tenant))
										{
											listed = true;
											break;
										}
									}
									if (!listed)
									{
										foreach (int[] param in useTenantParamList_)
										{
											if (param[2] != 1)
											{
												if (param[0] == tenant.address_[0] && param[1] == tenant.address_[1] && param[3] == tenant.GetTenantData().id_)
												{
													listed = true;
													break;
												}
											}
										}
										if (!listed)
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
				return vector.ElementAt(GameUtil.Random(vector.Size()));
			}
			return null;
		}

		/// <summary>
		/// Acts on the tenant at the character's own address and does nothing if there is none.
		/// When shown, a speech balloon delays every later effect by 30 ticks.
		/// </summary>
		public void Proc_useTenantAfter_fukidashi()
		{
			Tenant fromAddress = schoolManager_.GetTenantFromAddress(address_[0], address_[1]);
			if (fromAddress == null)
			{
				return;
			}
			TenantData tenantData = fromAddress.GetTenantData();
			int waitBase = 0;
			if (CheckFlag(134217728))
			{
				int pointType = tenantData.useGetPointType_;
				// Point types 2–5 map to consecutive balloon ids starting at
				// FUKIDASHI_SCHOOL_USETENANTCOMBO_RP00, so type 4 gives RP00+2; any other type
				// shows no balloon and adds no delay.
				if (pointType >= 2 && pointType <= 5)
				{
					int fukidashiId = Player.FUKIDASHI_SCHOOL_USETENANTCOMBO_RP00 + (pointType - 2);
					Regist_charaFukidashi_player(fukidashiId);
					waitBase += 30;
				}
			}
			else
			{
				if (tenantData.tenantUseFukidashi_.Length > 0 && GameUtil.Random(100) < 40)
				{
					this.AddEffectFukidashiStr(tenantData.id_, GameUtil.Random(tenantData.tenantUseFukidashi_.Length), 0);
					waitBase += 30;
				}
			}
			// School players get a random parameter from the tenant's list, raised upCount times
			// with effects spaced by the interval for that count. With a balloon shown, a count of
			// 3 and an interval w, the waits are 30, 30+w and 30+2w.
			if (tenantData.useParamUp_paramStatusId_.Length > 0 && IsCharaTypeSchoolPlayer())
			{
				int paramStatusId = tenantData.useParamUp_paramStatusId_[GameUtil.Random(tenantData.useParamUp_paramStatusId_.Length)];
				int upCount = GameUtil.GetAryRateIndex2(game.Tenant.USEGETPOINTYPE_RATE_ARY);
				if (upCount > 0)
				{
					int upInterval = Player.PRACTICEGROUNDCHEER_CHEER_UPNUM_WAIT[AppData.Clamp(upCount, 0, Player.PRACTICEGROUNDCHEER_CHEER_UPNUM_WAIT.Length - 1)];
					for (int i = 0; i < upCount; i++)
					{
						int wait = waitBase + upInterval * i;
						Add_effect(0, wait, new int[]
						{
							paramStatusId
						});
					}
				}
			}
		}

		/// <summary>
		/// False unless DEBUG_CMD is set; then true only for player data with id 0.
		/// </summary>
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
