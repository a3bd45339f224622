/*
 * Turns encoded play results into message and effect data for the digest display, and keeps the
 * per-at-bat record, counts and scores of a baseball match. Both digest readers take the same int
 * array layout and fill shared fields that each call reuses. Set_batterResult_start clears
 * batterResultP_ and must run before Set_batterResult_update; update calls then add RBIs and ball
 * data, and the index-3 call sorts the at-bat once and updates messages, team and player records
 * and pitcher stamina. Counts and scores have a live layer at index 0 and a display layer at index
 * 1, which Update_digestDispInfo copies across. The remaining methods step the batter and pitcher
 * info panels through their states and draw and place them.
 */
using UnityEngine;
using bririlin.unity.m3d4.util3d;

namespace game_baseball
{
    /*************************************************************************
     * ゲームのマネージャークラス
     * 　メンバーとして以下も持つ
     *      - Team(２つ)
     *************************************************************************/
    public partial class GameManager {

		// 最新の結果メッセージ情報を得る
		public object[] Get_digestResultMsg(int[] resultMsgAry) {
			// Only slots 0, 1, 2, 10, 11, 12 and 14 to 17 of resultMsgAry are read; slots 11 and
			// 12 pick the batter through GetPlayer, and that player is used only by the speaker-2
			// branch for fukidashi 44.
			int type = resultMsgAry[0];
			int pos = resultMsgAry[1];
			int base_ = resultMsgAry[2];
			int scoreNum = resultMsgAry[10];
			int speaker = resultMsgAry[14];
			int fukidashi = resultMsgAry[15];
			int dialog = resultMsgAry[16];
			int voice = resultMsgAry[17];
			Player batterPlayer = GetPlayer(resultMsgAry[11], resultMsgAry[12]);

			string msg = string.Empty;
			// Defaults hold for any type without a branch below: effLastCnt 2, digestEffSpeed 0
			// and an empty message, which also covers types outside 0 to 25.
			int effLastCnt = 2;
			int digestEffSpeed = 0;
			// Nothing below changes this, so slot 2 of the returned array is 0 for every type.
			int charaImageEvalSumType = 0;
			// For type 25 the text comes from Player.CF_STR, with fukidashi as the row and dialog
			// as the column. Slot 17 is used as effLastCnt in place of the fixed 2 or 12.
			if (type == 25) {
				msg = Player.CF_STR[fukidashi][dialog];
				effLastCnt = voice;
				// Speaker 2 with fukidashi 44 to 47 rebuilds the text from live game data; other
				// fukidashi values keep the CF_STR text.
				if (speaker == 2) {
					if (fukidashi == 44) {
						// paramI_[4] is zero-based, so 0 is shown as 1. The tab-separated fields
						// fill placeholders <0>, <1> and <2> in order.
						int positionOrder = batterPlayer.paramI_[4] + 1;
						msg = bririlin.unity.util.Language.LT("<0>番<1> <2>君", positionOrder + "\t" + batterPlayer.GetMyPositionNameKana() + "\t" + batterPlayer.GetPlayerData().GetName1());
					}
					else if (fukidashi == 45) {
						data.TeamData[] matchTeamDatas = udat_.Get_matchTeamDatas();
						// Inning turn 0 picks team data 0 and any other turn picks 1. Get_inning
						// is zero-based, so 0 is shown as 1.
						data.TeamData offenceTeamData = matchTeamDatas[Get_inningTern() == 0 ? 0 : 1];
						msg = bririlin.unity.util.Language.LT("<0>回<1><2>の攻撃", (Get_inning() + 1) + "\t" + (Get_inningTern() == 0 ? bririlin.unity.util.Language.LT("表", string.Empty) : bririlin.unity.util.Language.LT("裏", string.Empty)) + "\t" + offenceTeamData.Get_name2());
					}
					else if (fukidashi == 46
						|| fukidashi == 47)
					{
						// The score sums of team 0 and team 1 go in front of the CF_STR text, e.g.
						// sums 3 and 1 give the prefix "ｽｺｱ 3-1 ".
						msg = bririlin.unity.util.Language.LT("ｽｺｱ <0>-<1> ", GetScoreSum(0) + "\t" + GetScoreSum(1)) + msg;
					}
				}
			} else if (type == 0) {
				// Base -1 is folded into 0, so both get the message with no base name; other
				// values index BASE_NAME.
				if (base_ == -1) base_ = 0;
				if (base_ == 0) {
					msg = bririlin.unity.util.Language.LT("ﾀｯﾁｱｳﾄ", string.Empty);
					digestEffSpeed = 0x4000;
				} else {
					msg = bririlin.unity.util.Language.LT("<0>ﾀｯﾁｱｳﾄ", BASE_NAME[base_]);
					digestEffSpeed = 0x4000;
				}
			} else if (type == 1) {
				// Types 1 to 4 put the fielder's kana from POSITION_NAME_KANA[pos] into <0>; pos
				// must be a valid index for these types and for 16 and 17.
				msg = bririlin.unity.util.Language.LT("<0>ﾌﾗｲ", POSITION_NAME_KANA[pos]);
			} else if (type == 2) {
				msg = bririlin.unity.util.Language.LT("<0>ﾗｲﾅｰ", POSITION_NAME_KANA[pos]);
			} else if (type == 3) {
				msg = bririlin.unity.util.Language.LT("<0>ｺﾞﾛ", POSITION_NAME_KANA[pos]);
			} else if (type == 4) {
				msg = bririlin.unity.util.Language.LT("<0>ｱｳﾄ", POSITION_NAME_KANA[pos]);
			} else if (type == 5) {
				msg = bririlin.unity.util.Language.LT("ﾊﾞﾝﾄ", string.Empty);
			} else if (type == 6) {
				msg = bririlin.unity.util.Language.LT("3ﾊﾞﾝﾄ失敗", string.Empty);
				digestEffSpeed = 0x4000;
			} else if (type == 7) {
				msg = bririlin.unity.util.Language.LT("盗塁失敗", string.Empty);
				digestEffSpeed = 0x4000;
			} else if (type == 8) {
				msg = bririlin.unity.util.Language.LT("盗塁成功!", string.Empty);
				digestEffSpeed = 0x2000;
			} else if (type == 9) {
				msg = bririlin.unity.util.Language.LT("犠牲ﾌﾗｲ!", string.Empty);
				digestEffSpeed = 0x2000;
			} else if (type == 10) {
				msg = bririlin.unity.util.Language.LT("三振", string.Empty);
				digestEffSpeed = 0x4000;
			} else if (type == 11) {
				msg = bririlin.unity.util.Language.LT("ﾀﾞﾌﾞﾙﾌﾟﾚｰ!", string.Empty);
				digestEffSpeed = 0x4000;
			} else if (type == 12) {
				msg = bririlin.unity.util.Language.LT("ﾌｫｱﾎﾞｰﾙ", string.Empty);
			} else if (type == 13) {
				msg = bririlin.unity.util.Language.LT("ﾃﾞｯﾄﾞﾎﾞｰﾙ", string.Empty);
				digestEffSpeed = 0x4000;
			} else if (type == 14) {
				msg = bririlin.unity.util.Language.LT("3ｱｳﾄﾁｪﾝｼﾞ", string.Empty);
			} else if (type == 15) {
				msg = bririlin.unity.util.Language.LT("内野安打", string.Empty);
				// Hit types 15 to 19 use the longer 12 only when slot 10 shows runs scored, while
				// home-run types 20 to 24 always use 12.
				if (scoreNum > 0) effLastCnt = 12; //得点入った場合のエフェクト時間調整
				digestEffSpeed = 0x2000;
			} else if (type == 16) {
				msg = bririlin.unity.util.Language.LT("<0>前ﾋｯﾄ", POSITION_NAME_KANA[pos]);
				if (scoreNum > 0) effLastCnt = 12; //得点入った場合のエフェクト時間調整
				digestEffSpeed = 0x2000;
			} else if (type == 17) {
				msg = bririlin.unity.util.Language.LT("<0>ｵｰﾊﾞｰﾋｯﾄ", POSITION_NAME_KANA[pos]);
				if (scoreNum > 0) effLastCnt = 12; //得点入った場合のエフェクト時間調整
				digestEffSpeed = 0x2000;
			} else if (type == 18) {
				msg = bririlin.unity.util.Language.LT("2ﾍﾞｰｽﾋｯﾄ", string.Empty);
				if (scoreNum > 0) effLastCnt = 12; //得点入った場合のエフェクト時間調整
				digestEffSpeed = 0x2000;
			} else if (type == 19) {
				msg = bririlin.unity.util.Language.LT("3ﾍﾞｰｽﾋｯﾄ", string.Empty);
				if (scoreNum > 0) effLastCnt = 12; //得点入った場合のエフェクト時間調整
				digestEffSpeed = 0x2000;
			} else if (type == 20) {
				msg = bririlin.unity.util.Language.LT("ﾗﾝﾆﾝｸﾞﾎｰﾑﾗﾝ!", string.Empty);
				effLastCnt = 12; //得点入った場合のエフェクト時間調整
				digestEffSpeed = 0x2000;
			} else if (type == 21) {
				msg = bririlin.unity.util.Language.LT("ﾎｰﾑﾗﾝ!", string.Empty);
				effLastCnt = 12; //得点入った場合のエフェクト時間調整
				digestEffSpeed = 0x2000;
			} else if (type == 22) {
				msg = bririlin.unity.util.Language.LT("2ﾗﾝﾎｰﾑﾗﾝ!", string.Empty);
				effLastCnt = 12; //得点入った場合のエフェクト時間調整
				digestEffSpeed = 0x2000;
			} else if (type == 23) {
				msg = bririlin.unity.util.Language.LT("3ﾗﾝﾎｰﾑﾗﾝ!", string.Empty);
				effLastCnt = 12; //得点入った場合のエフェクト時間調整
				digestEffSpeed = 0x2000;
			} else if (type == 24) {
				msg = bririlin.unity.util.Language.LT("満塁ﾎｰﾑﾗﾝ!!", string.Empty);
				effLastCnt = 12; //得点入った場合のエフェクト時間調整
				digestEffSpeed = 0x2000;
			}

			// digetResultObj is a field filled and returned on each call, so every caller gets the
			// same array, and the next call overwrites it.
			digetResultObj[0] = msg;
			digetResultObj[1] = effLastCnt;
			digetResultObj[2] = charaImageEvalSumType;
			digetResultObj[3] = digestEffSpeed;
			digetResultObj[4] = speaker;
			return digetResultObj;
		}

		// 最新のキャラエフェクト情報を得る
		public int[] Get_digestResultMsg_effInfo(int[] resultMsgAry) {
			int type = resultMsgAry[0];
			int scoreNum = resultMsgAry[10];
			int speaker = resultMsgAry[14];
			// All four slots are reset each call: slot 0 is the category, where -1 means none,
			// slot 1 is the run count, slot 2 a speaker flag and slot 3 a duration.
			DIGESTRESULTMSG_EFFARY[0] = -1;
			DIGESTRESULTMSG_EFFARY[1] = scoreNum;
			DIGESTRESULTMSG_EFFARY[2] = 0;
			DIGESTRESULTMSG_EFFARY[3] = 0;
			// Types 15 to 17 map to 2, 18 to 5, 19 to 4, 20 to 24 to 1, and 12, 13 and 5 to 0;
			// every other type keeps -1.
			if (type == 15) {
				DIGESTRESULTMSG_EFFARY[0] = 2;
			} else if (type == 16) {
				DIGESTRESULTMSG_EFFARY[0] = 2;
			} else if (type == 17) {
				DIGESTRESULTMSG_EFFARY[0] = 2;
			} else if (type == 18) {
				DIGESTRESULTMSG_EFFARY[0] = 5;
			} else if (type == 19) {
				DIGESTRESULTMSG_EFFARY[0] = 4;
			} else if (type == 20) {
				DIGESTRESULTMSG_EFFARY[0] = 1;
			} else if (type == 21) {
				DIGESTRESULTMSG_EFFARY[0] = 1;
			} else if (type == 22) {
				DIGESTRESULTMSG_EFFARY[0] = 1;
			} else if (type == 23) {
				DIGESTRESULTMSG_EFFARY[0] = 1;
			} else if (type == 24) {
				DIGESTRESULTMSG_EFFARY[0] = 1;
			} else if (type == 12) {
				DIGESTRESULTMSG_EFFARY[0] = 0;
			} else if (type == 13) {
				DIGESTRESULTMSG_EFFARY[0] = 0;
			} else if (type == 5) {
				DIGESTRESULTMSG_EFFARY[0] = 0;
			}
			// Any mapped type gets 30 in slot 3, so an unmapped type returns both -1 and 0.
			if (DIGESTRESULTMSG_EFFARY[0] != -1) {
				DIGESTRESULTMSG_EFFARY[3] = 30;
			}
			// Only speaker 0 sets slot 2 to 1.
			if (speaker == 0) {
				DIGESTRESULTMSG_EFFARY[2] = 1;
			}
			// The returned array is the shared DIGESTRESULTMSG_EFFARY field, so the next call
			// overwrites it.
			return DIGESTRESULTMSG_EFFARY;
		}

		public void Update_digestResultMsg(bool isDigest) {
			digestMsgManager_.Update(true);
		}

		// 打席結果を記憶
		public void Set_batterResult_start() {
			Team offenceTeam = GetOffenceTeam();
			Player batterPlayer = offenceTeam.GetBatter();
			// Slots 0 to 2 name the batter; slot 0 is later matched against offence players'
			// paramI_[2], and slots 1 and 0 are passed to GetPlayer. Slots 3 to 16 are cleared,
			// including the slot-16 guard that lets the next result be recorded.
			batterResultP_[0] = batterPlayer.paramI_[2];
			batterResultP_[1] = batterPlayer.paramI_[1];
			batterResultP_[2] = batterPlayer.GetPlayerData().id_;
			batterResultP_[3] = 0;
			batterResultP_[4] = 0;
			batterResultP_[5] = 0;
			batterResultP_[6] = 0;
			batterResultP_[7] = 0;
			batterResultP_[8] = 0;
			batterResultP_[9] = 0;
			batterResultP_[10] = 0;
			batterResultP_[11] = 0;
			batterResultP_[12] = 0;
			batterResultP_[13] = 0;
			batterResultP_[14] = 0;
			batterResultP_[15] = 0;
			batterResultP_[16] = 0;
			//記録
			for (int i = 0; i < offenceTeam.offencePlayerList_.Size(); i++) {
				Player p = offenceTeam.offencePlayerList_.ElementAt(i);
				if (p.runP_[RUNPARAMI_03_BASERESULT] == 1) {
					batterResultP_[7] = 1;
				} else if (p.runP_[RUNPARAMI_03_BASERESULT] == 2) {
					batterResultP_[8] = 1;
				} else if (p.runP_[RUNPARAMI_03_BASERESULT] == 3) {
					batterResultP_[9] = 1;
				}
			}
			
		}

		public void Set_batterResult_update(int batterResultPIndex, int value) {
			Team offenceTeam = GetOffenceTeam();

			// Index 10 adds to slot 10 and slot 11 alike. Slot 10 picks the home-run result and
			// message, and slot 11 becomes dageki. E.g. two calls with 1 leave both at 2, so a
			// home run gets result 5 and message type 22.
			if (batterResultPIndex == 10) {
				//打点
				batterResultP_[10] += value;
				batterResultP_[11] += value;
			} else if (batterResultPIndex == 12) {
				// Any positive total here makes the at-bat result 10, or 11 when the value is 4.
				// IsBuntOut also returns false once it exceeds 1.
				batterResultP_[12] += value;
			} else if (batterResultPIndex == 13) {
				//打球速度
				batterResultP_[13] = value;
			} else if (batterResultPIndex == 14) {
				//打球が捕られた位置X
				batterResultP_[14] = value;
			} else if (batterResultPIndex == 15) {
				//打球が捕られた位置Z
				batterResultP_[15] = value;
			} else if (batterResultPIndex == 3) {
				//打撃結果
				if (batterResultP_[16] == 1) {
					return;
				} else {
					batterResultP_[16] = 1;
				}
				
				bool hit = false;
				bool ab = false;
				bool sh = false;
				bool sf = false;
				int dageki = batterResultP_[11];
				bool isOver = false;

				int result = -1;

				// With slot 12 at 0, value 0 gives result 3, value 1 gives 4 to 7 by slot 10,
				// value 2 gives 8 with sf, value 3 gives 9 with sh, and any other value uses the
				// base the batter reached.
				if (batterResultP_[12] > 0) {
					result = 10;
					isOver = true;
					if (value == 4) {
						result = 11;
					}
				} else { 
				if (value == 0) {
					result = 3;
					hit = true;
					ab = true;
				} else if (value == 1) {
					if (batterResultP_[10] == 1) {
						result = 4;
					} else if (batterResultP_[10] == 2) {
						result = 5;
					} else if (batterResultP_[10] == 3) {
						result = 6;
					} else if (batterResultP_[10] == 4) {
						result = 7;
					}
					hit = true;
					ab = true;
				} else if (value == 2) {
					result = 8;
					sf  = true;
				} else if (value == 3) {
					result = 9;
					sh = true;
				} else {
					// The scan finds the offence player whose paramI_[2] equals slot 0; if several
					// match, the last one wins, and no match leaves -1, which gives result 10.
					int reachedBase = -1;
					for (int i = 0; i < offenceTeam.offencePlayerList_.Size(); i++) {
						Player p = offenceTeam.offencePlayerList_.ElementAt(i);
						if (p.paramI_[2] != batterResultP_[0]) {
							continue;
						}
						reachedBase = p.runP_[RUNPARAMI_04_BASE];
					}

					// Reached base 1, 2 or 3 gives result 0, 1 or 2, and base 0 gives 4 to 7 by
					// the slot-10 total. Any other base gives 10.
					if (reachedBase == 1) {
						result = 0;
					} else if (reachedBase == 2) {
						result = 1;
					} else if (reachedBase == 3) {
						result = 2;
					} else if (reachedBase == 0) {
                        if (batterResultP_[10] == 1) {
                            result = 4;
                        } else if (batterResultP_[10] == 2) {
                            result = 5;
                        } else if (batterResultP_[10] == 3) {
                            result = 6;
                        } else if (batterResultP_[10] == 4) {
                            result = 7;
                        }
					} else {
						result = 10;
					}
					// In this branch every result other than 10 counts as a hit, but only 3 to 7
					// also count as an at-bat.
					if (result != 10) {
						hit = true;
						if (result == 3 || result == 4 || result == 5 || result == 6 || result == 7) {
							ab = true;
						}
					}
				}
				}
				// Slot 3 feeds the messages, the hit streak, the first-runner effect, the log
				// lookup in BATTERRESULT_NAME and AddTodayRecord.
				batterResultP_[3] = result;

				// Messages and streak counting run only when slot 12 is 0; otherwise the team's
				// continue-hit count is just reset.
				if (batterResultP_[12] == 0) {
					int catchX = 0;
					int catchZ = 0;
					int msgType = -1;
					if (result == 0) {
						// The catch point comes from slots 14 and 15, while slot 13 goes to
						// IsInFieldPosition. An infield hit gives type 15; otherwise the catch
						// distance to base 0 is compared with 1.1 times the distance from position
						// 7 to base 0. E.g. with 100 there, 105 gives 16 and 115 gives 17.
						firstCatchPos.Set(batterResultP_[14], 0, batterResultP_[15]);
						catchX = batterResultP_[13];
						if (IsInFieldPosition(catchX)) { //係の範囲内だったら小ヒット
							msgType = 15; //内野
						} else {
							float firstLen = game_soccer.GameUtil.GetLenFrom2Pos(firstCatchPos, game.Map.GetPosFromBase(0)); 
							float せんたんLen = game_soccer.GameUtil.GetLenFrom2Pos(game.Map.GetPosFromPosition(7), game.Map.GetPosFromBase(0));
							msgType = firstLen < せんたんLen * 1.1f ? 16 : 17;
						}
					} else if (result == 1) {
						// Results 1 to 3 map to message types 18 to 20, and results 4 to 7 map to
						// 21 to 24 by the slot-10 total.
						msgType = 18; //2べース
					} else if (result == 2) {
						msgType = 19; //3べース
					} else if (result == 3) {
						msgType = 20; //ランニングHR
					} else if (result == 4 || result == 5 || result == 6 || result == 7) {
						if (batterResultP_[10] == 1) {
							msgType = 21;
						} else if (batterResultP_[10] == 2) {
							msgType = 22;
						} else if (batterResultP_[10] == 3) {
							msgType = 23;
						} else if (batterResultP_[10] == 4) {
							msgType = 24;
						}
					}
					if (msgType != -1) {
						// For results 3 to 7 the message names the player saved by
						// Set_batterResult_start through slots 1 and 0, not the current GetBatter
						// result.
						Player batter = GetOffenceTeam().GetBatter();
						if (result == 3 || result == 4 || result == 5 || result == 6 || result == 7) {
							batter = GetPlayer(batterResultP_[1], batterResultP_[0]);
						}
						Regist_digestResultMsg(msgType, catchX, catchZ, batter);
					}
					// Results 0 to 7 add a team hit, and 8, 9 and 13 leave the streak alone. Any
					// other result, 10 included, resets PARAMI_MATCH_CONTINUEHITNUM.
					if (result == 0 || result == 1 || result == 2 || result == 3 || result == 4 || result == 5 || result == 6 || result == 7) {
						GetOffenceTeam().Add_matchHitNum();
					} else if (result == 8 || result == 9 || result == 13) {
						//継続
					} else {
						GetOffenceTeam().paramI_[Team.PARAMI_MATCH_CONTINUEHITNUM] = 0;
					}
				} else {
					GetOffenceTeam().paramI_[Team.PARAMI_MATCH_CONTINUEHITNUM] = 0;
				}
				
				Player batterPlayer = GetOffenceTeam().GetBatter();
				// With no current batter the match records are skipped and only a log line is
				// written.
				if (batterPlayer == null) {
					bririlin.unity.util.Log.Info("■GameManager.cs Set_batterResult_update() ★★★erorr★★★ batterPlayer == null");
				} else {
					data.PlayerData batterPlayerData = batterPlayer.GetPlayerData();
					// Record 1 is added every time and record 0 unless the at-bat was a sacrifice.
					// Records 2, 3, 6 and 5 follow hit, ab, isOver and the dageki total.
					if (hit) batterPlayerData.AddMatchRecord(2, 1);
					if (ab) batterPlayerData.AddMatchRecord(3, 1);
					batterPlayerData.AddMatchRecord(1, 1);
					if (!sh && !sf ) batterPlayerData.AddMatchRecord(0, 1);
					//打
					if (dageki > 0) {
						batterPlayerData.AddMatchRecord(5, dageki);
					}
					if (isOver) {
						batterPlayerData.AddMatchRecord(6, 1);
					}
				}

				if (batterResultP_[12] == 0) {
					// Results 0 to 2 trigger fukidashi 13 on the first runner and sound 21, plus
					// assist cheer 2 when the offence is the user's team.
					if (batterResultP_[3] == 0 || batterResultP_[3] == 1 || batterResultP_[3] == 2) {
						Player firstRunnerPlayer = GetOffenceTeam().GetFirstRunner();
						firstRunnerPlayer.Regist_charaFukidashi_player(13);
						apdat_.PlaySe(21);
						if (GetOffenceTeam().IsUserTeam()) {
							Regist_assistCheer(2, 0); //通常ヒット
						}
					}
				}

				//選手パラメータ(生理状態)の処理
				Player excerciseBatter = GetOffenceTeam().GetBatter();
				// Stamina loss uses the batter's evaluation status, and hit, sacrifice fly and RBI
				// each apply their own decrease, so a hit with RBIs applies two.
				Player defencePitcher = GetDeffenceTeam().GetPitcher();
				int batterEvalStatus = excerciseBatter.GetPlayerData().Get_evaParamStatus_batter();
				if (hit) {
					defencePitcher.GetPlayerData().Decrease_physical(2, batterEvalStatus, defencePitcher.GetTeamData());
				}
				if (sf) {
					defencePitcher.GetPlayerData().Decrease_physical(3, batterEvalStatus, defencePitcher.GetTeamData());
				}
				if (dageki > 0) {
					defencePitcher.GetPlayerData().Decrease_physical(4, batterEvalStatus, defencePitcher.GetTeamData());
				}

				// Today's record and its log lines are skipped when Is_deffence_from_stealBase is
				// true.
				if (!Is_deffence_from_stealBase()) {
					bririlin.unity.util.Log.Info("■GameManager.cs Set_batterResult_update() ch1 データに打席結果情報を記憶");
					bririlin.unity.util.Log.Info("■GameManager.cs Set_batterResult_update() ch2 result = " + BATTERRESULT_NAME[batterResultP_[3]] + ", 打点 = " + dageki);
					Player batterPlayer2 = GetOffenceTeam().GetBatter();
					if (batterPlayer2 == null) {
						bririlin.unity.util.Log.Info("■GameManager.cs Set_batterResult_update() ch2 ★★★erorr★★★ batterPlayer == null");
					} else {
						bririlin.unity.util.Log.Info("■GameManager.cs Set_batterResult_update() ch3 batterPlayer.name = " + batterPlayer2.GetPlayerData().GetFullName());
						data.PlayerData batterPlayerData = batterPlayer2.GetPlayerData();
						batterPlayerData.AddTodayRecord(batterResultP_[3], dageki);
					}
				}
			} else if (batterResultPIndex == 4) {
				//盗塁成功
				for (int i = 0; i < GetOffenceTeam().offencePlayerList_.Size(); i++) {
					Player offencePlayer = GetOffenceTeam().offencePlayerList_.ElementAt(i);
					if (offencePlayer.runP_[RUNPARAMI_00_ATSTATE] != 1) {
						continue;
					}
					if (!(offencePlayer.Is_stealBaseAct() )) {
						continue;
					}
					if (offencePlayer.runP_[RUNPARAMI_03_BASERESULT] != offencePlayer.runP_[RUNPARAMI_04_BASE]) {
						Regist_digestResultMsg(8, 0, offencePlayer.runP_[RUNPARAMI_04_BASE], offencePlayer);
					}
				}
			} else if (batterResultPIndex == 5) {
				batterResultP_[5] = 1;
			}
		}

		// 攻撃ターンか
		public bool IsMyOffenceTern(bool isDigest) {
			// Turn 0 counts as the user's offence turn.
			if (Get_inningTern(isDigest) == 0) {
				return true;
			} else {
				return false;
			}
		}

		// こちら攻撃側のチャンスかどうか
		public bool IsUserChance() {
			return IsUserChance(false);
		}

		public bool IsUserChance(bool isDigest) {
			// The debug setting in MyConfig makes every call report a chance.
			if (cfg.MyConfig.DEBUG_CHMODE_DIGEST_ALWAYS_CHANCE) {
				return true; //デバッグ
			}
			if (!IsState(6 /*ST_PLAYER*/)) {
				return false;
            }
            if(isDigest) {
                if(!IsMyOffenceTern(isDigest)) { //一応自チーム攻撃ターン時のみ
                    return false;
                }
                // In digest mode a chance needs the user's offence turn and a value other than -1
                // in battingDispRecord_[0][4][1] or [0][5][1].
                int chance_jikanCnt = battingDispRecord_[0][4][1];
                int chance_hakushuCnt = battingDispRecord_[0][5][1];
                if(chance_jikanCnt != -1 || chance_hakushuCnt != -1) {
                    return true;
                }
                return false;
            }
			Team offenceTeam = GetOffenceTeam();
			// Outside digest mode the offence must have data id 0, and a chance needs an active
			// runner (state 1) whose base result is 2 or 3.
			if (offenceTeam.paramI_[Team.PARAMI_DATAID] != 0) { //プレイヤーのチーム
				return false;
			}
			bool isRunner = false;
			for (int i = 0; i < offenceTeam.offencePlayerList_.Size(); i++) {
				Player attackTeamPlayer = offenceTeam.offencePlayerList_.ElementAt(i);
				if (attackTeamPlayer.runP_[RUNPARAMI_00_ATSTATE] != 1) {
					continue;
				}
				if (attackTeamPlayer.runP_[RUNPARAMI_03_BASERESULT] == 2 || attackTeamPlayer.runP_[RUNPARAMI_03_BASERESULT] == 3) {
					isRunner = true;
					break;
				}
			}
			if (isRunner) {
				return true;
			}
			return false;
		}

		// こちら守備側のピンチかどうか
		public bool IsUserPinch() {
			return IsUserPinch(false);
		}
		public bool IsUserPinch(bool isDigest) {
			if (!IsState(6 /*ST_PLAYER*/)) {
				return false;
            }
            if (isDigest) {
                // This mirrors IsUserChance: digest mode needs the user's defence turn, and the
                // live check needs an offence whose data id is not 0.
                if (IsMyOffenceTern(isDigest)) { //一応自チーム守備ターン時のみ
                    return false;
                }
                int chance_jikanCnt = battingDispRecord_[0][4][1];
                int chance_hakushuCnt = battingDispRecord_[0][5][1];
                if (chance_jikanCnt != -1 || chance_hakushuCnt != -1) {
                    return true;
                }
                return false;
            }
            Team offenceTeam = GetOffenceTeam();
			if (offenceTeam.paramI_[Team.PARAMI_DATAID] == 0) { //プレイヤーのチーム
				return false;
			}
			bool isRunner = false;
			for (int i = 0; i < offenceTeam.offencePlayerList_.Size(); i++) {
				Player attackTeamPlayer = offenceTeam.offencePlayerList_.ElementAt(i);
				if (attackTeamPlayer.runP_[RUNPARAMI_00_ATSTATE] != 1) {
					continue;
				}
				if (attackTeamPlayer.runP_[RUNPARAMI_03_BASERESULT] == 2 || attackTeamPlayer.runP_[RUNPARAMI_03_BASERESULT] == 3) {
					isRunner = true;
					break;
				}
			}
			if (isRunner) {
				return true;
			}
			return false;
		}

		public bool IsBuntOut(Player batterPlayer) {
			//バントのスイングかどうか判定する
			if (batterPlayer.runP_[11] != 1) {
				return false;
			}
			if (batterPlayer.runP_[RUNPARAMI_03_BASERESULT] != -1) {
				return false;
			}
			if (!batterPlayer.IsBuntSwing()) {
				return false;
			}

			//ランナーが塁にいるか
			bool isRunner = false;
			Team offenceTeam = GetOffenceTeam();
			// The runner check reads the saved offence list, not the live one, and counts any base
			// result other than 0 and -1.
			for (int i = 0; i < offenceTeam.offencePlayerList_save_.Size(); i++) {
				Player offencePlayer = offenceTeam.offencePlayerList_save_.ElementAt(i);
				if (offencePlayer.runP_[RUNPARAMI_03_BASERESULT] == 0 || 
					offencePlayer.runP_[RUNPARAMI_03_BASERESULT] == -1) {
					continue;
				}
				isRunner = true;
				break;
			}
			if (!isRunner) {
				return false;
			}
			if (batterResultP_[12] > 1) {
				return false;
			}

			return true;
		}

		// カウント(アウト、ストライク、ボール)の取得
		public int GetCount(int countIndex) {
			// count_[0] holds the live count and count_[1] the display count; both are indexed the
			// same way.
			return count_[0][countIndex];
		}

		// カウント(アウト、ストライク、ボール)の設定
		public void SetCount(int countIndex, int value) {
			count_[0][countIndex] =  value;
		}
        public void AddCount(int countIndex, int value) {
            count_[0][countIndex] = count_[0][countIndex] + value;
            // Each AddCount on index 2 adds pitcher record 8 and the chance/pinch out count once,
            // whatever the value added.
            if (countIndex == 2) {
					Player pitcherPlayer = GetDeffenceTeam().GetPitcher();
					pitcherPlayer.GetPlayerData().AddMatchRecord(8, 1);
					Add_chancePinchOutCnt();
            }
        }

		public int GetDispCount(int countIndex) {
			return count_[1][countIndex];
		}

		public void SetDispCount(int countIndex, int value) {
			count_[1][countIndex] =  value;
		}

		// スコア(回、チーム別)の取得
		public int GetScore(int inningIndex, int teamIndex) {
			// Only the inning index is clamped to 0..99, e.g. 120 reads inning 99; the team index
			// is used as passed.
			inningIndex = main.AppData.Clamp(inningIndex, 0, 99);
			return score_[0][inningIndex][teamIndex];
		}

		// スコア(回、チーム別)の設定
		public void SetScore(int inningIndex, int teamIndex, int value) {
			inningIndex = main.AppData.Clamp(inningIndex, 0, 99);
			score_[0][inningIndex][teamIndex] = value;
		}

		// スコア(回、チーム別)の加算
		public void AddScore(int inningIndex, int teamIndex, int value) {
			inningIndex = main.AppData.Clamp(inningIndex, 0, 99);
			score_[0][inningIndex][teamIndex] = score_[0][inningIndex][teamIndex] + value;
		}

		// スコア(回、チーム別)の設定(動画用)
		public void SetDispScore(int inningIndex, int teamIndex, int value) {
			inningIndex = main.AppData.Clamp(inningIndex, 0, 99);
			score_[1][inningIndex][teamIndex] = value;
		}

		// スコア(回、チーム別)の取得(動画用)
		public int GetDispScore(int inningIndex, int teamIndex) {
			inningIndex = main.AppData.Clamp(inningIndex, 0, 99);
			return score_[1][inningIndex][teamIndex];
		}
		
		// digest用
		// ダイジェストモードの情報を更新
		private void Update_digestDispInfo() {
			for (int i = 0; i < 3; i++) {
				// For index 2, a live 0 shown as 2 is displayed as 3; any other case copies the
				// live count, e.g. a live 0 shown as 1 becomes 0.
				if (i == 2 && GetCount(i) == 0 && GetDispCount(i) == 2) {
					SetDispCount(i, 3);
				} else {
					SetDispCount(i, GetCount(i));
				}
			}
			//スコアは即出力
			for (int i = 0; i < score_[0].Length; i++) {
				for (int j = 0; j < score_[0][i].Length; j++) {
					SetDispScore(i, j, GetScore(i, j));
				}
			}
			for (int i = 0; i < teams_.Length; i++) {
				teams_[i].paramI_[Team.PARAMI_MATCH_HITNUM_DISP] = teams_[i].paramI_[Team.PARAMI_MATCH_HITNUM]; 
				teams_[i].paramI_[Team.PARAMI_MATCH_ERRORNUM_DISP] = teams_[i].paramI_[Team.PARAMI_MATCH_ERRORNUM];
			}
		}

		//追加
		// プレーヤー情報を更新
		
		public void Update_playerInfo() {
			//バッター情報の追加
			paramI_[PARAMI_BATTERINFO_STATECNT]++;
			// Both panel timers count up once per call and are reset only when the panel changes
			// state.
			paramI_[PARAMI_PITCHERINFO_STATECNT]++;
			
			// BATTERINFO_ANIME gives each state's length, and -1 holds the state with no limit.
			// Once the length is reached, state 4 wraps to 0 and the others advance by one. E.g.
			// state 2 moves to 3, or to 4 when todayRecord_[1] is 0.
			int animeCnt = BATTERINFO_ANIME[paramI_[PARAMI_BATTERINFO_STATE]];
			if (animeCnt != -1 && paramI_[PARAMI_BATTERINFO_STATECNT] >= animeCnt) {
				Player batterPlayer = GetOffenceTeam().GetBatter();  
				// With no batter the state stays and the timer keeps counting, so the change
				// happens on the first call that has a batter.
				if (batterPlayer != null) {
                    data.PlayerData batterPlayerData = batterPlayer.GetPlayerData();
					int batterInfoState = 0;
					if (paramI_[PARAMI_BATTERINFO_STATE] == 4) {
						batterInfoState = 0;
					} else {
						batterInfoState = paramI_[PARAMI_BATTERINFO_STATE] + 1;
					}
					//出塁率の低い人に行かないようにする
                    if (batterInfoState == 3) {
                        if (batterPlayerData.todayRecord_[1] == 0) {
							batterInfoState = 4;
						}
					}
					ChangeBatterInfoState(batterInfoState);
				}
			}


			
			// The pitcher panel cycles through states 0 to 3, wraps after 3, and reads slot 0 of
			// the defence array.
			animeCnt = PITCHERINFO_ANIME[paramI_[PARAMI_PITCHERINFO_STATE]];
			if (animeCnt != -1 && paramI_[PARAMI_PITCHERINFO_STATECNT] >= animeCnt) {
				Player pitcherPlayer = GetDeffenceTeam().deffencePlayerAry_[0];
				if (pitcherPlayer != null) {
					int pitcherInfoState = 0;
					if (paramI_[PARAMI_PITCHERINFO_STATE] == 3) {
						pitcherInfoState = 0;
					} else {
						pitcherInfoState = paramI_[PARAMI_PITCHERINFO_STATE] + 1;
					}
					ChangePitcherInfoState(pitcherInfoState);
				}
			}
		}

		//追加
		public void ChangeBatterInfoState(int batterInfoState) {
			// Resetting the timer restarts the slide for the new state in the layout methods.
			paramI_[PARAMI_BATTERINFO_STATE] = batterInfoState;
			paramI_[PARAMI_BATTERINFO_STATECNT] = 0;
		}

		//追加
		public void ChangePitcherInfoState(int pitcherInfoState) {
			paramI_[PARAMI_PITCHERINFO_STATE] = pitcherInfoState;
			paramI_[PARAMI_PITCHERINFO_STATECNT] = 0;
		}

		//追加
		public int GetWindowInfoBaseLeftBtmY(int windowInfo_leftBtm_elementId) {
			// The background offset slides from 0 to -16 over state 1 and back over state 4. It is
			// then set to -MOVE_Y, so the returned Y does not depend on the state.
			int oy = view_.GetGameHeight();
			int MOVE_Y = 16;
			//bg
			int bgOffsetY = 0;
			if (paramI_[PARAMI_BATTERINFO_STATE] == 0) {
				bgOffsetY = 0;
			} else if (paramI_[PARAMI_BATTERINFO_STATE] == 1) {
				bgOffsetY = game_soccer.GameUtil.RateConvert(paramI_[PARAMI_BATTERINFO_STATECNT], 0, BATTERINFO_ANIME[1], 0, -MOVE_Y, true);
			} else if (paramI_[PARAMI_BATTERINFO_STATE] == 2
				|| paramI_[PARAMI_BATTERINFO_STATE] == 3) {
				bgOffsetY = -MOVE_Y;
			} else if (paramI_[PARAMI_BATTERINFO_STATE] == 4) {
				bgOffsetY = game_soccer.GameUtil.RateConvert(paramI_[PARAMI_BATTERINFO_STATECNT], 0, BATTERINFO_ANIME[4], -MOVE_Y, 0, true);
			}
			//一時固定
			bgOffsetY = -MOVE_Y;
			oy += bgOffsetY;
			// Element 0 returns the base, 1 subtracts the height of image 27, and any other id
			// also subtracts image 197. E.g. height 480 with image 27 at 20 pixels gives 444 for
			// element 1.
			if (windowInfo_leftBtm_elementId == 0) {
				return oy;
			}
			oy += -apdat_.resBaseball_.img[27].GetHeight();
			if (windowInfo_leftBtm_elementId == 1) {
				return oy;
			}
			oy += -apdat_.resBaseball_.img[197].GetHeight();
			if (windowInfo_leftBtm_elementId == 3) {
				return oy;
			}
			return oy;
		}

		//追加
		public int GetWindowInfoBaseRightBtmY(int windowInfo_rightBtm_elementId) {
			// The right panel sits one image-27 height above the bottom and is raised by the fixed
			// 34. Element 0 returns that, and any other id is one pixel higher.
			int oy = view_.GetGameHeight();
			oy += -apdat_.resBaseball_.img[27].GetHeight();
			// sub
			int MOVE_Y = 34;
			int offsetY = 0;
			if (paramI_[PARAMI_PITCHERINFO_STATE] == 0) {
				offsetY = 0;
			} else if (paramI_[PARAMI_PITCHERINFO_STATE] == 1) {
				offsetY = game_soccer.GameUtil.RateConvert(paramI_[PARAMI_PITCHERINFO_STATECNT], 0, PITCHERINFO_ANIME[1], 0, -MOVE_Y, true);
			} else if (paramI_[PARAMI_PITCHERINFO_STATE] == 2) {
				offsetY = -MOVE_Y;
			} else if (paramI_[PARAMI_PITCHERINFO_STATE] == 3) {
				offsetY = game_soccer.GameUtil.RateConvert(paramI_[PARAMI_BATTERINFO_STATECNT], 0, PITCHERINFO_ANIME[3], -MOVE_Y, 0, true);
			}
			//一時固定
			offsetY = -MOVE_Y;
			oy += offsetY;
			if (windowInfo_rightBtm_elementId == 0) {
				return oy;
			}
			oy += -1;
			if (windowInfo_rightBtm_elementId == 1) {
				return oy;
			}
			return oy;
		}

		//追加
		public void Draw_batterInfo_face(bririlin.unity.ui.Graphics g, int ox, int oy, Player player) {
			// With FLAG_SUBWINDOWCHARA set the order comes from paramI_[4], otherwise from
			// Get_order(); -1 falls back to the team's batter-call index, and the number is drawn
			// one-based.
			int drawOrder = bririlin.unity.util.BitUtil.Check(player.GetPlayerData().flag_, data.PlayerData.FLAG_SUBWINDOWCHARA) ? player.paramI_[4] : player.GetPlayerData().Get_order();
			if (drawOrder == -1) {
				drawOrder = GetOffenceTeam().paramI_[Team.PARAMI_BATTERCALL_INDEX];
			}
			g.DrawImage(apdat_.resBaseball_.img[28], ox, oy);
			apdat_.DrawNumImage(g, 17, drawOrder + 1, ox + 2, oy + 5);
			int offsetX = ox + 10;
			int offsetY = oy; 
			g.DrawImage(apdat_.resBaseball_.img[27], offsetX, offsetY);
			// Bit 512 is set only for the user's own team data and is passed to Draw_subWindow.
			int weather = player.GetTeamData().Is_myTeamData() ? bririlin.unity.util.BitUtil.On(0, 512) : 0;
			
			// The 18x14 clip crops the aura and character to the face frame, and PopClip restores
			// drawing for the icon and name.
			g.ClipRect(offsetX + 3, offsetY + 3, 18, 14, true);
			Player.Draw_aura(g, offsetX + 3 + 9, offsetY + 3 + 20, paramI_[1], false, player.GetPlayerData().Get_matchAuraId());
			Player.Draw_subWindow(g, offsetX + 3 + 9, offsetY + 3 + 20, apdat_.charaAnimeData_[0], 0, player.GetPlayerData(), weather);
			g.PopClip();
			if (player.GetPlayerData().Is_captainData()) {
				g.DrawImage(apdat_.resBaseball_.img[202 + 80], offsetX + 12 + 4, offsetY + 3 + 20 - 21);
			}
			form.SubForm.Draw_icon(g, offsetX + 21, offsetY + 3, 4, player.paramI_[12]);
			string name = player.GetPlayerData().GetFullName();
			// The returned font size is used to centre the name in a 12-pixel band, e.g. size 10
			// puts it (12-10)/2 = 1 pixel lower.
			int fontSize = form.SubForm.Get_strFitLen_fontSize(g, name, 12, 61, 7);
			int offsetY2 = (12 - fontSize) / 2; 
			form.SubForm.DrawString_colorAndFontSize(g, name, offsetX + 41, offsetY + 4 + offsetY2, main.AppData.COLOR_WHITE, fontSize, 1);
		}
	}
}
