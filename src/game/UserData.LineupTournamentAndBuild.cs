/*
 * Builds a recommended starting lineup, tracks tournament results, reads the time-of-day light
 * level, logs play data, stores practice settings and previews how much school points change when
 * a building or road is placed. The two lineup builders share the recommandEditList1 to 5 working
 * lists. Each clears them, greedily fills nine fielding positions from the club roster, ranks
 * those nine for batting order, then hands every pick to Set_startMember. The tournament methods
 * share tournamentJoinInfo_, where slot 0 is the join state, slot 1 the joined tournament id and
 * slots 2 to 10 one result code per tournament. The build-preview methods write their four deltas
 * into researchSchoolPoint_add.
 */
using System;

namespace game
{
	public partial class UserData
	{
		/// <summary>
		/// Chooses the nine starters one position at a time, scoring every remaining player for
		/// that position and taking the best, so earlier positions get first choice. Any exception
		/// inside the try block, such as an index or list error, drops to the catch and shows the
		/// previous lineup instead.
		/// </summary>
		public void Proc_setRecommandEdit ()
		{	
			// With this debug flag set, a SubForm with id 130 is pushed and no lineup is built.
			if ((cfg.MyConfig.DEBUG_RECOMMAND_WINDOW)) {
				form.SubForm sf = new form.SubForm (130);
				apdat_.Push (sf);
				return;
			}
			Off_menuOpenFlag (12, true);
			// The formation index selects the weight row at the top of the scoring loop, the
			// pitcher pick rank and the batting-order priority column rates[3 + fi].
			int fi = paramI_ [PARAMI_FORMATION_INDEX];
			try {
				//List1初期化.
				if (recommandEditList1.Size () > 0) {
					recommandEditList1.RemoveAllElements ();
				}
				//List2初期化.
				if (recommandEditList2.Size () > 0) {
					recommandEditList2.RemoveAllElements ();
				}
				//List3初期化.
				if (recommandEditList3_setDeffence.Size () > 0) {
					recommandEditList3_setDeffence.RemoveAllElements ();
				}
				//List5初期化.
				for (int i = 0; i < recommandEditList5_orderList.Length; i++) {
					if (recommandEditList5_orderList [i] == null) {
						recommandEditList5_orderList [i] = new java.util.Vector<data.PlayerData> ();
					} else {
						if (recommandEditList5_orderList [i].Size () > 0) {
							recommandEditList5_orderList [i].RemoveAllElements ();
						}
					}
				}
				//List1に部内選手データを格納.
				for (int i = 0; i < playerDataList_.Size (); i++) {
					recommandEditList1.Add (playerDataList_.ElementAt (i));
				}
				//守備位置ごとの能力値を計算し格納.
				for (int i = 0; i < 9; i++) {
					//算出対象の守備位置（投→捕→一→二→三→遊→外→中→左）.
					int deffenceId = 0;
					int deffenceParamId = 0;
					// Maps pick step i to a position id; the finished List3 slot i holds the
					// player for this id, and the identical table in the Set_startMember loop
					// below must stay in step with this one.
					if (i == 0) {
						deffenceId = 0;
					} else if (i == 1) {
						deffenceId = 1;
					} else if (i == 2) {
						deffenceId = 3;
					} else if (i == 3) {
						deffenceId = 7;
					} else if (i == 4) {
						deffenceId = 5;
					} else if (i == 5) {
						deffenceId = 8;
					} else if (i == 6) {
						deffenceId = 2;
					} else if (i == 7) {
						deffenceId = 6;
					} else if (i == 8) {
						deffenceId = 4;
					}
					// Groups the position ids into the skill used for scoring: id 0 uses skill 1,
					// id 1 uses skill 2, ids 2 to 5 use skill 3, and ids 6 to 8 use skill 4.
					if (deffenceId == 0) {
						deffenceParamId = 1;
					} else if (deffenceId == 1) {
						deffenceParamId = 2;
					} else if (deffenceId == 2 || deffenceId == 3 || deffenceId == 4 || deffenceId == 5) {
						deffenceParamId = 3;
					} else if (deffenceId == 6 || deffenceId == 7 || deffenceId == 8) {
						deffenceParamId = 4;
					}
					if (recommandEditList2.Size () > 0) {
						recommandEditList2.RemoveAllElements ();
					}
					for (int p = 0; p < recommandEditList1.Size (); p++) {
						data.PlayerData pd = recommandEditList1.ElementAt (p);
						//能力値を評価計算.
						int score = 0;
						int pa_defence = 0;
						int pa_eva = 0;
						int pa_spInfo = 0;
						// d1, d2 and d3 weight the fielding, ability and same-year terms; they are
						// fixed per formation, not per position.
						float d1 = RECOMMANDEDIT_W_FORMATION [fi] [0];
						float d2 = RECOMMANDEDIT_W_FORMATION [fi] [1];
						float d3 = RECOMMANDEDIT_W_FORMATION [fi] [2];
						int curLv = pd.Get_lv (deffenceParamId);
						// The skill level is passed to Graph.Easing, which scales it with the
						// bounds 0 and 1000 and the values 99 and 100.
						pa_defence = bririlin.unity.graph.Graph.Easing (0, 1000, 99, curLv, 100);
						// Special info 0 adds a 100 bonus; special info 2 takes 100 off, with
						// ClampMin keeping the result from going below 0.
						if (pd.Get_deffence_specialInfo (deffenceParamId) == 0) {
							pa_defence += 100;
						} else if (pd.Get_deffence_specialInfo (deffenceParamId) == 2) {
							pa_defence = main.AppData.ClampMin (pa_defence - 100, 0);
						}
						// Integer average of three ability statuses, truncated; for example 70, 71
						// and 72 give 71.
						pa_eva = (pd.Get_evaParamStatus (1) + pd.Get_evaParamStatus (2) + pd.Get_evaParamStatus (3)) / 3;
						// Counts the starters already chosen for earlier positions who share this
						// player's year value in paramI_[18], so the score changes as the lineup
						// fills.
						int sameYearCount = 0;
						int schoolYear = pd.paramI_ [18];
						for (int s = 0; s < recommandEditList3_setDeffence.Size (); s++) {
							data.PlayerData pd2 = recommandEditList3_setDeffence.ElementAt (s);
							if (pd2.paramI_ [18] == schoolYear) {
								sameYearCount += 1;
							}
						}
						// Year 1 always gets the full 1000. Years 2 and 3 pass the same-year count
						// through RateConvert, using bounds that depend on the formation: 4 and 6,
						// or for year 3 in formation 1, 2 and 4.
						if (schoolYear == 1) {
							pa_spInfo = 1000;
						} else if (schoolYear == 2) {
							int cv1 = (fi == 0) ? 4 : (fi == 1) ? 4 : 1;
							int cv3 = (fi == 0) ? 6 : (fi == 1) ? 6 : 3;
							pa_spInfo = game_soccer.GameUtil.RateConvert (sameYearCount, cv1, cv3, 1000, 0, true);
						} else {
							int cv1 = (fi == 0) ? 4 : (fi == 1) ? 2 : 0;
							int cv3 = (fi == 0) ? 6 : (fi == 1) ? 4 : 2;
							pa_spInfo = game_soccer.GameUtil.RateConvert (sameYearCount, cv1, cv3, 1000, 0, true);
						}
						// Weighted average of the three terms. For example, with d1=2, d2=1, d3=1,
						// fielding 800, ability 600 and same-year 1000, the score is
						// (1600+600+1000)/4 = 800.
						score = (int)((d1 * pa_defence + d2 * pa_eva + d3 * pa_spInfo) / (d1 + d2 + d3));
						// value1_ lives on the shared PlayerData object and is overwritten again
						// by the batting-order scoring below.
						pd.value1_ = score;
						recommandEditList2.Add (pd);
					}
					//List2をソート.
					for (int p = 0; p < recommandEditList2.Size () - 1; p++) {
						for (int q = recommandEditList2.Size () - 1; q > p; q--) {
							data.PlayerData pd1 = recommandEditList2.ElementAt (p);
							data.PlayerData pd2 = recommandEditList2.ElementAt (q);
							if (pd2.value1_ > pd1.value1_) {
								recommandEditList2.SetElementAt (pd2, p);
								recommandEditList2.SetElementAt (pd1, q);
							}
						}
					}
					// The top scorer is taken, except for the pitcher: there the formation index
					// picks the (fi+1)-th best, clamped to the list, so fi=2 takes the third-best
					// pitcher.
					int pick = 0;
					if (i == 0) {
						pick = main.AppData.Clamp (fi, 0, recommandEditList2.Size () - 1);
					}
					data.PlayerData pd_ = recommandEditList2.ElementAt (pick);
					recommandEditList3_setDeffence.Add (pd_);
					recommandEditList1.RemoveElement (pd_);
				}
				// For each batting-order row, the nine starters are scored by that row's weights
				// on the three ability statuses, then sorted best first into their own list.
				for (int i = 0; i < RECOMMANDEDIT_ORDER_RATE.Length; i++) {
					float[] rates = RECOMMANDEDIT_ORDER_RATE [i];
					if (recommandEditList5_orderList [i].Size () > 0) {
						recommandEditList5_orderList [i].RemoveAllElements ();
					}
					for (int p = 0; p < recommandEditList3_setDeffence.Size (); p++) {
						data.PlayerData pd_ = recommandEditList3_setDeffence.ElementAt (p);
						//能力値を評価計算.
						pd_.value1_ = (int)((rates [0] * pd_.Get_evaParamStatus (1) + rates [1] * pd_.Get_evaParamStatus (2) + rates [2] * pd_.Get_evaParamStatus (3)) / (rates [0] + rates [1] + rates [2]));
						recommandEditList5_orderList [i].Add (pd_);
					}
					//List5_xをソート.
					for (int p = 0; p < recommandEditList5_orderList [i].Size () - 1; p++) {
						for (int q = recommandEditList5_orderList [i].Size () - 1; q > p; q--) {
							data.PlayerData pd1 = recommandEditList5_orderList [i].ElementAt (p);
							data.PlayerData pd2 = recommandEditList5_orderList [i].ElementAt (q);
							if (pd2.value1_ > pd1.value1_) {
								recommandEditList5_orderList [i].SetElementAt (pd2, p);
								recommandEditList5_orderList [i].SetElementAt (pd1, q);
							}
						}
					}
				}
				// Fills batting slots in priority order. For each pickOrder from 0 to 8, the first
				// row whose rates[3+fi] minus 1 equals it gets the head of list number listIndex,
				// and that player is removed from every list so no one bats twice.
				for (int pickOrder = 0; pickOrder < 9; pickOrder++) {
					for (int i = 0; i < RECOMMANDEDIT_ORDER_RATE.Length; i++) {
						float[] rates = RECOMMANDEDIT_ORDER_RATE [i];
						// For example, a row whose rates[3+fi] is 1 is handled at pickOrder 0 and
						// takes the head of list 0.
						int listIndex = ((int)rates [3 + fi]) - 1;
						if (listIndex == pickOrder) {
							data.PlayerData pd_ = recommandEditList5_orderList [listIndex].ElementAt (0);
							recommandEditList4_orderAry [i] = pd_;
							//重複を弾く.
							for (int listNo = 0; listNo < recommandEditList5_orderList.Length; listNo++) {
								recommandEditList5_orderList [listNo].Remove (pd_);
							}
							break;
						}
					}
				}
				// List3 slot order equals the position pick order, so the same table turns the
				// slot index back into a position id.
				for (int memberIndex = 0; memberIndex < recommandEditList3_setDeffence.Size (); memberIndex++) {
					data.PlayerData pd_ = recommandEditList3_setDeffence.ElementAt (memberIndex);
					//選手の守備位置を取得.
					int deffenceId = 0;
					int orderIndex = 0;
					if (memberIndex == 0) {
						deffenceId = 0;
					} else if (memberIndex == 1) {
						deffenceId = 1;
					} else if (memberIndex == 2) {
						deffenceId = 3;
					} else if (memberIndex == 3) {
						deffenceId = 7;
					} else if (memberIndex == 4) {
						deffenceId = 5;
					} else if (memberIndex == 5) {
						deffenceId = 8;
					} else if (memberIndex == 6) {
						deffenceId = 2;
					} else if (memberIndex == 7) {
						deffenceId = 6;
					} else if (memberIndex == 8) {
						deffenceId = 4;
					}
					//選手の打順を取得, 1番→9番.
					for (int i = 0; i < recommandEditList4_orderAry.Length; i++) {
						if (pd_.id_ == recommandEditList4_orderAry [i].id_) {
							orderIndex = i;
							break;
						}
					}
					//スタメンを起用.
					Set_startMember (pd_, deffenceId, orderIndex);
				}
				// Event 211 fires only after all nine Set_startMember calls have succeeded.
				apdat_.ExecEvent (211, null, null);
			} catch (Exception e) {
				//無効なデータであれば、前回起用したスタメンを表示.
				Replenish_matchStartMember ();
			}
		}

		/// <summary>
		/// Same pipeline as the method above, with these differences: no debug window; the weights
		/// come from per-formation stored indices b, d and g; the growth term is taken from a year
		/// table scaled to the roster's best rating; the top scorer is always picked, even for the
		/// pitcher; and batting priority always uses column rates[3].
		/// </summary>
		public void Proc_setRecommandEdit_newVer ()
		{	
			Off_menuOpenFlag (12, true);
			int fi = paramI_ [PARAMI_FORMATION_INDEX];
			// b, d and g are stored per formation, at offsets fi from their base parameter ids,
			// and index the columns of the NEWVER weight and growth tables.
			int b = paramI_ [PARAMI_FORMATION_W_BATTING_A + fi];
			int d = paramI_ [PARAMI_FORMATION_W_DEFFENCE_A + fi];
			int g = paramI_ [PARAMI_FORMATION_W_GROW_A + fi];
			try {
				//List1初期化.
				if (recommandEditList1.Size () > 0) {
					recommandEditList1.RemoveAllElements ();
				}
				//List2初期化.
				if (recommandEditList2.Size () > 0) {
					recommandEditList2.RemoveAllElements ();
				}
				//List3初期化.
				if (recommandEditList3_setDeffence.Size () > 0) {
					recommandEditList3_setDeffence.RemoveAllElements ();
				}
				//List5初期化.
				for (int i = 0; i < recommandEditList5_orderList.Length; i++) {
					if (recommandEditList5_orderList [i] == null) {
						recommandEditList5_orderList [i] = new java.util.Vector<data.PlayerData> ();
					} else if (recommandEditList5_orderList [i].Size () > 0) {
						recommandEditList5_orderList [i].RemoveAllElements ();
					}
				}
				//List1に部内選手データを格納.
				for (int i = 0; i < playerDataList_.Size (); i++) {
					recommandEditList1.Add (playerDataList_.ElementAt (i));
				}
				//守備成長係数の計算を行うときの適性値の最高値を計算.
				int rate_max = 0;
				for (int i = 0; i < recommandEditList1.Size (); i++) {
					data.PlayerData pd = recommandEditList1.ElementAt (i);
					//最も高いdef_lv概算
					for (int j = 0; j < 4; j++) {
						int deffenceParamId = (j == 0) ? 1 : (j == 1) ? 2 : (j == 2) ? 3 : 4;
						int pa_defence = 0;
						int curLv = pd.Get_lv (deffenceParamId);
						pa_defence = bririlin.unity.graph.Graph.Easing (0, 1000, 99, curLv, 100);
						int val = 100;
						// Unlike the old version, special info 2 subtracts 100 without a floor, so
						// this value can be negative.
						if (pd.Get_deffence_specialInfo (deffenceParamId) == 0) {
							pa_defence += val;
						} else if (pd.Get_deffence_specialInfo (deffenceParamId) == 2) {
							pa_defence += -val; 
						}
						if (pa_defence > rate_max) {
							rate_max = pa_defence;
						}
					}
					//最も高いevaの概算
					int pa_eva = (pd.Get_evaParamStatus (1) + pd.Get_evaParamStatus (2) + pd.Get_evaParamStatus (3)) / 3;
					if (pa_eva > rate_max) {
						rate_max = pa_eva;
					}
				}
				rate_max = rate_max * 100 / 100;
				//守備位置ごとの能力値を計算し格納.
				for (int i = 0; i < 9; i++) {
					//算出対象の守備位置（投→捕→一→二→三→遊→外→中→左）.
					int deffenceId = 0;
					int deffenceParamId = 0;
					if (i == 0) {
						deffenceId = 0;
					} else if (i == 1) {
						deffenceId = 1;
					} else if (i == 2) {
						deffenceId = 3;
					} else if (i == 3) {
						deffenceId = 7;
					} else if (i == 4) {
						deffenceId = 5;
					} else if (i == 5) {
						deffenceId = 8;
					} else if (i == 6) {
						deffenceId = 2;
					} else if (i == 7) {
						deffenceId = 6;
					} else if (i == 8) {
						deffenceId = 4;
					}
					if (deffenceId == 0) {
						deffenceParamId = 1;
					} else if (deffenceId == 1) {
						deffenceParamId = 2;
					} else if (deffenceId == 2 || deffenceId == 3 || deffenceId == 4 || deffenceId == 5) {
						deffenceParamId = 3;
					} else if (deffenceId == 6 || deffenceId == 7 || deffenceId == 8) {
						deffenceParamId = 4;
					}
					if (recommandEditList2.Size () > 0) {
						recommandEditList2.RemoveAllElements ();
					}
					for (int p = 0; p < recommandEditList1.Size (); p++) {
						data.PlayerData pd = recommandEditList1.ElementAt (p);
						//能力値を評価計算.
						int score = 0;
						int pa_defence = 0;
						int pa_eva = 0;
						int pa_spInfo = 0;
						// Here d1, taken with b, weights ability, and d2, taken with d, weights
						// fielding; the weighted sum below pairs them that way.
						float d1 = RECOMMANDEDIT_W_FORMATION_NEWVER [0] [b];
						float d2 = RECOMMANDEDIT_W_FORMATION_NEWVER [1] [d];
						float d3 = RECOMMANDEDIT_W_FORMATION_NEWVER [2] [g];
						int curLv = pd.Get_lv (deffenceParamId);
						pa_defence = bririlin.unity.graph.Graph.Easing (0, 1000, 99, curLv, 100);
						int val = 100;
						if (pd.Get_deffence_specialInfo (deffenceParamId) == 0) {
							pa_defence += val;
						} else if (pd.Get_deffence_specialInfo (deffenceParamId) == 2) {
							pa_defence += -val; 
						}
						pa_eva = (pd.Get_evaParamStatus (1) + pd.Get_evaParamStatus (2) + pd.Get_evaParamStatus (3)) / 3;
						//RECOMMANDEDIT_GROW_DATA[]の参照値
						int yearIndex = pd.paramI_ [18] - 1;
						pa_spInfo = RECOMMANDEDIT_GROW_DATA [yearIndex] [g];
						// Scales the growth value by the best rating; for example, grow 500 with
						// rate_max 900 gives 500*900/1000 = 450, then it is clamped to 0 to 1000.
						pa_spInfo = main.AppData.Clamp (pa_spInfo * rate_max / 1000, 0, 1000);
						score = (int)((d2 * pa_defence + d1 * pa_eva + d3 * pa_spInfo) / (d2 + d1 + d3));
						pd.value1_ = score;
						recommandEditList2.Add (pd);
					}
					//List2をソート.
					for (int p = 0; p < recommandEditList2.Size () - 1; p++) {
						for (int q = recommandEditList2.Size () - 1; q > p; q--) {
							data.PlayerData pd1 = recommandEditList2.ElementAt (p);
							data.PlayerData pd2 = recommandEditList2.ElementAt (q);
							if (pd2.value1_ > pd1.value1_) {
								recommandEditList2.SetElementAt (pd2, p);
								recommandEditList2.SetElementAt (pd1, q);
							}
						}
					}
					// Always takes the top scorer, including for the pitcher.
					int pick = 0;
					data.PlayerData pd_ = recommandEditList2.ElementAt (pick);
					recommandEditList3_setDeffence.Add (pd_);
					recommandEditList1.RemoveElement (pd_);
				}
				for (int i = 0; i < RECOMMANDEDIT_ORDER_RATE.Length; i++) {
					float[] rates = RECOMMANDEDIT_ORDER_RATE [i];
					if (recommandEditList5_orderList [i].Size () > 0) {
						recommandEditList5_orderList [i].RemoveAllElements ();
					}
					for (int p = 0; p < recommandEditList3_setDeffence.Size (); p++) {
						data.PlayerData pd_ = recommandEditList3_setDeffence.ElementAt (p);
						//能力値を評価計算.
						pd_.value1_ = (int)((rates [0] * pd_.Get_evaParamStatus (1) + rates [1] * pd_.Get_evaParamStatus (2) + rates [2] * pd_.Get_evaParamStatus (3)) / (rates [0] + rates [1] + rates [2]));
						recommandEditList5_orderList [i].Add (pd_);
					}
					//List5_xをソート.
					for (int p = 0; p < recommandEditList5_orderList [i].Size () - 1; p++) {
						for (int q = recommandEditList5_orderList [i].Size () - 1; q > p; q--) {
							data.PlayerData pd1 = recommandEditList5_orderList [i].ElementAt (p);
							data.PlayerData pd2 = recommandEditList5_orderList [i].ElementAt (q);
							if (pd2.value1_ > pd1.value1_) {
								recommandEditList5_orderList [i].SetElementAt (pd2, p);
								recommandEditList5_orderList [i].SetElementAt (pd1, q);
							}
						}
					}
				}
				for (int pickOrder = 0; pickOrder < 9; pickOrder++) {
					for (int i = 0; i < RECOMMANDEDIT_ORDER_RATE.Length; i++) {
						float[] rates = RECOMMANDEDIT_ORDER_RATE [i];
						// The priority column is fixed at index 3 here, so the formation no longer
						// changes batting priority.
						int listIndex = ((int)rates [3]) - 1;
						if (listIndex == pickOrder) {
							data.PlayerData pd_ = recommandEditList5_orderList [listIndex].ElementAt (0);
							recommandEditList4_orderAry [i] = pd_;
							//重複を弾く.
							for (int listNo = 0; listNo < recommandEditList5_orderList.Length; listNo++) {
								recommandEditList5_orderList [listNo].Remove (pd_);
							}
							break;
						}
					}
				}
				for (int memberIndex = 0; memberIndex < recommandEditList3_setDeffence.Size (); memberIndex++) {
					data.PlayerData pd_ = recommandEditList3_setDeffence.ElementAt (memberIndex);
					//選手の守備位置を取得.
					int deffenceId = 0;
					int orderIndex = 0;
					if (memberIndex == 0) {
						deffenceId = 0;
					} else if (memberIndex == 1) {
						deffenceId = 1;
					} else if (memberIndex == 2) {
						deffenceId = 3;
					} else if (memberIndex == 3) {
						deffenceId = 7;
					} else if (memberIndex == 4) {
						deffenceId = 5;
					} else if (memberIndex == 5) {
						deffenceId = 8;
					} else if (memberIndex == 6) {
						deffenceId = 2;
					} else if (memberIndex == 7) {
						deffenceId = 6;
					} else if (memberIndex == 8) {
						deffenceId = 4;
					}
					//選手の打順を取得, 1番→9番.
					for (int i = 0; i < recommandEditList4_orderAry.Length; i++) {
						if (pd_.id_ == recommandEditList4_orderAry [i].id_) {
							orderIndex = i;
							break;
						}
					}
					//スタメンを起用.
					Set_startMember (pd_, deffenceId, orderIndex);
				}
				apdat_.ExecEvent (211, null, null);
			} catch (Exception e) {
				//無効なデータであれば、前回起用したスタメンを表示.
				Replenish_matchStartMember ();
			}
		}

		/// <summary>
		/// The shop counts as open once paramI_[32] reaches 2, or always under the debug flag.
		/// </summary>
		public bool Is_associationShop_open ()
		{
			if (cfg.MyConfig.DEBUG_CHMODE_SUBWINDOW_CHECK_SHOP) {
				return true;
			}
			return paramI_ [32] >= 2;
		}

		//大会結果管理の初期化.
		private void Init_tournamentJoinInfo ()
		{
			// 11 slots: 0 is the join state, 1 is the joined tournament id, and 2 to 10 hold one
			// result code each for the nine tournaments.
			tournamentJoinInfo_ = new int[11];
			tournamentJoinInfo_ [0] = 0;
			Init_tournamentJoin_result (null);
		}

		/// <summary>
		/// A null argument clears all nine result slots. A known tournament clears its group: any
		/// summer stage resets slots 2 to 4 together, any autumn stage resets slots 5 to 7, and
		/// each other tournament resets only its own slot. Slots 0 and 1 are never touched.
		/// </summary>
		public void Init_tournamentJoin_result (data.TournamentData tournamentData)
		{
			if (tournamentData == null) {
				//tournamentClear.
				for (int i = 2; i <= 10; i++) {
					tournamentJoinInfo_ [i] = 0;
				}
				return;
			}
			//夏予選.
			if (tournamentData.id_ == data.TournamentData.data_summer_tournamet_g1.id_ || tournamentData.id_ == data.TournamentData.data_summer_tournamet_g2.id_ || tournamentData.id_ == data.TournamentData.data_summer_tournamet_g3.id_) {
				tournamentJoinInfo_ [2] = 0;
				tournamentJoinInfo_ [3] = 0;
				tournamentJoinInfo_ [4] = 0;
			}
			//秋予選.
			if (tournamentData.id_ == data.TournamentData.data_autumn_tournamet_g1.id_ || tournamentData.id_ == data.TournamentData.data_autumn_tournamet_g2.id_ || tournamentData.id_ == data.TournamentData.data_autumn_tournamet_g3.id_) {
				tournamentJoinInfo_ [5] = 0;
				tournamentJoinInfo_ [6] = 0;
				tournamentJoinInfo_ [7] = 0;
			}
			//春の地区大会.
			if (tournamentData.id_ == data.TournamentData.data_spring_tournamet_g3.id_) {
				tournamentJoinInfo_ [8] = 0;
			}
			//世界予選.
			if (tournamentData.id_ == data.TournamentData.data_world_tournamet.id_) {
				tournamentJoinInfo_ [9] = 0;
			}
			//甲子園.
			if (tournamentData.id_ == data.TournamentData.data_bririlin_tournamet.id_) {
				tournamentJoinInfo_ [10] = 0;
			}
		}

		//大会結果の表示用.
		public void Logout_tournamentResult ()
		{
			string log = "■UserData.cs Logout_tournamentResult() 大会の結果情報----------\n";
			// Slot i is labelled with apdat_.tournamentData_[i-2], so that array's order must
			// match the slot order, and every stored code must be a valid index into
			// TOURNAMENTJOININFO_RESULT_STR.
			for (int i = 2; i <= 10; i++) {
				int index = i - 2;
				log += apdat_.tournamentData_ [index].Get_name (false) + ", " + TOURNAMENTJOININFO_RESULT_STR [tournamentJoinInfo_ [i]] + "\n";
			}
			bririlin.unity.util.Log.Info (log);
		}
		
		/// <summary>
		/// The state always overwrites slot 0, but the tournament id is stored only when the state
		/// is 1; for other states slot 1 keeps the last id.
		/// </summary>
		public void Change_tournamentJoinInfo_joinState (int next_state, data.TournamentData tournamentData)
		{
			//変更.
			tournamentJoinInfo_ [0] = next_state;
			if (next_state == 1) {
				tournamentJoinInfo_ [1] = tournamentData.id_;
			}
		}

		public void Regist_tournamentJoinInfo_result (data.TournamentData tournamentData, bool isWin)
		{
			// Maps the tournament to its result slot, using the same slot order as
			// Get_tournamentInfo_result and Init_tournamentJoin_result.
			int joinResultIndex = 0;
			if (tournamentData.id_ == data.TournamentData.data_summer_tournamet_g1.id_) {
				joinResultIndex = 2;
			} else if (tournamentData.id_ == data.TournamentData.data_summer_tournamet_g2.id_) {
				joinResultIndex = 3;
			} else if (tournamentData.id_ == data.TournamentData.data_summer_tournamet_g3.id_) {
				joinResultIndex = 4;
			} else if (tournamentData.id_ == data.TournamentData.data_autumn_tournamet_g1.id_) {
				joinResultIndex = 5;
			} else if (tournamentData.id_ == data.TournamentData.data_autumn_tournamet_g2.id_) {
				joinResultIndex = 6;
			} else if (tournamentData.id_ == data.TournamentData.data_autumn_tournamet_g3.id_) {
				joinResultIndex = 7;
			} else if (tournamentData.id_ == data.TournamentData.data_spring_tournamet_g3.id_) {
				joinResultIndex = 8;
			} else if (tournamentData.id_ == data.TournamentData.data_world_tournamet.id_) {
				joinResultIndex = 9;
			} else if (tournamentData.id_ == data.TournamentData.data_bririlin_tournamet.id_) {
				joinResultIndex = 10;
			}
			// A win is recorded, as code 5, only on the last match; earlier wins change nothing.
			if (isWin) {
				//最終試合の場合、クリア扱い.
				if (!tournamentData.IsTournamentLastMatch ()) {
					return;
				}
				tournamentJoinInfo_ [joinResultIndex] = 5;
			} else {
				// A loss is coded by how close the round was to the final. In a 4-round
				// tournament, losing at round index 3 gives 1, index 2 gives 2, index 1 gives 3
				// and index 0 gives 4. With 6 rounds, index 5 gives 1, index 4 gives 2, and all
				// others give 4.
				int tournamentRoundNum = tournamentData.tournamentRoundNum_;
				int roundIndex = tournamentData.paramI_ [8];
				int result = 0;
				if (roundIndex == tournamentRoundNum - 1) {
					result = 1;
				} else if (roundIndex == tournamentRoundNum - 2) {
					result = 2;
				} else {
					result = (tournamentRoundNum == 4 && roundIndex == 1) ? 3 : 4;
				}
				tournamentJoinInfo_ [joinResultIndex] = result;
			}
		}

		//大会結果の取得（semesterNumber -> 1:夏の大会, 2:秋の大会, 3:春の大会または世界予選または甲子園）.
		public int Get_tournamentInfo_result (data.TournamentData tournamentData, int semesterNumber)
		{
			//扱えないデータの場合は0.
			int result = 0;
			// The semester must match the tournament's group; a summer tournament asked for with
			// semester 2, for example, returns 0.
			if (semesterNumber == 1) {
				if (tournamentData.id_ == data.TournamentData.data_summer_tournamet_g1.id_) {
					result = tournamentJoinInfo_ [2];
				} else if (tournamentData.id_ == data.TournamentData.data_summer_tournamet_g2.id_) {
					result = tournamentJoinInfo_ [3];
				} else if (tournamentData.id_ == data.TournamentData.data_summer_tournamet_g3.id_) {
					result = tournamentJoinInfo_ [4];
				}
			} else if (semesterNumber == 2) {
				if (tournamentData.id_ == data.TournamentData.data_autumn_tournamet_g1.id_) {
					result = tournamentJoinInfo_ [5];
				} else if (tournamentData.id_ == data.TournamentData.data_autumn_tournamet_g2.id_) {
					result = tournamentJoinInfo_ [6];
				} else if (tournamentData.id_ == data.TournamentData.data_autumn_tournamet_g3.id_) {
					result = tournamentJoinInfo_ [7];
				}
			} else if (semesterNumber == 3) {
				if (tournamentData.id_ == data.TournamentData.data_spring_tournamet_g3.id_) {
					result = tournamentJoinInfo_ [8];
				} else if (tournamentData.id_ == data.TournamentData.data_world_tournamet.id_) {
					result = tournamentJoinInfo_ [9];
				} else if (tournamentData.id_ == data.TournamentData.data_bririlin_tournamet.id_) {
					result = tournamentJoinInfo_ [10];
				}
			}
			return result;
		}

		//時間帯データを確認.
		public int Get_timeDayLightAlpha (int timeDay_lightAlpha_id)
		{
			// The debug flag returns a fixed test brightness from the baseball form's time
			// effects.
			if ((cfg.MyConfig.DEBUG_CHMODE_SCHOOL_TEST_LIGHT)) {
				//テスト用明るさ.
				return apdat_.frmBaseball_.timeEffect_ [6];
			}
			// Id 2 is folded into id 0, so it gets the game-time alpha.
			if (timeDay_lightAlpha_id == 2) {
				timeDay_lightAlpha_id = 0;
			}
			// The default is the current alpha stored in timeDay_[0][4]. Id 0 returns it as is. Id
			// 1 forces 255, unless time check 12 holds or timeDay_[0][3] is 5, in which case the
			// stored alpha is used.
			int lightAlpha = timeDay_ [0] [4];
			if (timeDay_lightAlpha_id == 0) {
				//ch1 **ゲーム時間に合わせて可変.
			} else if (timeDay_lightAlpha_id == 1 || timeDay_lightAlpha_id == 2) {
				//ch2(夜間扱い 及び極端な曇り具合) 255固定.
				lightAlpha = 255;
				if (apdat_.frmBaseball_.Is_timeJudge (12) || timeDay_ [0] [3] == 5) {
					//時刻に応じて.
					lightAlpha = timeDay_ [0] [4];
				}
			}
			return lightAlpha;
		}

		//時間帯データを確認.
		public int Get_timeDay_lightAlpha_id (game_baseball.Player player)
		{
			// Both overloads always return id 0, so callers always take the game-time alpha path
			// above.
			return 0;
		}
		
		public int Get_timeDay_lightAlpha_id (int addressX, int addressY)
		{
			return 0;
		}

		public void Record_monthPlayData ()
		{
		}
		
		public void LogOut_monthPlayData (int saveSlot)
		{
			// Slot 0 adds no slot text; other slots are shown counted from 1, so saveSlot 2 prints
			// as 3.
			string saveSlotInfo = saveSlot == 0 ? string.Empty : "セーブスロット = " + (saveSlot + 1) + ", ";
			string log = string.Concat ("■UserData.cs Record_monthPlayData() ", saveSlotInfo + "ﾌﾟﾚｲﾁｪｯｸ用 ---------------------------\n\n");
			int count = 0;
			int pageNum = 0;
			for (int i = 0; i < recordMonthPlayDataList_.Size (); i++) {
				string tempLog = recordMonthPlayDataList_.ElementAt (i);
				log = string.Concat (log, (tempLog + "\n"));
				count++;
				// Logs in chunks: the first after 11 entries, then at running totals of 23, 35 and
				// so on, which is 12 per page. The final call flushes the rest, which may be
				// empty.
				int limit = (pageNum == 0) ? 11 : 11 + (pageNum * 12);
				if (count == limit) {
					bririlin.unity.util.Log.Info (log);
					log = string.Empty;
					pageNum++;
				}
			}
			bririlin.unity.util.Log.Info (log);
		}
		
		public bool Is_existStartMember_battingRateLow ()
		{
			// With nine or fewer players there is no bench to swap in, so this returns false at
			// once.
			if (playerDataList_.Size () <= 9) {
				//部員数が9人以下の場合判定は不要.
				return false;
			}

			// Returns true for the first starter whose batting rate is at most 0.150 and who has
			// at least 40 in record 7; the 40 threshold skips small samples.
			for (int i = 0; i < startMemberData_order_.Length; i++) {
				data.PlayerData pd = startMemberData_order_ [i];
				float battingRate = pd.Get_batter_battingRate ();
				if (battingRate > 0.150f) {
					continue;
				}
				//安打率15%以下であるかどうか.
				if (pd.Get_allRecord (7) < 40) {
					//打席数が40未満の記録であった場合は対象外.
					continue;
				}
				//ここに来たらアウト.
				return true;
			}
			return false;
		}
		
		//練習データ.
		public void Set_practice_amountLv (int practice_amountLv)
		{
			// Practice amount and policy are stored in paramI_[40] and paramI_[41].
			paramI_ [40] = practice_amountLv;
		}

		public int Get_practice_amountLv ()
		{
			return(paramI_ [40]);
		}

		public void Set_practice_pollicyId (int practice_policyId)
		{
			paramI_ [41] = practice_policyId;
		}

		public int Get_practice_policyId ()
		{
			return(paramI_ [41]);
		}

		public void Set_practice_rank ()
		{
			// Each rank is the team match info for category 0, 6 or 5, truncated to int.
			paramI_ [PARAMI_PRACTICE_RANK_BATTING] = (int)(Get_teamParam_matchInfo (0, 0));
			paramI_ [PARAMI_PRACTICE_RANK_PITCHER] = (int)(Get_teamParam_matchInfo (6, 0));
			paramI_ [PARAMI_PRACTICE_RANK_DEFFENCE] = (int)(Get_teamParam_matchInfo (5, 0));
		}
		//Tenant　練習学校の設置用.
		public void Build_practiceGround ()
		{
			if (cfg.MyConfig.DEBUG_GAMEMODE_CH_NORMALGAMEPLAY) {
				return;
			}
			// Counts placed tenants whose data is a practice ground. Event 202 fires only when the
			// count rises above the stored paramI_[42], which is then raised to it; a lower count
			// leaves the stored value as it is, so the event is not repeated for the same number.
			int count = 0;
			for (int i = 0; i < schoolManager_.tenantList_.Size (); i++) {
				Tenant tenant = schoolManager_.tenantList_.ElementAt (i);
				if (tenant.GetTenantData ().IsData_practiceGround ()) {
					count += 1;
				}
			}
			if (paramI_ [42] < count) {
				apdat_.ExecEvent (202, null, null);
				paramI_ [42] = count;
			}
		}

		//大会振り分けデータ確認.
		public bool Is_dispTournamentInfo (int chId)
		{
			// Looks only at teams other than the player's own that belong to the world area and
			// have a nonzero paramI_[0] or paramI_[1]. f2 is set if any has flag bit 4, and f1 if
			// any lacks it. chId 0 asks about f1, chId 1 about f2, and any other chId returns
			// false.
			bool f1 = false;
			bool f2 = false;
			for (int i = 0; i < apdat_ .teamData_.Length; i++) {
				data.TeamData td_ = apdat_ .teamData_[i];
				if (td_ .Is_myTeamData ()) {
					continue;
				}
				
				int area = td_ .Get_belongArea ();
				if (area == data.AreaData.data_worldArea.id_) {
					if (td_ .paramI_[0] == 0 && td_ .paramI_[1] == 0) {
						//データとして成立していないならスルー.
						continue;
					}
					
					if (bririlin.unity.util.BitUtil.Check (td_ .flag_, 4)) {
						f2 = true;
					} else {
						f1 = true;
					}
				}
			}

			if (chId == 0) {
				return f1;
			} else if (chId == 1) {
				return f2;
			}
			return false;
		}
		//校舎設置に際してのパラメータ換算.
		public void Proc_setBuildSchoolPoint (int[] address, data.TenantData tenantData, int inversion)
		{
			// Mode 1 previews one road cell and mode 2 a road rectangle. Modes 0 and 7 do a full
			// trial build, and every other mode just zeroes the deltas.
			if (data.TenantData.tenantBuildMode == 1) {
				Proc_setBuildSchoolPoint_roadOne (address, tenantData, inversion);
				return;
			} else if (data.TenantData.tenantBuildMode == 2) {
				//全道設置モード.
				Proc_setBuildSchoolPoint_road (address, tenantData, inversion);
				return;
			} else if (data.TenantData.tenantBuildMode != 0 && data.TenantData.tenantBuildMode != 7) {
				for (int i = 0; i < researchSchoolPoint_add.Length; i++) {
					researchSchoolPoint_add [i] = 0;
				}
				return;
			}
			// If ChBuild_all rejects the placement, the deltas are zeroed so no stale preview is
			// left.
			if (!apdat_ .frmBaseball_.ChBuild_all (address, tenantData, data.TenantData.tenantBuildMode, true)) {
				for (int i = 0; i < researchSchoolPoint_add.Length; i++) {
					researchSchoolPoint_add [i] = 0;
				}
				return;
			}
			//Tenantの生成.
			Tenant curTenant = data.TenantData.Build (address, tenantData.id_, inversion, false, false, true);
			//更新.
			Tenant.Update_tenantParamAll (false, curTenant, false);
			//探索後.
			Update_researchSchoolPoint_tenantFix (2, curTenant);
			//削除.
			data.TenantData.DestructTenant (address, false, true);
			//更新.
			Tenant.Update_tenantParamAll (false, null, false);
		}
		//路線設置.
		public void Proc_setBuildSchoolPoint_road (int[] address, data.TenantData tenantData, int inversion)
		{	
			// Deltas are rebuilt from zero on every call.
			for (int i = 0; i < researchSchoolPoint_add.Length; i++) {
				researchSchoolPoint_add [i] = 0;
			}
			int[] address1 = data.TenantData.firstSelectAddress;
			int[] address2 = address;
			int x1 = 0;
			int x2 = 0;
			int y1 = 0;
			int y2 = 0;
			// Sorts the corners so the loops always run from low to high, whichever corner was
			// chosen first; for example, first (5,2) and now (3,4) give x 3 to 5 and y 2 to 4.
			if (address1 [0] <= address2 [0]) {
				x1 = address1 [0];
				x2 = address2 [0];
			} else {
				x1 = address2 [0];
				x2 = address1 [0];
			}
			if (address1 [1] <= address2 [1]) {
				y1 = address1 [1];
				y2 = address2 [1];
			} else {
				y1 = address2 [1];
				y2 = address1 [1];
			}
			for (int i = y1; i <= y2; i++) {
				// Rows and columns outside the map array are skipped, so a rectangle hanging off
				// the map only counts its cells that are on the map.
				if (i < 0 || i >= apdat_ .mapchipMain_.Length) {
					continue;
				}
				for (int j = x1; j <= x2; j++) {
					if (j < 0 || j >= apdat_ .mapchipMain_ [i].Length) {
						continue;
					}
					if (!MapMain.Is_inSchool (j, i)) {
						continue;	
					}
					MapchipMain mapchip = apdat_ .mapchipMain_[i][j];
					if (!mapchip .Is_buildAble_road (tenantData.id_)) {
						continue;						
					}
					// Only cells that already have a road tenant count; cells without one add
					// nothing here, unlike the single-cell version.
					data.MapchipMainData roadData = mapchip .Get_roadMapchipMainData ();
					if (roadData == null) {
						continue;
					}
					data.TenantData roadTenantData = roadData .Get_tenantData ();
					if (roadTenantData == null) {
						continue;
					}
					// Parameters 2 to 5 go into delta slots 0 to 3, each adding the new value
					// minus the old. For example, old 2 and new 5 add 3 for each cell.
					for (int k = 0; k < 4; k++) {
						int paramId = 0;
						if (k == 0) {
							paramId = 2;
						} else if (k == 1) {
							paramId = 3;
						} else if (k == 2) {
							paramId = 4;
						} else if (k == 3) {
							paramId = 5;
						}
						int oldValue = roadTenantData.Get_param (paramId);
						int newValue = tenantData.Get_param (paramId);
						researchSchoolPoint_add [k] += newValue - oldValue;
					}
				}
			}
		}
		//路線一方向.
		public void Proc_setBuildSchoolPoint_roadOne (int[] address, data.TenantData tenantData, int inversion)
		{
			for (int i = 0; i < researchSchoolPoint_add.Length; i++) {
				researchSchoolPoint_add [i] = 0;
			}
			// The address is stored as (x, y), while the map array is indexed by row y, then
			// column x.
			int y = address [1];
			int x = address [0];
			if (!MapMain.Is_inSchool (x, y)) {
				return;
			}
			MapchipMain mapchip = apdat_ .mapchipMain_[y][x];
			if (!mapchip .Is_buildAble_road (tenantData.id_)) {
				return;						
			}
			data.MapchipMainData roadData = mapchip .Get_roadMapchipMainData ();
			// With no existing road, the old values count as 0, so the new tenant's full
			// parameters become the delta.
			data.TenantData roadTenantData = roadData != null ? roadData .Get_tenantData () : null;
			for (int k = 0; k < 4; k++) {
				int paramId = 0;
				if (k == 0) {
					paramId = 2;
				} else if (k == 1) {
					paramId = 3;
				} else if (k == 2) {
					paramId = 4;
				} else if (k == 3) {
					paramId = 5;
				}
				int oldValue = roadTenantData != null ? roadTenantData .Get_param (paramId) : 0;
				int newValue = tenantData.Get_param (paramId);
				researchSchoolPoint_add [k] += newValue - oldValue;
			}
		}
	}
}
