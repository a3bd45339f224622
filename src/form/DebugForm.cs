/*
 * Runs one call of a ten-page developer menu. state_ picks the page, and each page rebuilds its
 * label and value rows into TEXT_P0 before it reads input. Every page uses the same cursor code:
 * select_ wraps through the rows and scrollValue_ keeps the cursor inside a window of ROW_NUM
 * rows. Row 0 of every page switches state_ to another page. The other rows edit save data, static
 * configuration flags and data tables in place, push sub-forms, run scripts or switch the current
 * form, and soft label 2 closes the menu through formMan_.
 */
using System;
using System.Linq;
using java.lang;
using main;
using game_baseball;
using bririlin.unity.ui;
using bririlin.unity.util;
using surface;
using cfg;
using data;
using game;
using bririlin.unity;

namespace form
{
public partial class DebugForm : MyFormBase
	{
		/// <summary>
		/// Returns false only when TEXT_P0 is null right after a page has assigned a new array to
		/// it. When a row or the soft label closes the menu, it returns the result of Pop or
		/// formMan_.Pop. Otherwise it returns true, including after rows that push a sub-form, pop
		/// without returning, or switch the current form.
		/// </summary>
		public bool Update_param()
		{
			// pageCount must equal the number of page branches below, which is ten. Every
			// page-selector row wraps state_ modulo this value, so a page added without raising it
			// could not be reached from the selector.
			int pageCount = 10;
			int page = 0;
			// page is post-incremented once at each nesting level, so the branch reached k levels
			// deep compares state_ with k. The pages are: 0 general save and menu checks, 1
			// character animation, 2 map and screen checks, 3 reflection, 4 test match, 5 area
			// fame, 6 fences, 7 balloons, 8 skills and 9 teams.
			if (this.state_ == page++)
			{
				// Each talk line is tab-separated, and column 4 is shown as a preview.
				// ClampMax(10, length - 1) keeps the smaller value, so the preview is at most 10
				// characters and always drops at least the last one. A 6-character text shows 5
				// characters and a 30-character text shows 10.
				string talk = AppData.talks_[this.ch_talks];
				string[] talkColumns = StringUtil.Split(talk, "\t");
				string talkText = talkColumns[4];
				talkText = talkText.Substring(0, AppData.ClampMax(10, StringEx.Length(talkText) - 1));
				string eventMsg = this.apdat_.eventMsgs_[this.ch_eventMsgs];
				string[] eventMsgColumns = StringUtil.Split(eventMsg, "&");
				string eventMsgText = eventMsgColumns[2];
				eventMsgText = eventMsgText.Substring(10, AppData.Clamp(15, 0, StringEx.Length(eventMsgText) - 10 - 1));
				// The page-0 table is rebuilt on every call from the current state, before any
				// input is read, so a change made by a handler below appears in the table on the
				// next call. The rows are matched to the else-if handlers further down only by
				// position through the row counter, so both lists must keep the same order, one
				// handler per row.
				this.TEXT_P0 = new string[][]
				{
					new string[]
					{
						"<< 次のページへ" + this.state_ + " >> ",
						"\u3000\u3000\u3000\u3000mode:" + this.mode
					},
					new string[]
					{
						"年",
						"\u3000\u3000\u3000" + (this.apdat_.save_.ints[1] + 1)
					},
					new string[]
					{
						"月",
						"\u3000\u3000\u3000" + (this.apdat_.save_.ints[2] + 1)
					},
					new string[]
					{
						"週",
						"\u3000\u3000\u3000" + (this.apdat_.save_.ints[3] + 1)
					},
					new string[]
					{
						"お金",
						"\u3000\u3000\u3000" + AppData.CommaSeparate(this.apdat_.save_.lngs[0]) + "円"
					},
					new string[]
					{
						"研究ﾎﾟｲﾝﾄMAX(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"BGM_テスト",
						"\u3000\u3000\u3000" + AppData.SOUND_FILENAME[0][this.ch_bgmIndex]
					},
					new string[]
					{
						"SE_テスト",
						"\u3000\u3000\u3000" + AppData.SOUND_FILENAME[1][this.ch_seIndex]
					},
					new string[]
					{
						"BGM音量",
						"\u3000\u3000\u3000" + this.ch_bgmVolumeIndex
					},
					new string[]
					{
						"SE音量",
						"\u3000\u3000\u3000" + this.ch_seVolumeIndex
					},
					new string[]
					{
						"ｱﾄﾗｽﾁｪｯｸ",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"仮想ﾃﾞｰﾀの作成(決定)",
						string.Concat(new object[]
						{
							"\u3000\u3000\u3000",
							this.ch_virtualPlayData_value / 12 + 1,
							"年",
							this.ch_virtualPlayData_value % 12 + 1,
							"月"
						})
					},
					new string[]
					{
						"ﾌｧﾝ",
						"\u3000\u3000\u3000" + this.udat_.Get_teamParam(6, new int[0]) + "人"
					},
					new string[]
					{
						"応援",
						string.Concat(new object[]
						{
							"\u3000\u3000\u3000",
							this.udat_.Get_teamParam(1, new int[0]),
							""
						})
					},
					new string[]
					{
						"知名度",
						"\u3000\u3000\u3000" + this.udat_.Get_teamParam(2, new int[0]) + "pt"
					},
					new string[]
					{
						"新聞ﾁｪｯｸ",
						string.Concat(new object[]
						{
							"\u3000\u3000\u3000",
							this.ch_news + 1,
							":",
							this.apdat_.newsTitles_[this.ch_news]
						})
					},
					new string[]
					{
						"会話文ﾁｪｯｸ",
						"\u3000\u3000\u3000" + (this.ch_talks + 1) + ":" + talkText
					},
					new string[]
					{
						"ｲﾍﾞﾝﾄﾒｯｾｰｼﾞﾁｪｯｸ",
						"\u3000\u3000\u3000" + (this.ch_eventMsgs + 1) + ":"
					},
					new string[]
					{
						"ﾎﾟｯﾌﾟｱｯﾌﾟﾁｪｯｸ",
						string.Concat(new object[]
						{
							"\u3000\u3000\u3000",
							this.ch_popUp + 1,
							":",
							MyFormBase.LT(UserData.POPUP_MEM[this.ch_popUp])
						})
					},
					new string[]
					{
						"ｲﾍﾞﾝﾄﾁｪｯｸ",
						string.Concat(new object[]
						{
							"\u3000\u3000\u3000",
							this.apdat_.eventData_[this.ch_event].id_,
							":",
							this.apdat_.eventData_[this.ch_event].name_
						})
					},
					new string[]
					{
						"ﾚﾎﾟｰﾄﾁｪｯｸ",
						"\u3000\u3000\u3000" + SubForm.REPORT_NAME[this.ch_report]
					},
					new string[]
					{
						"ﾒﾆｭｰopen",
						"\u3000\u3000\u3000" + this.on_off[this.flg_menuOpen]
					},
					new string[]
					{
						"ｹﾞｰﾑ要素open(決定)",
						string.Empty
					},
					new string[]
					{
						"ｹﾞｰﾑ要素openMAX(決定)",
						string.Empty
					},
					new string[]
					{
						"ｹﾞｰﾑ要素openMAX2(決定)",
						string.Empty
					},
					new string[]
					{
						"学園ﾎﾟｲﾝﾄLV",
						"\u3000\u3000\u3000勉強Lv" + this.udat_.Get_researchSchoolPoint_lv(0)
					},
					new string[]
					{
						"学園ﾎﾟｲﾝﾄLV",
						"\u3000\u3000\u3000ｽﾎﾟｰﾂLv" + this.udat_.Get_researchSchoolPoint_lv(1)
					},
					new string[]
					{
						"学園ﾎﾟｲﾝﾄLV",
						"\u3000\u3000\u3000遊びLv" + this.udat_.Get_researchSchoolPoint_lv(2)
					},
					new string[]
					{
						"学園ﾎﾟｲﾝﾄLV",
						"\u3000\u3000\u3000自然Lv" + this.udat_.Get_researchSchoolPoint_lv(3)
					},
					new string[]
					{
						"学園ﾎﾟｲﾝﾄLVUP_ﾁｪｯｸ",
						"\u3000\u3000\u3000勉強" + this.apdat_.schoolPointLvUpData_[this.ch_schoolPointLvUp00].name_
					},
					new string[]
					{
						"学園ﾎﾟｲﾝﾄLVUP_ﾁｪｯｸ",
						"\u3000\u3000\u3000ｽﾎﾟｰﾂ" + this.apdat_.schoolPointLvUpData_[this.ch_schoolPointLvUp01].name_
					},
					new string[]
					{
						"学園ﾎﾟｲﾝﾄLVUP_ﾁｪｯｸ",
						"\u3000\u3000\u3000遊び" + this.apdat_.schoolPointLvUpData_[this.ch_schoolPointLvUp02].name_
					},
					new string[]
					{
						"学園ﾎﾟｲﾝﾄLVUP_ﾁｪｯｸ",
						"\u3000\u3000\u3000自然" + this.apdat_.schoolPointLvUpData_[this.ch_schoolPointLvUp03].name_
					},
					new string[]
					{
						"知名度ﾎﾞｰﾅｽ_ﾁｪｯｸ",
						"\u3000\u3000\u3000" + this.apdat_.nameValueBonusData_[this.ch_nameValue].name_
					},
					new string[]
					{
						"大会ﾁｪｯｸ_甲子園にｴﾝﾄﾘｰ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"大会ﾁｪｯｸ_秋の全国にｴﾝﾄﾘｰ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"大会ﾁｪｯｸ_春の選抜にｴﾝﾄﾘｰ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"大会ﾁｪｯｸ_世界大会にｴﾝﾄﾘｰ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"大会ﾁｪｯｸ_ｽﾍﾟｼｬﾙ大会にｴﾝﾄﾘｰ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"xls_選手ﾊﾟﾗﾒｰﾀのﾛｸﾞｱｳﾄ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"xls_チームﾊﾟﾗﾒｰﾀのﾛｸﾞｱｳﾄ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"xls_施設ﾊﾟﾗﾒｰﾀのﾛｸﾞｱｳﾄ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"xls_校内活動ﾊﾟﾗﾒｰﾀのﾛｸﾞｱｳﾄ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"xls_ｱｲﾃﾑﾊﾟﾗﾒｰﾀのﾛｸﾞｱｳﾄ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"xls_寮の食事ﾊﾟﾗﾒｰﾀのﾛｸﾞｱｳﾄ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"xls_大会ﾊﾟﾗﾒｰﾀのﾛｸﾞｱｳﾄ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"xls_ｽﾎﾟﾝｻｰﾊﾟﾗﾒｰﾀのﾛｸﾞｱｳﾄ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"xls_拡張ﾊﾟﾗﾒｰﾀのﾛｸﾞｱｳﾄ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"xls_ﾎﾟｲﾝﾄ使用のﾛｸﾞｱｳﾄ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"月ごとのﾌﾟﾚｲﾃﾞｰﾀのﾛｸﾞｱｳﾄ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"時間ストップ",
						"\u3000\u3000\u3000" + this.on_off[(!BaseballForm.DEBUG_PROGRESSTIME_STOP) ? 0 : 1]
					},
					new string[]
					{
						"ﾏｯﾌﾟﾁｯﾌﾟのﾗｲﾄalpha",
						"\u3000\u3000\u3000" + MapMain.LIGHT_ALPHA
					},
					new string[]
					{
						"試合のｲﾆﾝｸﾞ数の調整",
						"\u3000\u3000\u3000" + GameManager.GAME_INNING_SHORT_NUM
					},
					new string[]
					{
						"大会参加ALLOK",
						"\u3000\u3000\u3000" + this.on_off[(!MyConfig.DEBUG_CHMODE_SUBWINDOW_JOINTOURNAMENT_ALLOK) ? 0 : 1]
					},
					new string[]
					{
						"編成画面でcaptureﾎﾞﾀﾝを隠す",
						"\u3000\u3000\u3000\u3000\u3000\u3000" + this.on_off[(!MyConfig.DEBUG_CHECK_CAPTURE_EDIT_DISAPPEAR) ? 0 : 1]
					},
					new string[]
					{
						"ﾄｰﾅﾒﾝﾄ大会の対戦ﾘｽﾄをﾘﾌﾚｯｼｭ(決定)(普段は4月に実行)",
						"\u3000\u3000\u3000\u3000\u3000\u3000"
					},
					new string[]
					{
						"ch_レビューのお願い(決定)",
						"\u3000\u3000\u3000\u3000\u3000\u3000"
					},
					new string[]
					{
						"ch_ｴﾗｰ発生(決定)",
						"\u3000\u3000\u3000\u3000\u3000\u3000"
					},
					new string[]
					{
						"ch_校長の一言(決定)",
						"\u3000\u3000\u3000" + this.apdat_.associationCommentData_[this.ch_associationCommentDataId_].name_
					},
					new string[]
					{
						"ch_選手の一言",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"ch_対戦相手名前_data",
						"\u3000\u3000\u3000" + this.apdat_.nameData_[this.ch_cpuNameDataId_].name_
					},
					new string[]
					{
						"ch_対戦相手名前_index1",
						"\u3000\u3000\u3000" + this.apdat_.nameData_[this.ch_cpuNameDataId_].name1_[this.ch_cpuNameDataIndex1_]
					},
					new string[]
					{
						"ch_対戦相手名前_index2",
						"\u3000\u3000\u3000" + this.apdat_.nameData_[this.ch_cpuNameDataId_].name2_[this.ch_cpuNameDataIndex2_]
					},
					new string[]
					{
						"ch_popup_選手名(決定)",
						string.Concat(new object[]
						{
							"\u3000\u3000\u3000",
							this.ch_popupPlayerDataName_,
							":",
							this.apdat_.playerData_[this.ch_popupPlayerDataName_].GetFullName()
						})
					},
					new string[]
					{
						"ch_ﾏﾈｰｼﾞｬｰ(決定)",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"ch_吹き出し_選手_id:" + this.ch_fukidashi_player_id_,
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"ch_吹き出し_選手_index:" + (this.ch_fukidashi_player_index_ + 1) + "/" + Player.CF_STR[this.ch_fukidashi_player_id_].Length,
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"ch_吹き出し_施設_id:" + this.ch_fukidashi_tenant_dataId_,
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"ch_吹き出し_施設_index:" + (this.ch_fukidashi_tenant_index_ + 1) + "/" + this.apdat_.tenantData_[this.ch_fukidashi_tenant_dataId_].tenantUseFukidashi_.Length + " " + this.apdat_.tenantData_[this.ch_fukidashi_tenant_dataId_].name_,
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"ch_変化球習得(決定)",
						"\u3000\u3000\u3000" + this.apdat_.throwBallData_[this.ch_report_learnBreakBall_].name_
					},
					new string[]
					{
						"ch_3択指示の変化球指定",
						"\u3000\u3000\u3000\u3000\u3000" + ((MyConfig.DEBUG_CH_BRAKBALLSTR != -1) ? this.apdat_.throwBallData_[MyConfig.DEBUG_CH_BRAKBALLSTR].name_ : "指定しない")
					},
					new string[]
					{
						"ch_3択指示の会話の性格指定",
						"\u3000\u3000\u3000\u3000\u3000" + ((MyConfig.DEBUG_CH_PERSONALITY_STR != -1) ? this.apdat_.playerPersonalityData_[MyConfig.DEBUG_CH_PERSONALITY_STR].name_ : "指定しない")
					},
					new string[]
					{
						"ch_ﾀﾞｲｼﾞｪｽﾄﾒｯｾｰｼﾞ追加(決定)",
						"\u3000\u3000\u3000\u3000\u3000" + CH_DIGEST_MSG[this.ch_digestMsgId_]
					},
					new string[]
					{
						"ch_吹き出し_応援団_id:" + this.ch_fukidashi_assist_id_,
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"ch_吹き出し_応援団_index:" + (this.ch_fukidashi_assist_index_ + 1) + "/" + GameManager.ASSIST_CHEER_FUKIDASHI[this.ch_fukidashi_assist_id_].Length,
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"xxxxx",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"xxxxx",
						"\u3000\u3000\u3000"
					},
					new string[]
					{
						"xxxxx",
						"\u3000\u3000\u3000"
					}
				};
				// Every page assigns a freshly built array just before this check, so it returns
				// false only if that assignment yields null. The same guard is repeated on every
				// page.
				if (this.TEXT_P0 == null)
				{
					return false;
				}
				// The up key (131072) and down key (524288) move select_ with wraparound. Adding
				// rowCount before the modulo keeps the result non-negative. With this page's 78
				// rows, moving up from row 0 lands on row 77 and moving down from row 77 lands on
				// row 0.
				int rowCount = this.TEXT_P0.Length;
				if (this.canvas_.CheckKeyRepeat(131072))
				{
					this.select_ = (this.select_ - 1 + rowCount) % rowCount;
				}
				if (this.canvas_.CheckKeyRepeat(524288))
				{
					this.select_ = (this.select_ + 1) % rowCount;
				}
				// scrollValue_ is the first visible row. These two checks move it only as far as
				// needed to keep select_ inside a window of ROW_NUM rows. With a 10-row window and
				// scrollValue_ 3, selecting row 15 gives 3 + 10 <= 15, so scrollValue_ becomes 6
				// and rows 6 to 15 are visible. Wrapping up from row 0 to row 77 sets scrollValue_
				// to 68.
				int visibleRows = ROW_NUM;
				if (this.scrollValue_ > this.select_)
				{
					this.scrollValue_ = this.select_;
				}
				if (this.scrollValue_ + visibleRows <= this.select_)
				{
					this.scrollValue_ = this.select_ - visibleRows + 1;
				}
				// row counts handlers in table order, and each test post-increments it, so the
				// n-th test compares select_ with n. A test written as select_ == row++ && key
				// still advances row when select_ does not match. When select_ matches but the key
				// is not pressed, the chain falls through to later tests that cannot match, so
				// nothing runs that call.
				int row = 0;
				if (this.select_ == row++)
				{
					// On every page, row 0 is the page selector. Left and right step state_
					// through all ten pages with wraparound, so left from page 0 gives page 9. On
					// this page a confirm pulse also advances one page. select_ and scrollValue_
					// are not reset, so the next page opens at the same cursor position.
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.state_ = (this.state_ - 1 + pageCount) % pageCount;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.state_ = (this.state_ + 1) % pageCount;
					}
					if (this.canvas_.CheckKeyPulse(1048576))
					{
						this.state_ = (this.state_ + 1) % pageCount;
					}
				}
				else if (this.select_ == row++)
				{
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						// The year index in save_.ints[1] is zero-based, since the table shows it
						// plus one. Left and right keep it between 0 and 100, and the month is not
						// carried into the year.
						this.apdat_.save_.ints[1] = AppData.ClampMin(this.apdat_.save_.ints[1] - 1, 0);
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.apdat_.save_.ints[1] = AppData.ClampMax(this.apdat_.save_.ints[1] + 1, 100);
					}
				}
				else if (this.select_ == row++)
				{
					// The month index wraps through 0 to 11 in both directions, so stepping right
					// from index 11 gives index 0 and the year is unchanged. The old value is kept
					// so the season map chips are refreshed only on a call where the index
					// actually changed.
					int oldMonth = this.apdat_.save_.ints[2];
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.apdat_.save_.ints[2] = (this.apdat_.save_.ints[2] - 1 + 12) % 12;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.apdat_.save_.ints[2] = (this.apdat_.save_.ints[2] + 1 + 12) % 12;
					}
					if (oldMonth != this.apdat_.save_.ints[2])
					{
						this.apdat_.mapMain_.Update_seasonMapchip();
					}
				}
				else if (this.select_ == row++)
				{
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						// The week index in save_.ints[3] wraps through four values, so the table
						// shows weeks 1 to 4.
						this.apdat_.save_.ints[3] = (this.apdat_.save_.ints[3] - 1 + 4) % 4;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.apdat_.save_.ints[3] = (this.apdat_.save_.ints[3] + 1 + 4) % 4;
					}
				}
				else if (this.select_ == row++)
				{
					// Later assignments win. Left alone subtracts 10,000 and right alone adds
					// 10,000. Confirm, read with CheckKeyState rather than CheckKeyRepeat,
					// overrides both and adds 10,000,000 on that call. The amount goes through
					// AddMoney with 4 as its second argument instead of being written straight
					// into save_.lngs[0].
					long delta = 0L;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						delta = -10000L;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						delta = 10000L;
					}
					if (this.canvas_.CheckKeyState(1048576))
					{
						delta = 10000000L;
					}
					if (delta != 0L)
					{
						this.apdat_.AddMoney(delta, 4);
					}
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					// Confirm adds 2000 to every research point slot through AddResearchPoint. The
					// slot count comes from the length of researchPoint_ itself.
					for (int i = 0; i < this.udat_.researchPoint_.Length; i++)
					{
						this.udat_.AddResearchPoint(i, 2000);
					}
				}
				else if (this.select_ == row++)
				{
					// ch_bgmIndex wraps over the BGM file-name list, and confirm plays AppData.BGM
					// at the same index. The name list and the BGM array must therefore stay
					// index-aligned.
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_bgmIndex = (this.ch_bgmIndex - 1 + AppData.SOUND_FILENAME[0].Length) % AppData.SOUND_FILENAME[0].Length;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_bgmIndex = (this.ch_bgmIndex + 1 + AppData.SOUND_FILENAME[0].Length) % AppData.SOUND_FILENAME[0].Length;
					}
					if (this.canvas_.CheckKeyRepeat(1048576))
					{
						this.apdat_.PlayBgm(AppData.BGM[this.ch_bgmIndex]);
					}
				}
				else if (this.select_ == row++)
				{
					// This mirrors the BGM row: ch_seIndex wraps over list 1 of SOUND_FILENAME,
					// and confirm plays AppData.SE at the same index.
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_seIndex = (this.ch_seIndex - 1 + AppData.SOUND_FILENAME[1].Length) % AppData.SOUND_FILENAME[1].Length;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_seIndex = (this.ch_seIndex + 1 + AppData.SOUND_FILENAME[1].Length) % AppData.SOUND_FILENAME[1].Length;
					}
					if (this.canvas_.CheckKeyRepeat(1048576))
					{
						this.apdat_.PlaySe(AppData.SE[this.ch_seIndex]);
					}
				}
				else if (this.select_ == row++)
				{
					// The volume index wraps through 0 to 5 and is stored in sysSave_.ints[4]. The
					// player volume is the index times 51, so 0, 51, 102, 153, 204 or 255, and
					// index 0 also mutes channel 0. The work runs only on a call where the index
					// changed.
					int oldBgmVolumeIndex = this.ch_bgmVolumeIndex;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_bgmVolumeIndex = (this.ch_bgmVolumeIndex - 1 + 6) % 6;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_bgmVolumeIndex = (this.ch_bgmVolumeIndex + 1 + 6) % 6;
					}
					if (oldBgmVolumeIndex != this.ch_bgmVolumeIndex)
					{
						SoundPlayer soundPlayer = SoundPlayer.GetInstance();
						this.apdat_.sysSave_.ints[4] = this.ch_bgmVolumeIndex;
						soundPlayer.SetVolume(0, this.apdat_.sysSave_.ints[4] * 51);
						soundPlayer.SetMute(0, this.apdat_.sysSave_.ints[4] == 0);
					}
				}
				else if (this.select_ == row++)
				{
					// This matches the BGM volume row but uses channel 1 and sysSave_.ints[5].
					// After a change, resSound_.sound[6] is played once at the new level.
					int oldSeVolumeIndex = this.ch_seVolumeIndex;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_seVolumeIndex = (this.ch_seVolumeIndex - 1 + 6) % 6;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_seVolumeIndex = (this.ch_seVolumeIndex + 1 + 6) % 6;
					}
					if (oldSeVolumeIndex != this.ch_seVolumeIndex)
					{
						SoundPlayer soundPlayer = SoundPlayer.GetInstance();
						this.apdat_.sysSave_.ints[5] = this.ch_seVolumeIndex;
						soundPlayer.SetVolume(1, this.apdat_.sysSave_.ints[5] * 51);
						soundPlayer.SetMute(1, this.apdat_.sysSave_.ints[5] == 0);
						soundPlayer.Play(this.apdat_.resSound_.sound[6]);
					}
				}
				else if (this.select_ == row++)
				{
					// The row has no value to edit. Confirm only sets type_ to 1.
					if (this.canvas_.CheckKeyRepeat(1048576))
					{
						this.type_ = 1;
					}
				}
				else if (this.select_ == row++)
				{
					// The value packs a date as year * 12 + month, both zero-based. The table
					// shows value / 12 + 1 and value % 12 + 1, so 27 reads as year 3, month 4.
					// Left stops at the current save date: year index 2 and month index 5 give a
					// floor of 29. Right has no upper bound.
					int minValue = this.apdat_.save_.ints[1] * 12 + this.apdat_.save_.ints[2];
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_virtualPlayData_value = AppData.ClampMin(this.ch_virtualPlayData_value - 1, minValue);
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_virtualPlayData_value++;
					}
					if (this.canvas_.CheckKeyRepeat(1048576))
					{
						// Proc_setVirtualPlayData receives the packed year-month value. The menu
						// then closes by returning the result of Pop.
						this.Proc_setVirtualPlayData(this.ch_virtualPlayData_value);
						return this.Pop();
					}
				}
				else if (this.select_ == row++)
				{
					// Team parameter 6 (fans) follows the same pattern as money: plus or minus 100
					// per step, and holding confirm adds 10,000. The empty int array is the same
					// argument the area page uses for its total row.
					int delta = 0;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						delta = -100;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						delta = 100;
					}
					if (this.canvas_.CheckKeyState(1048576))
					{
						delta = 10000;
					}
					if (delta != 0)
					{
						this.udat_.Add_teamParam(6, delta, new int[0]);
					}
				}
				else if (this.select_ == row++)
				{
					// Team parameter 1 (support) steps by 10, and holding confirm adds 100.
					int delta = 0;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						delta = -10;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						delta = 10;
					}
					if (this.canvas_.CheckKeyState(1048576))
					{
						delta = 100;
					}
					if (delta != 0)
					{
						this.udat_.Add_teamParam(1, delta, new int[0]);
					}
				}
				else if (this.select_ == row++)
				{
					// Team parameter 2 (fame) steps by 100, and holding confirm adds 1000. The
					// total is shown here, and the per-area values appear on page 5.
					int delta = 0;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						delta = -100;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						delta = 100;
					}
					if (this.canvas_.CheckKeyState(1048576))
					{
						delta = 1000;
					}
					if (delta != 0)
					{
						this.udat_.Add_teamParam(2, delta, new int[0]);
					}
				}
				else if (this.select_ == row++)
				{
					// ch_news wraps over newsTitles_, and the table shows it one-based next to its
					// title. Confirm pushes the news form built for that index with a null second
					// argument.
					int count = this.apdat_.newsTitles_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_news = (this.ch_news - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_news = (this.ch_news + 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(1048576))
					{
						this.apdat_.Push(SubForm.MakeNews(this.ch_news, null));
					}
				}
				else if (this.select_ == row++)
				{
					// ch_talks wraps over AppData.talks_. A confirm pulse opens the talk form for
					// that index with "<x>" as its text argument.
					int count = AppData.talks_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_talks = (this.ch_talks - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_talks = (this.ch_talks + 1 + count) % count;
					}
					if (this.canvas_.CheckKeyPulse(1048576))
					{
						this.apdat_.Push(SubForm.MakeTalkForm(this.ch_talks, "<x>"));
					}
				}
				else if (this.select_ == row++)
				{
					// ch_eventMsgs wraps over eventMsgs_. A confirm pulse opens an event form for
					// that whole message string, again with "<x>".
					int count = this.apdat_.eventMsgs_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_eventMsgs = (this.ch_eventMsgs - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_eventMsgs = (this.ch_eventMsgs + 1 + count) % count;
					}
					if (this.canvas_.CheckKeyPulse(1048576))
					{
						this.apdat_.Push(SubForm.MakeEvent(this.apdat_.eventMsgs_[this.ch_eventMsgs], "<x>"));
					}
				}
				else if (this.select_ == row++)
				{
					// ch_popUp wraps over UserData.POPUP_MEM. A confirm pulse queues that popup,
					// and the table shows LT applied to the entry.
					int count = UserData.POPUP_MEM.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_popUp = (this.ch_popUp - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_popUp = (this.ch_popUp + 1 + count) % count;
					}
					if (this.canvas_.CheckKeyPulse(1048576))
					{
						this.apdat_.AddPopupMessage(this.ch_popUp, "<x>", new int[0]);
						// The result of Pop is discarded here. The method continues to the
						// soft-label check and then returns true.
						this.Pop();
					}
				}
				else if (this.select_ == row++)
				{
					// step is -1 or +1. After the first move, the loop keeps stepping in the same
					// direction, wrapping at the array ends, until it reaches a non-null entry of
					// eventData_. If entries 3 and 4 are null, moving right from 2 lands on 5 and
					// moving left from 5 lands on 2.
					int step = 0;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						step = -1;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						step = 1;
					}
					if (step != 0)
					{
						int count = this.apdat_.eventData_.Length;
						this.ch_event = (this.ch_event + step + count) % count;
						while (this.apdat_.eventData_[this.ch_event] == null)
						{
							this.ch_event = (this.ch_event + step + count) % count;
						}
					}
					// The menu is popped first, and then the event runs with the fixed
					// tab-separated string as its text argument. The method returns true straight
					// away, so the soft-label check is skipped.
					if (this.canvas_.CheckKeyPulse(1048576) && this.apdat_.eventData_[this.ch_event] != null)
					{
						this.Pop();
						this.apdat_.ExecEvent(this.ch_event, "「0」\t「1」\t「2」", null);
						return true;
					}
				}
				else if (this.select_ == row++)
				{
					int count = SubForm.REPORT_NAME.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_report = (this.ch_report - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_report = (this.ch_report + 1 + count) % count;
					}
					if (this.canvas_.CheckKeyPulse(1048576))
					{
						// SubForm type 21 shows report ch_report. Every data field is filled from
						// a fixed table entry whichever report is chosen: sponsor entry 0, entry 1
						// for the training, player, ball, skill, combination and tournament data,
						// and value1_ 11.
						SubForm subForm = new SubForm(21);
						subForm.reportId_ = this.ch_report;
						subForm.sponsorData_ = this.apdat_.sponsorData_[0];
						subForm.trainingData_ = this.apdat_.trainingData_[1];
						subForm.playerData_ = this.apdat_.playerData_[1];
						subForm.throwBallData_ = this.apdat_.throwBallData_[1];
						subForm.skillData_ = this.apdat_.skillData_[1];
						subForm.trainingCombiData_ = this.apdat_.trainingCombiData_[1];
						subForm.tournamentData_ = this.apdat_.tournamentData_[1];
						subForm.value1_ = 11;
						this.apdat_.Push(subForm);
					}
				}
				else if (this.select_ == row++)
				{
					if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyRepeat(1048576))
					{
						// Any of left, right or confirm sets flg_menuOpen to 1. Nothing on this
						// page sets it back to 0, and the table shows it through on_off.
						this.flg_menuOpen = 1;
					}
				}
				else if (this.select_ == row++)
				{
					if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyRepeat(1048576))
					{
						// This row and the next two pass 0, 1 and 2 to Proc_openGameElement on
						// left, right or confirm. Each then closes the menu by returning the
						// result of Pop.
						this.udat_.Proc_openGameElement(0);
						return this.Pop();
					}
				}
				else if (this.select_ == row++)
				{
					if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyRepeat(1048576))
					{
						this.udat_.Proc_openGameElement(1);
						return this.Pop();
					}
				}
				else if (this.select_ == row++)
				{
					if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyRepeat(1048576))
					{
						this.udat_.Proc_openGameElement(2);
						return this.Pop();
					}
				}
				else if (this.select_ == row++)
				{
					// School point type 0 (study). Left lowers the level to no less than 1 and
					// right raises it to no more than 9999. When the level changed, the difference
					// between Get_needLvUpNum for the new level and the current point value is
					// passed to Add_researchSchoolPoint. If the new level needs 400 and the type
					// holds 350, 50 is passed; stepping down passes a negative amount.
					int pointType = 0;
					int lv = this.udat_.Get_researchSchoolPoint_lv(pointType);
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						lv = AppData.ClampMin(lv - 1, 1);
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						lv = AppData.ClampMax(lv + 1, 9999);
					}
					if (lv != this.udat_.Get_researchSchoolPoint_lv(pointType))
					{
						int addValue = SchoolPointLvUpData.Get_needLvUpNum(lv) - this.udat_.Get_researchSchoolPoint_value(pointType);
						this.udat_.Add_researchSchoolPoint(pointType, 1, addValue);
					}
				}
				else if (this.select_ == row++)
				{
					// This is the same level editor for school point type 1 (sports).
					int pointType = 1;
					int lv = this.udat_.Get_researchSchoolPoint_lv(pointType);
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						lv = AppData.ClampMin(lv - 1, 1);
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						lv = AppData.ClampMax(lv + 1, 9999);
					}
					if (lv != this.udat_.Get_researchSchoolPoint_lv(pointType))
					{
						int addValue = SchoolPointLvUpData.Get_needLvUpNum(lv) - this.udat_.Get_researchSchoolPoint_value(pointType);
						this.udat_.Add_researchSchoolPoint(pointType, 1, addValue);
					}
				}
				else if (this.select_ == row++)
				{
					// This is the same level editor for school point type 2 (play).
					int pointType = 2;
					int lv = this.udat_.Get_researchSchoolPoint_lv(pointType);
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						lv = AppData.ClampMin(lv - 1, 1);
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						lv = AppData.ClampMax(lv + 1, 9999);
					}
					if (lv != this.udat_.Get_researchSchoolPoint_lv(pointType))
					{
						int addValue = SchoolPointLvUpData.Get_needLvUpNum(lv) - this.udat_.Get_researchSchoolPoint_value(pointType);
						this.udat_.Add_researchSchoolPoint(pointType, 1, addValue);
					}
				}
				else if (this.select_ == row++)
				{
					// This is the same level editor for school point type 3 (nature).
					int pointType = 3;
					int lv = this.udat_.Get_researchSchoolPoint_lv(pointType);
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						lv = AppData.ClampMin(lv - 1, 1);
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						lv = AppData.ClampMax(lv + 1, 9999);
					}
					if (lv != this.udat_.Get_researchSchoolPoint_lv(pointType))
					{
						int addValue = SchoolPointLvUpData.Get_needLvUpNum(lv) - this.udat_.Get_researchSchoolPoint_value(pointType);
						this.udat_.Add_researchSchoolPoint(pointType, 1, addValue);
					}
				}
				else if (this.select_ == row++)
				{
					// ch_schoolPointLvUp00 wraps over schoolPointLvUpData_. Confirm runs that
					// entry's script for slot 0 with SCHOOLPOINTLVUP_ADD_VALUE[0] as the text,
					// comma-formatted and followed by 円; 1500000 becomes 1,500,000円.
					int count = this.apdat_.schoolPointLvUpData_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_schoolPointLvUp00 = (this.ch_schoolPointLvUp00 - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_schoolPointLvUp00 = (this.ch_schoolPointLvUp00 + 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(1048576))
					{
						SchoolPointLvUpData schoolPointLvUpData = this.apdat_.schoolPointLvUpData_[this.ch_schoolPointLvUp00];
						string text = AppData.CommaSeparate(SchoolPointLvUpData.SCHOOLPOINTLVUP_ADD_VALUE[0]) + "円";
						this.apdat_.ExecuteScript(schoolPointLvUpData.execsScripts_[0], true, text, null, 0, 0, -1, 0);
					}
				}
				else if (this.select_ == row++)
				{
					// This row uses its own index, ch_schoolPointLvUp01, and confirm runs script
					// slot 1 with a null text. The next two rows do the same for slots 2 and 3.
					int count = this.apdat_.schoolPointLvUpData_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_schoolPointLvUp01 = (this.ch_schoolPointLvUp01 - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_schoolPointLvUp01 = (this.ch_schoolPointLvUp01 + 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(1048576))
					{
						SchoolPointLvUpData schoolPointLvUpData = this.apdat_.schoolPointLvUpData_[this.ch_schoolPointLvUp01];
						this.apdat_.ExecuteScript(schoolPointLvUpData.execsScripts_[1], true, null, null, 0, 0, -1, 0);
					}
				}
				else if (this.select_ == row++)
				{
					int count = this.apdat_.schoolPointLvUpData_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_schoolPointLvUp02 = (this.ch_schoolPointLvUp02 - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_schoolPointLvUp02 = (this.ch_schoolPointLvUp02 + 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(1048576))
					{
						SchoolPointLvUpData schoolPointLvUpData = this.apdat_.schoolPointLvUpData_[this.ch_schoolPointLvUp02];
						this.apdat_.ExecuteScript(schoolPointLvUpData.execsScripts_[2], true, null, null, 0, 0, -1, 0);
					}
				}
				else if (this.select_ == row++)
				{
					int count = this.apdat_.schoolPointLvUpData_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_schoolPointLvUp03 = (this.ch_schoolPointLvUp03 - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_schoolPointLvUp03 = (this.ch_schoolPointLvUp03 + 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(1048576))
					{
						SchoolPointLvUpData schoolPointLvUpData = this.apdat_.schoolPointLvUpData_[this.ch_schoolPointLvUp03];
						this.apdat_.ExecuteScript(schoolPointLvUpData.execsScripts_[3], true, null, null, 0, 0, -1, 0);
					}
				}
				else if (this.select_ == row++)
				{
					// ch_nameValue wraps over nameValueBonusData_. Confirm runs that entry's
					// single script with the same trailing arguments as the level-up rows.
					int count = this.apdat_.nameValueBonusData_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_nameValue = (this.ch_nameValue - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_nameValue = (this.ch_nameValue + 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(1048576))
					{
						NameValueBonusData nameValueBonusData = this.apdat_.nameValueBonusData_[this.ch_nameValue];
						this.apdat_.ExecuteScript(nameValueBonusData.execsScripts_, true, null, null, 0, 0, -1, 0);
					}
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					// year is the current year, one-based. If the current one-based month is
					// already past the tournament's first hold month, the entry goes into the
					// following year. With hold month 8 and month index 8 (month 9), 9 > 8 so the
					// year advances by one. In month 8 itself the current year is kept.
					int year = this.apdat_.save_.ints[1] + 1;
					int holdMonth = TournamentData.data_summer_tournamet_g3.hold_month_[0];
					if (this.apdat_.save_.ints[2] + 1 > holdMonth)
					{
						year++;
					}
					// Entry_tournament gets the tournament, year and hold month, plus 10 and 0.
					// The menu then closes by returning the result of Pop.
					this.udat_.Entry_tournament(TournamentData.data_summer_tournamet_g3, year, holdMonth, 10, 0);
					return this.Pop();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					// This is the same year choice as the summer row, using the autumn
					// tournament's first hold month.
					int year = this.apdat_.save_.ints[1] + 1;
					int holdMonth = TournamentData.data_autumn_tournamet_g3.hold_month_[0];
					if (this.apdat_.save_.ints[2] + 1 > holdMonth)
					{
						year++;
					}
					this.udat_.Entry_tournament(TournamentData.data_autumn_tournamet_g3, year, holdMonth, 10, 0);
					return this.Pop();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					// This tournament is not entered directly. paramI_[11] is raised by one and
					// then Proc_tournamentAutoEntry is called with false. The world and special
					// tournament rows below use the same pair.
					TournamentData.data_spring_tournamet_g3.paramI_[11]++;
					this.udat_.Proc_tournamentAutoEntry(false, TournamentData.data_spring_tournamet_g3);
					return this.Pop();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					TournamentData.data_world_tournamet.paramI_[11]++;
					this.udat_.Proc_tournamentAutoEntry(false, TournamentData.data_world_tournamet);
					return this.Pop();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					TournamentData.data_bririlin_tournamet.paramI_[11]++;
					this.udat_.Proc_tournamentAutoEntry(false, TournamentData.data_bririlin_tournamet);
					return this.Pop();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					// Each of these ten confirm-only rows calls one Proc_xls_ method and leaves
					// the menu open.
					this.Proc_xls_setPlayerMaxParam();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					this.Proc_xls_setTeamMaxParam();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					this.Proc_xls_setTenantParam();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					this.Proc_xls_clubActivityParam();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					this.Proc_xls_setItemParam();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					this.Proc_xls_setDormitoryMealParam();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					this.Proc_xls_setTournamentParam();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					this.Proc_xls_setSponsorParam();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					this.Proc_xls_setExtendParam();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					this.Proc_xls_logout_pointUse();
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					// Confirm calls LogOut_monthPlayData with -1, and the menu stays open.
					this.udat_.LogOut_monthPlayData(-1);
				}
				else if (this.select_ == row++)
				{
					if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
					{
						// Left or right flips the static flag on BaseballForm, so the setting
						// stays in effect after the menu closes.
						BaseballForm.DEBUG_PROGRESSTIME_STOP = !BaseballForm.DEBUG_PROGRESSTIME_STOP;
					}
				}
				else if (this.select_ == row++)
				{
					// MapMain.LIGHT_ALPHA moves by 5 and is clamped to 0..255, so 253 plus one
					// step gives 255. The baseball form redraws everything only when the value
					// actually changed.
					int lightAlpha = MapMain.LIGHT_ALPHA;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						MapMain.LIGHT_ALPHA = AppData.ClampMin(MapMain.LIGHT_ALPHA - 5, 0);
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						MapMain.LIGHT_ALPHA = AppData.ClampMax(MapMain.LIGHT_ALPHA + 5, 255);
					}
					if (lightAlpha != MapMain.LIGHT_ALPHA)
					{
						this.apdat_.frmBaseball_.SetAllDraw();
					}
				}
				else if (this.select_ == row++)
				{
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						// The static inning count is kept between 1 and 99.
						GameManager.GAME_INNING_SHORT_NUM = AppData.ClampMin(GameManager.GAME_INNING_SHORT_NUM - 1, 1);
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						GameManager.GAME_INNING_SHORT_NUM = AppData.ClampMax(GameManager.GAME_INNING_SHORT_NUM + 1, 99);
					}
				}
				else if (this.select_ == row++)
				{
					if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
					{
						// Left or right flips this static MyConfig flag, and the table shows it
						// through on_off.
						MyConfig.DEBUG_CHMODE_SUBWINDOW_JOINTOURNAMENT_ALLOK = (!MyConfig.DEBUG_CHMODE_SUBWINDOW_JOINTOURNAMENT_ALLOK);
					}
				}
				else if (this.select_ == row++)
				{
					if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
					{
						// Left or right flips this static MyConfig flag in the same way.
						MyConfig.DEBUG_CHECK_CAPTURE_EDIT_DISAPPEAR = (!MyConfig.DEBUG_CHECK_CAPTURE_EDIT_DISAPPEAR);
					}
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					// Every tournament in tournamentData_ runs Proc_startTournamentBattle. The
					// menu is then popped and the method returns true.
					for (int k = 0; k < this.apdat_.tournamentData_.Length; k++)
					{
						this.apdat_.tournamentData_[k].Proc_startTournamentBattle();
					}
					this.Pop();
					return true;
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					// sysSave_.ints[34] and [35] are cleared and the menu is popped. Then the
					// summer tournament's first-victory script runs with save_.strs[0] as its
					// text. Event 307 follows, with the tournament name, only when
					// Is_review_getPrezent returns false.
					this.apdat_.sysSave_.ints[34] = 0;
					this.apdat_.sysSave_.ints[35] = 0;
					this.Pop();
					this.apdat_.ExecuteScript(TournamentData.data_summer_tournamet_g3.execsScript_victory_first_, true, this.apdat_.save_.strs[0], null, 0, 0, -1, 0);
					if (!this.udat_.Is_review_getPrezent())
					{
						this.apdat_.ExecEvent(307, TournamentData.data_summer_tournamet_g3.Get_name(false, new int[0]), null);
					}
					return true;
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					// The divisor is held in a local because a constant zero divisor is a
					// compile-time error in C#. Dividing by it throws DivideByZeroException when
					// confirm is pressed on this row.
					int zero = 0;
					int error = 12 / zero;
				}
				else if (this.select_ == row++)
				{
					// ch_associationCommentDataId_ wraps over associationCommentData_. On confirm,
					// Get_msg may return null, and then no talk form is pushed. Otherwise the
					// message opens through MakeTalkForm2 with the entry's spProcType_.
					int count = this.apdat_.associationCommentData_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_associationCommentDataId_ = (this.ch_associationCommentDataId_ - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_associationCommentDataId_ = (this.ch_associationCommentDataId_ + 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(1048576))
					{
						AssociationCommentData associationCommentData = this.apdat_.associationCommentData_[this.ch_associationCommentDataId_];
						string msg = associationCommentData.Get_msg();
						if (msg != null)
						{
							this.Push(SubForm.MakeTalkForm2(msg, null, 4, 0, associationCommentData.spProcType_));
						}
					}
				}
				else if (this.select_ == row++)
				{
					// The index wraps over playerCommentData_. This row has no confirm action, and
					// its table value shows nothing from the index.
					int count = this.apdat_.playerCommentData_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_playerCommentDataId_ = (this.ch_playerCommentDataId_ - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_playerCommentDataId_ = (this.ch_playerCommentDataId_ + 1 + count) % count;
					}
				}
				else if (this.select_ == row++)
				{
					// Changing the name entry resets both sub-indexes to 0. name1_ and name2_ can
					// differ in length per entry, and the table reads name1_[index1] and
					// name2_[index2] of the newly selected entry on the next call.
					int oldCpuNameDataId = this.ch_cpuNameDataId_;
					int count = this.apdat_.nameData_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_cpuNameDataId_ = (this.ch_cpuNameDataId_ - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_cpuNameDataId_ = (this.ch_cpuNameDataId_ + 1 + count) % count;
					}
					if (oldCpuNameDataId != this.ch_cpuNameDataId_)
					{
						this.ch_cpuNameDataIndex1_ = 0;
						this.ch_cpuNameDataIndex2_ = 0;
					}
				}
				else if (this.select_ == row++)
				{
					// index1 wraps within the name1_ array of the selected entry, and the next row
					// does the same for name2_.
					int count = this.apdat_.nameData_[this.ch_cpuNameDataId_].name1_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_cpuNameDataIndex1_ = (this.ch_cpuNameDataIndex1_ - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_cpuNameDataIndex1_ = (this.ch_cpuNameDataIndex1_ + 1 + count) % count;
					}
				}
				else if (this.select_ == row++)
				{
					int count = this.apdat_.nameData_[this.ch_cpuNameDataId_].name2_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_cpuNameDataIndex2_ = (this.ch_cpuNameDataIndex2_ - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_cpuNameDataIndex2_ = (this.ch_cpuNameDataIndex2_ + 1 + count) % count;
					}
				}
				else if (this.select_ == row++)
				{
					// The index wraps over playerData_, and the table shows the index with
					// GetFullName. Confirm queues popup 8 with the player's GetName1 and the
					// player's id, pops the menu and returns true.
					int count = this.apdat_.playerData_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_popupPlayerDataName_ = (this.ch_popupPlayerDataName_ - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_popupPlayerDataName_ = (this.ch_popupPlayerDataName_ + 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(1048576))
					{
						PlayerData playerData = this.apdat_.playerData_[this.ch_popupPlayerDataName_];
						this.apdat_.AddPopupMessage(8, playerData.GetName1() + "", new int[]
						{
							playerData.id_
						});
						this.Pop();
						return true;
					}
				}
				else if (this.select_ == row++ && this.canvas_.CheckKeyRepeat(1048576))
				{
					// DEBUG_CH_MANAGER is set, every ManagerData is moved to state 1, and SubForm
					// type 85 is pushed. The flag stays set after the menu closes.
					MyConfig.DEBUG_CH_MANAGER = true;
					foreach (ManagerData managerData in this.apdat_.managerData_)
					{
						managerData.ChangeState(1);
					}
					this.Push(new SubForm(85));
				}
				else if (this.select_ == row++)
				{
					// The count > 0 guard avoids a modulo by zero when CF_STR is empty. When the
					// player id changes, the line index is reset to 0 because the next row and the
					// table index CF_STR[id] with it.
					int oldPlayerId = this.ch_fukidashi_player_id_;
					int count = Player.CF_STR.Length;
					if (count > 0)
					{
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							this.ch_fukidashi_player_id_ = (this.ch_fukidashi_player_id_ - 1 + count) % count;
						}
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							this.ch_fukidashi_player_id_ = (this.ch_fukidashi_player_id_ + 1 + count) % count;
						}
					}
					if (oldPlayerId != this.ch_fukidashi_player_id_)
					{
						this.ch_fukidashi_player_index_ = 0;
					}
				}
				else if (this.select_ == row++)
				{
					// The line index wraps within the lines of the chosen id, and the table shows
					// it one-based over that count.
					int count = Player.CF_STR[this.ch_fukidashi_player_id_].Length;
					if (count > 0)
					{
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							this.ch_fukidashi_player_index_ = (this.ch_fukidashi_player_index_ - 1 + count) % count;
						}
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							this.ch_fukidashi_player_index_ = (this.ch_fukidashi_player_index_ + 1 + count) % count;
						}
					}
				}
				else if (this.select_ == row++)
				{
					// This follows the same pattern as the player speech rows, over tenantData_.
					// Changing the tenant resets the line index so that it stays within that
					// tenant's tenantUseFukidashi_.
					int oldTenantDataId = this.ch_fukidashi_tenant_dataId_;
					int count = this.apdat_.tenantData_.Length;
					if (count > 0)
					{
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							this.ch_fukidashi_tenant_dataId_ = (this.ch_fukidashi_tenant_dataId_ - 1 + count) % count;
						}
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							this.ch_fukidashi_tenant_dataId_ = (this.ch_fukidashi_tenant_dataId_ + 1 + count) % count;
						}
					}
					if (oldTenantDataId != this.ch_fukidashi_tenant_dataId_)
					{
						this.ch_fukidashi_tenant_index_ = 0;
					}
				}
				else if (this.select_ == row++)
				{
					// The line index wraps within the selected tenant's tenantUseFukidashi_, and
					// the guard skips the step when the tenant has no lines.
					int count = this.apdat_.tenantData_[this.ch_fukidashi_tenant_dataId_].tenantUseFukidashi_.Length;
					if (count > 0)
					{
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							this.ch_fukidashi_tenant_index_ = (this.ch_fukidashi_tenant_index_ - 1 + count) % count;
						}
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							this.ch_fukidashi_tenant_index_ = (this.ch_fukidashi_tenant_index_ + 1 + count) % count;
						}
					}
				}
				else if (this.select_ == row++)
				{
					// ch_report_learnBreakBall_ wraps over throwBallData_. Confirm pushes report
					// 15 for the first player in udat_.playerDataList_ with the chosen ball, so
					// the list needs at least one player.
					int count = this.apdat_.throwBallData_.Length;
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.ch_report_learnBreakBall_ = (this.ch_report_learnBreakBall_ - 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.ch_report_learnBreakBall_ = (this.ch_report_learnBreakBall_ + 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(1048576))
					{
						ThrowBallData throwBallData = this.apdat_.throwBallData_[this.ch_report_learnBreakBall_];
						SubForm subForm = new SubForm(21);
						subForm.reportId_ = 15;
						subForm.playerData_ = this.udat_.playerDataList_.ElementAt(0);
						subForm.throwBallData_ = throwBallData;
						this.apdat_.Push(subForm);
					}
				}
				else if (this.select_ == row++)
				{
					// -1 means no pitch is forced, and the table shows 指定しない. From -1, either key
					// jumps to 0. Otherwise the value steps, and reaching count wraps to -1, while
					// stepping left from 0 also gives -1. With three pitches, pressing right gives
					// -1, 0, 1, 2, -1, and pressing left from 2 gives 1, 0, -1, 0.
					int count = this.apdat_.throwBallData_.Length;
					bool left = this.canvas_.CheckKeyRepeat(65536);
					bool right = this.canvas_.CheckKeyRepeat(262144);
					if (left || right)
					{
						if (MyConfig.DEBUG_CH_BRAKBALLSTR <= -1)
						{
							MyConfig.DEBUG_CH_BRAKBALLSTR = 0;
						}
						else
						{
							if (left)
							{
								MyConfig.DEBUG_CH_BRAKBALLSTR--;
							}
							if (right)
							{
								MyConfig.DEBUG_CH_BRAKBALLSTR++;
							}
							if (MyConfig.DEBUG_CH_BRAKBALLSTR >= count)
							{
								MyConfig.DEBUG_CH_BRAKBALLSTR = -1;
							}
						}
					}
				}
				else if (this.select_ == row++)
				{
					// This uses the same -1-means-none cycle as the pitch row above, over
					// playerPersonalityData_.
					int count = this.apdat_.playerPersonalityData_.Length;
					bool left = this.canvas_.CheckKeyRepeat(65536);
					bool right = this.canvas_.CheckKeyRepeat(262144);
					if (left || right)
					{
						if (MyConfig.DEBUG_CH_PERSONALITY_STR <= -1)
						{
							MyConfig.DEBUG_CH_PERSONALITY_STR = 0;
						}
						else
						{
							if (left)
							{
								MyConfig.DEBUG_CH_PERSONALITY_STR--;
							}
							if (right)
							{
								MyConfig.DEBUG_CH_PERSONALITY_STR++;
							}
							if (MyConfig.DEBUG_CH_PERSONALITY_STR >= count)
							{
								MyConfig.DEBUG_CH_PERSONALITY_STR = -1;
							}
						}
					}
				}
				else if (this.select_ == row++)
				{
					// ch_digestMsgId_ wraps over CH_DIGEST_MSG, and the table shows the selected
					// message.
					int count = CH_DIGEST_MSG.Length;
					bool left = this.canvas_.CheckKeyRepeat(65536);
					bool right = this.canvas_.CheckKeyRepeat(262144);
					if (left)
					{
						this.ch_digestMsgId_ = (this.ch_digestMsgId_ - 1 + count) % count;
					}
					if (right)
					{
						this.ch_digestMsgId_ = (this.ch_digestMsgId_ + 1 + count) % count;
					}
					if (this.canvas_.CheckKeyRepeat(1048576))
					{
						// all stays 0 and player stays null for every choice. Ids 0 and 1 differ
						// only in add, id 2 sets slump 4 with abs and add 1, and ids 3 to 5 set
						// only slump (6, 7 and 8). Any other id keeps all zeros. The message goes
						// to the DigestMsgManager singleton, and the menu is popped without
						// returning.
						int slump = 0;
						int abs = 0;
						int add = 0;
						int all = 0;
						Player player = null;
						if (this.ch_digestMsgId_ == 0)
						{
							slump = 0;
							add = 0;
						}
						else if (this.ch_digestMsgId_ == 1)
						{
							slump = 0;
							add = 1;
						}
						else if (this.ch_digestMsgId_ == 2)
						{
							slump = 4;
							abs = 1;
							add = 1;
						}
						else if (this.ch_digestMsgId_ == 3)
						{
							slump = 6;
						}
						else if (this.ch_digestMsgId_ == 4)
						{
							slump = 7;
						}
						else if (this.ch_digestMsgId_ == 5)
						{
							slump = 8;
						}
						DigestMsgManager.GetInstance().AddMsg_batter(slump, abs, add, all, player);
						this.Pop();
					}
				}
				else if (this.select_ == row++)
				{
					// This follows the same id-and-reset pattern over
					// GameManager.ASSIST_CHEER_FUKIDASHI. The count guard avoids a modulo by zero,
					// and the line index returns to 0 when the cheer group changes.
					int oldAssistId = this.ch_fukidashi_assist_id_;
					int count = GameManager.ASSIST_CHEER_FUKIDASHI.Length;
					if (count > 0)
					{
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							this.ch_fukidashi_assist_id_ = (this.ch_fukidashi_assist_id_ - 1 + count) % count;
						}
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							this.ch_fukidashi_assist_id_ = (this.ch_fukidashi_assist_id_ + 1 + count) % count;
						}
					}
					if (oldAssistId != this.ch_fukidashi_assist_id_)
					{
						this.ch_fukidashi_assist_index_ = 0;
					}
				}
				else if (this.select_ == row++)
				{
					// The line index wraps within the chosen cheer group's entries, and the label
					// shows it one-based over their count.
					int count = GameManager.ASSIST_CHEER_FUKIDASHI[this.ch_fukidashi_assist_id_].Length;
					if (count > 0)
					{
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							this.ch_fukidashi_assist_index_ = (this.ch_fukidashi_assist_index_ - 1 + count) % count;
						}
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							this.ch_fukidashi_assist_index_ = (this.ch_fukidashi_assist_index_ + 1 + count) % count;
						}
					}
				}
				// Soft label 2 is checked after the row handlers, so one call can both act on a
				// row and close the menu. The result of formMan_.Pop becomes the return value.
				if (this.apdat_.IsPushSoftLabel(2))
				{
					return this.formMan_.Pop();
				}
			}
			else
			{
				if (this.state_ == page++)
				{
					// The selected animation and its seb data are read once and shared by the
					// table and the handlers below. The handlers edit charaAnimeData in place
					// through this reference.
					CharaAnimeData charaAnimeData = this.apdat_.charaAnimeData_[this.charaAnimeData_dataId_];
					CharaAnimeSebData charaAnimeSebData = this.apdat_.charaAnimeSebData_[charaAnimeData.charaAnimeSebDataId_];
					// With auto animation on, frame_ is folded into one loop whose length is the
					// last animeFrame_ entry. The first index whose threshold exceeds the folded
					// frame becomes the shown frame. With thresholds {4, 10, 12}, frame_ 25 folds
					// to 1 and picks frame 0, and frame_ 17 folds to 5 and picks frame 1.
					if (this.charaAnimeData_anime_ == 1)
					{
						int loopFrame = this.frame_ % charaAnimeSebData.animeFrame_[charaAnimeSebData.animeFrame_.Length - 1];
						for (int l = 0; l < charaAnimeSebData.animeFrame_.Length; l++)
						{
							if (loopFrame < charaAnimeSebData.animeFrame_[l])
							{
								this.charaAnimeData_frame_ = l;
								break;
							}
						}
					}
					// The table has a fixed 31 rows: seven general rows, then body, head, helmet,
					// glove and bat fields at the current frame. body_[0] holds an index into
					// charaAnimeSebData_, shown by name. Index 1 of each part is its frame and
					// indexes 2 to 4 are ox, oy and oz.
					string[][] rows = new string[31][];
					rows[0] = new string[]
					{
						"<< 次のページへ" + this.state_ + " >> ",
						"\u3000\u3000\u3000\u3000mode:" + this.mode
					};
					rows[1] = new string[]
					{
						"ｱﾆﾒ_ﾃﾞｰﾀ",
						"\u3000\u3000\u3000" + charaAnimeData.name_
					};
					rows[2] = new string[]
					{
						"ｱﾆﾒ_方向",
						"\u3000\u3000\u3000" + this.charaAnimeData_direct_
					};
					rows[3] = new string[]
					{
						"ｱﾆﾒ_ﾌﾚｰﾑ",
						"\u3000\u3000\u3000" + this.charaAnimeData_frame_
					};
					rows[4] = new string[]
					{
						"ｱﾆﾒ_ｱﾆﾒｰｼｮﾝ",
						"\u3000\u3000\u3000" + this.on_off[this.charaAnimeData_anime_]
					};
					rows[5] = new string[]
					{
						"ﾃﾞｰﾀﾛｸﾞｱｳﾄ",
						"\u3000\u3000\u3000"
					};
					rows[6] = new string[]
					{
						"PlayerData",
						"\u3000\u3000\u3000" + this.apdat_.playerData_[this.charaAnimeData_playerDataId_].GetFullName()
					};
					rows[7] = new string[]
					{
						"体_file",
						"\u3000\u3000\u3000" + this.apdat_.charaAnimeSebData_[charaAnimeData.body_[0][this.charaAnimeData_frame_]].name_
					};
					rows[8] = new string[]
					{
						"体_frame",
						"\u3000\u3000\u3000" + charaAnimeData.body_[1][this.charaAnimeData_frame_]
					};
					rows[9] = new string[]
					{
						"体_ox",
						"\u3000\u3000\u3000" + charaAnimeData.body_[2][this.charaAnimeData_frame_]
					};
					rows[10] = new string[]
					{
						"体_oy",
						"\u3000\u3000\u3000" + charaAnimeData.body_[3][this.charaAnimeData_frame_]
					};
					rows[11] = new string[]
					{
						"体_oz",
						"\u3000\u3000\u3000" + charaAnimeData.body_[4][this.charaAnimeData_frame_]
					};
					rows[12] = new string[]
					{
						"頭_frame",
						"\u3000\u3000\u3000" + charaAnimeData.head_[1][this.charaAnimeData_frame_]
					};
					rows[13] = new string[]
					{
						"頭_ox",
						"\u3000\u3000\u3000" + charaAnimeData.head_[2][this.charaAnimeData_frame_]
					};
					rows[14] = new string[]
					{
						"頭_oy",
						"\u3000\u3000\u3000" + charaAnimeData.head_[3][this.charaAnimeData_frame_]
					};
					rows[15] = new string[]
					{
						"頭_oz",
						"\u3000\u3000\u3000" + charaAnimeData.head_[4][this.charaAnimeData_frame_]
					};
					rows[16] = new string[]
					{
						"ﾍﾙﾒｯﾄ_使用",
						"\u3000\u3000\u3000" + this.on_off[charaAnimeData.isUseHelmet_ ? 1 : 0]
					};
					rows[17] = new string[]
					{
						"ﾍﾙﾒｯﾄ_frame",
						"\u3000\u3000\u3000" + charaAnimeData.helmet_[1][this.charaAnimeData_frame_]
					};
					rows[18] = new string[]
					{
						"ﾍﾙﾒｯﾄ_ox",
						"\u3000\u3000\u3000" + charaAnimeData.helmet_[2][this.charaAnimeData_frame_]
					};
					rows[19] = new string[]
					{
						"ﾍﾙﾒｯﾄ_oy",
						"\u3000\u3000\u3000" + charaAnimeData.helmet_[3][this.charaAnimeData_frame_]
					};
					rows[20] = new string[]
					{
						"ﾍﾙﾒｯﾄ_oz",
						"\u3000\u3000\u3000" + charaAnimeData.helmet_[4][this.charaAnimeData_frame_]
					};
					rows[21] = new string[]
					{
						"ｸﾞﾛｰﾌﾞ_使用",
						"\u3000\u3000\u3000" + this.on_off[charaAnimeData.isUseGlove_ ? 1 : 0]
					};
					rows[22] = new string[]
					{
						"ｸﾞﾛｰﾌﾞ_frame",
						"\u3000\u3000\u3000" + charaAnimeData.glove_[1][this.charaAnimeData_frame_]
					};
					rows[23] = new string[]
					{
						"ｸﾞﾛｰﾌﾞ_ox",
						"\u3000\u3000\u3000" + charaAnimeData.glove_[2][this.charaAnimeData_frame_]
					};
					rows[24] = new string[]
					{
						"ｸﾞﾛｰﾌﾞ_oy",
						"\u3000\u3000\u3000" + charaAnimeData.glove_[3][this.charaAnimeData_frame_]
					};
					rows[25] = new string[]
					{
						"ｸﾞﾛｰﾌﾞ_oz",
						"\u3000\u3000\u3000" + charaAnimeData.glove_[4][this.charaAnimeData_frame_]
					};
					rows[26] = new string[]
					{
						"ﾊﾞｯﾄ_使用",
						"\u3000\u3000\u3000" + this.on_off[charaAnimeData.isUseBat_ ? 1 : 0]
					};
					rows[27] = new string[]
					{
						"ﾊﾞｯﾄ_frame",
						"\u3000\u3000\u3000" + charaAnimeData.bat_[1][this.charaAnimeData_frame_]
					};
					rows[28] = new string[]
					{
						"ﾊﾞｯﾄ_ox",
						"\u3000\u3000\u3000" + charaAnimeData.bat_[2][this.charaAnimeData_frame_]
					};
					rows[29] = new string[]
					{
						"ﾊﾞｯﾄ_oy",
						"\u3000\u3000\u3000" + charaAnimeData.bat_[3][this.charaAnimeData_frame_]
					};
					rows[30] = new string[]
					{
						"ﾊﾞｯﾄ_oz",
						"\u3000\u3000\u3000" + charaAnimeData.bat_[4][this.charaAnimeData_frame_]
					};
					this.TEXT_P0 = rows;
					if (this.TEXT_P0 == null)
					{
						return false;
					}
					int rowCount = this.TEXT_P0.Length;
					if (this.canvas_.CheckKeyRepeat(131072))
					{
						this.select_ = (this.select_ - 1 + rowCount) % rowCount;
					}
					if (this.canvas_.CheckKeyRepeat(524288))
					{
						this.select_ = (this.select_ + 1) % rowCount;
					}
					int visibleRows = ROW_NUM;
					if (this.scrollValue_ > this.select_)
					{
						this.scrollValue_ = this.select_;
					}
					if (this.scrollValue_ + visibleRows <= this.select_)
					{
						this.scrollValue_ = this.select_ - visibleRows + 1;
					}
					int row = 0;
					if (this.select_ == row++)
					{
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							this.state_ = (this.state_ - 1 + pageCount) % pageCount;
						}
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							this.state_ = (this.state_ + 1) % pageCount;
						}
						if (this.canvas_.CheckKeyPulse(1048576))
						{
							this.state_ = (this.state_ + 1) % pageCount;
						}
					}
					else if (this.select_ == row++)
					{
						// The animation only changes when the index moved, and SetCharaAnimeData
						// loads the new entry.
						int oldDataId = this.charaAnimeData_dataId_;
						int count = this.apdat_.charaAnimeData_.Length;
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							this.charaAnimeData_dataId_ = (this.charaAnimeData_dataId_ - 1 + count) % count;
						}
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							this.charaAnimeData_dataId_ = (this.charaAnimeData_dataId_ + 1 + count) % count;
						}
						if (oldDataId != this.charaAnimeData_dataId_)
						{
							this.SetCharaAnimeData(this.charaAnimeData_dataId_);
						}
					}
					else if (this.select_ == row++)
					{
					}
					else if (this.select_ == row++)
					{
						// The direction row has an empty handler, so it is display-only. Here the
						// shown frame index wraps within GetFrameNum() of the current animation.
						int frameNum = charaAnimeData.GetFrameNum();
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							this.charaAnimeData_frame_ = (this.charaAnimeData_frame_ - 1 + frameNum) % frameNum;
						}
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							this.charaAnimeData_frame_ = (this.charaAnimeData_frame_ + 1 + frameNum) % frameNum;
						}
					}
					else if (this.select_ == row++)
					{
						if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
						{
							// 1 - x flips the flag between 0 and 1, which is also the index into
							// on_off used by the table.
							this.charaAnimeData_anime_ = 1 - this.charaAnimeData_anime_;
						}
					}
					else if (this.select_ == row++)
					{
						if (this.canvas_.CheckKeyRepeat(1048576))
						{
							// Confirm calls LogoutCharaAnimeData, and nothing else changes.
							this.LogoutCharaAnimeData();
						}
					}
					else if (this.select_ == row++)
					{
						// charaAnimeData_playerDataId_ wraps over playerData_. On this page the
						// chosen player is only shown by full name.
						int count = this.apdat_.playerData_.Length;
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							this.charaAnimeData_playerDataId_ = (this.charaAnimeData_playerDataId_ - 1 + count) % count;
						}
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							this.charaAnimeData_playerDataId_ = (this.charaAnimeData_playerDataId_ + 1 + count) % count;
						}
					}
					else
					{
						// This branch is reached only after all seven tests above have run, so row
						// is 7 and partRow covers table rows 7 to 30 as 0 to 23. Body is 0 to 4
						// and head is 5 to 8. The helmet toggle is 9 with its fields at 10 to 13,
						// the glove toggle 14 with fields 15 to 18, and the bat toggle 19 with
						// fields 20 to 23.
						int partRow = this.select_ - row;
						int[] partBounds = new int[]
						{
							5,
							9,
							14,
							19,
							24
						};
						bool left = this.canvas_.CheckKeyRepeat(65536);
						bool right = this.canvas_.CheckKeyRepeat(262144);
						// The three partRow values equal to partBounds[1], [2] and [3] are the use
						// toggles for helmet, glove and bat. Left or right flips the flag on the
						// shared animation data.
						if (partRow == partBounds[1] || partRow == partBounds[2] || partRow == partBounds[3])
						{
							if (partRow == partBounds[1])
							{
								if (left || right)
								{
									charaAnimeData.isUseHelmet_ = (!charaAnimeData.isUseHelmet_);
								}
							}
							else if (partRow == partBounds[2])
							{
								if (left || right)
								{
									charaAnimeData.isUseGlove_ = (!charaAnimeData.isUseGlove_);
								}
							}
							else if (partRow == partBounds[3] && (left || right))
							{
								charaAnimeData.isUseBat_ = (!charaAnimeData.isUseBat_);
							}
						}
						else
						{
							int rowInPart = 0;
							if (partRow < partBounds[0])
							{
								rowInPart = partRow;
								if (rowInPart == 0)
								{
									// Row 0 of the body picks the seb data entry for the current
									// frame, wrapping over charaAnimeSebData_. The cast is needed
									// because the part arrays hold short values.
									int count = this.apdat_.charaAnimeSebData_.Length;
									if (left)
									{
										charaAnimeData.body_[rowInPart][this.charaAnimeData_frame_] = (short)((charaAnimeData.body_[rowInPart][this.charaAnimeData_frame_] - 1 + count) % count);
									}
									if (right)
									{
										charaAnimeData.body_[rowInPart][this.charaAnimeData_frame_] = (short)((charaAnimeData.body_[rowInPart][this.charaAnimeData_frame_] + 1 + count) % count);
									}
								}
								else if (rowInPart == 1)
								{
									// The body frame wraps within the maximum frame of the Seb
									// that this frame's seb data points to in resBaseballBody_.
									// With 8 frames, left from 0 gives 7.
									CharaAnimeSebData frameSebData = charaAnimeData.GetCharaAnimeSebData(this.charaAnimeData_frame_);
									int sebId = frameSebData.seb_;
									Seb seb = this.apdat_.resBaseballBody_.seb[sebId];
									int maxFrame = seb.GetMaxFrame();
									if (left)
									{
										charaAnimeData.body_[rowInPart][this.charaAnimeData_frame_] = (short)((charaAnimeData.body_[rowInPart][this.charaAnimeData_frame_] - 1 + maxFrame) % maxFrame);
									}
									if (right)
									{
										charaAnimeData.body_[rowInPart][this.charaAnimeData_frame_] = (short)((charaAnimeData.body_[rowInPart][this.charaAnimeData_frame_] + 1 + maxFrame) % maxFrame);
									}
								}
								else
								{
									// The offsets ox, oy and oz move by one with no bounds.
									if (left)
									{
										charaAnimeData.body_[rowInPart][this.charaAnimeData_frame_] -= 1;
									}
									if (right)
									{
										charaAnimeData.body_[rowInPart][this.charaAnimeData_frame_] += 1;
									}
								}
							}
							else if (partRow < partBounds[1])
							{
								// The head has no file row, so rowInPart 0 to 3 maps to fields 1
								// to 4. Field 1, the frame, wraps within seb 0 of
								// resBaseballHead_, and the offsets move freely.
								rowInPart = partRow - partBounds[0];
								int field = 0;
								if (rowInPart == 0)
								{
									field = 1;
								}
								else if (rowInPart == 1)
								{
									field = 2;
								}
								else if (rowInPart == 2)
								{
									field = 3;
								}
								else if (rowInPart == 3)
								{
									field = 4;
								}
								if (field == 1)
								{
									Seb seb = this.apdat_.resBaseballHead_.seb[0];
									int maxFrame = seb.GetMaxFrame();
									if (left)
									{
										charaAnimeData.head_[field][this.charaAnimeData_frame_] = (short)((charaAnimeData.head_[field][this.charaAnimeData_frame_] - 1 + maxFrame) % maxFrame);
									}
									if (right)
									{
										charaAnimeData.head_[field][this.charaAnimeData_frame_] = (short)((charaAnimeData.head_[field][this.charaAnimeData_frame_] + 1 + maxFrame) % maxFrame);
									}
								}
								else
								{
									if (left)
									{
										charaAnimeData.head_[field][this.charaAnimeData_frame_] -= 1;
									}
									if (right)
									{
										charaAnimeData.head_[field][this.charaAnimeData_frame_] += 1;
									}
								}
							}
							else if (partRow < partBounds[2])
							{
								// Here partRow equal to partBounds[1] is the use toggle handled
								// above, so rowInPart runs 1 to 4 and maps directly to fields 1 to
								// 4. Every field, including the frame, moves by one with no wrap.
								// The glove and bat branches follow the same layout.
								rowInPart = partRow - partBounds[1];
								int field = 0;
								if (rowInPart == 1)
								{
									field = 1;
								}
								else if (rowInPart == 2)
								{
									field = 2;
								}
								else if (rowInPart == 3)
								{
									field = 3;
								}
								else if (rowInPart == 4)
								{
									field = 4;
								}
								if (left)
								{
									charaAnimeData.helmet_[field][this.charaAnimeData_frame_] -= 1;
								}
								if (right)
								{
									charaAnimeData.helmet_[field][this.charaAnimeData_frame_] += 1;
								}
							}
							else if (partRow < partBounds[3])
							{
								rowInPart = partRow - partBounds[2];
								int field = 0;
								if (rowInPart == 1)
								{
									field = 1;
								}
								else if (rowInPart == 2)
								{
									field = 2;
								}
								else if (rowInPart == 3)
								{
									field = 3;
								}
								else if (rowInPart == 4)
								{
									field = 4;
								}
								if (left)
								{
									charaAnimeData.glove_[field][this.charaAnimeData_frame_] -= 1;
								}
								if (right)
								{
									charaAnimeData.glove_[field][this.charaAnimeData_frame_] += 1;
								}
							}
							else if (partRow < partBounds[4])
							{
								rowInPart = partRow - partBounds[3];
								int field = 0;
								if (rowInPart == 1)
								{
									field = 1;
								}
								else if (rowInPart == 2)
								{
									field = 2;
								}
								else if (rowInPart == 3)
								{
									field = 3;
								}
								else if (rowInPart == 4)
								{
									field = 4;
								}
								if (left)
								{
									charaAnimeData.bat_[field][this.charaAnimeData_frame_] -= 1;
								}
								if (right)
								{
									charaAnimeData.bat_[field][this.charaAnimeData_frame_] += 1;
								}
							}
						}
					}
					// As on page 0, soft label 2 closes the menu after the row handlers have run.
					if (this.apdat_.IsPushSoftLabel(2))
					{
						return this.formMan_.Pop();
					}
				}
				else
				{
					if (this.state_ == page++)
					{
						// The play-time rate is shown as a decimal multiple with one digit after
						// the point. 250 gives 250 / 100 = 2 and 250 % 100 / 10 = 5, shown as
						// 2.5倍. A rate of 100 reads 1.0倍.
						int rateWhole = MyConfig.DEBUG_CHECK_PLAYTIME_RATE / 100;
						int rateTenth = MyConfig.DEBUG_CHECK_PLAYTIME_RATE % 100 / 10;
						// The table has a fixed 60 rows, and rows 49 to 56 only display values:
						// depth bits, Z scales, status bar height, pad mode, fullscreen and load
						// time. Rows 57 to 59 have no handler.
						string[][] rows = new string[60][];
						rows[0] = new string[]
						{
							"<< 次のページへ" + this.state_ + " >> ",
							"\u3000\u3000\u3000\u3000mode:" + this.mode
						};
						rows[1] = new string[]
						{
							"内野描画ﾊﾟﾀｰﾝ",
							"\u3000\u3000\u3000" + Map.infieldCircle_drawPattern_
						};
						rows[2] = new string[]
						{
							"内野描画_地面ﾊﾟﾀｰﾝ",
							"\u3000\u3000\u3000" + Map.infieldCircle_drawGroundPattern_
						};
						rows[3] = new string[]
						{
							"内野描画追加1_ﾋﾟｯﾁｬｰﾏｳﾝﾄﾞ",
							"\u3000\u3000\u3000\u3000\u3000"
						};
						rows[4] = new string[]
						{
							"内野描画追加2_ﾍﾞｰｽﾏｳﾝﾄﾞ",
							"\u3000\u3000\u3000\u3000\u3000"
						};
						rows[5] = new string[]
						{
							"ﾍﾞｰｽ間のﾏｯﾌﾟﾁｯﾌﾟ数",
							"\u3000\u3000\u3000" + Map.BASE_MAPCHIPNUM
						};
						rows[6] = new string[]
						{
							"ｶﾒﾗ自動移動",
							"\u3000\u3000\u3000" + this.on_off[this.gameManager_.IsCameraMoveAuto() ? 1 : 0]
						};
						rows[7] = new string[]
						{
							"試合画面scale",
							"\u3000\u3000\u3000" + this.apdat_.frmBaseballMatch_.scale_
						};
						rows[8] = new string[]
						{
							"試合画面scaleMin",
							"\u3000\u3000\u3000" + MyConfig.BASEBALLMATCHFORM_SCALE_MIN
						};
						rows[9] = new string[]
						{
							"ﾐﾆｹﾞｰﾑ(ON+決定で移動)",
							"\u3000\u3000\u3000" + this.on_off[MyConfig.DEBUG_GAMEMODE_MINIGAME ? 1 : 0]
						};
						rows[10] = new string[]
						{
							"ﾁｪｯｸﾌｪﾝｽ(ON+決定で移動)",
							"\u3000\u3000\u3000" + this.on_off[MyConfig.DEBUG_GAMEMODE_CHECK_FENCE ? 1 : 0]
						};
						rows[11] = new string[]
						{
							"ﾀﾞｲｼﾞｪｽﾄ(ON+決定で移動)",
							"\u3000\u3000\u3000" + this.on_off[MyConfig.DEBUG_GAMEMODE_DIGEST ? 1 : 0]
						};
						rows[12] = new string[]
						{
							"ﾒｲﾝ画面(ON+決定で移動)",
							"\u3000\u3000\u3000" + this.on_off[this.ch_mainWindow]
						};
						rows[13] = new string[]
						{
							"LIGHT_ON/OFF",
							"\u3000\u3000\u3000" + this.on_off[MyConfig.DEBUG_CHMODE_SCHOOL_TEST_LIGHT ? 1 : 0]
						};
						rows[14] = new string[]
						{
							"LIGHT_RENDER",
							"\u3000\u3000\u3000" + BaseballForm.TIMEEFFECT_RENDERNAME[this.apdat_.frmBaseball_.timeEffect_[0]]
						};
						rows[15] = new string[]
						{
							"LIGHT_SRC_RATIO",
							"\u3000\u3000\u3000" + this.apdat_.frmBaseball_.timeEffect_[1]
						};
						rows[16] = new string[]
						{
							"LIGHT_DST_RATIO",
							"\u3000\u3000\u3000" + this.apdat_.frmBaseball_.timeEffect_[2]
						};
						rows[17] = new string[]
						{
							"LIGHT_R",
							"\u3000\u3000\u3000" + this.apdat_.frmBaseball_.timeEffect_[3]
						};
						rows[18] = new string[]
						{
							"LIGHT_G",
							"\u3000\u3000\u3000" + this.apdat_.frmBaseball_.timeEffect_[4]
						};
						rows[19] = new string[]
						{
							"LIGHT_B",
							"\u3000\u3000\u3000" + this.apdat_.frmBaseball_.timeEffect_[5]
						};
						rows[20] = new string[]
						{
							"LIGHT_ALPHA",
							"\u3000\u3000\u3000" + this.apdat_.frmBaseball_.timeEffect_[6]
						};
						rows[21] = new string[]
						{
							"試合前：バスに乗る画面~",
							"\u3000\u3000\u3000"
						};
						rows[22] = new string[]
						{
							"試合前：対戦構図",
							"\u3000\u3000\u3000"
						};
						rows[23] = new string[]
						{
							"試合後：優勝画面~",
							"\u3000\u3000\u3000"
						};
						rows[24] = new string[]
						{
							"試合後：試合結果画面~",
							"\u3000\u3000\u3000"
						};
						rows[25] = new string[]
						{
							"試合後：試合ﾎﾞｰﾅｽ画面~",
							"\u3000\u3000\u3000"
						};
						rows[26] = new string[]
						{
							"試合後：ﾋﾟｯﾁｬｰ成績画面~",
							"\u3000\u3000\u3000"
						};
						rows[27] = new string[]
						{
							"画面：シーン遷移、digest_main",
							"\u3000\u3000\u3000"
						};
						rows[28] = new string[]
						{
							"大会_一覧",
							"\u3000\u3000\u3000"
						};
						rows[29] = new string[]
						{
							"大会_情報",
							"\u3000\u3000\u3000"
						};
						rows[30] = new string[]
						{
							"拡張",
							string.Empty + this.apdat_.extendData_[this.extendIndex_].name_
						};
						rows[31] = new string[]
						{
							"タイトル画面",
							"\u3000\t\u3000"
						};
						rows[32] = new string[]
						{
							"施設ﾁｪｯｸ(mapMain02読み込み)",
							"\u3000\t\u3000"
						};
						rows[33] = new string[]
						{
							"画面：NEWGAME",
							"\u3000\u3000\u3000"
						};
						rows[34] = new string[]
						{
							"画面：引退式",
							"\u3000\u3000\u3000"
						};
						rows[35] = new string[]
						{
							"画面：引退式_ﾏﾈｰｼﾞｬｰ",
							"\u3000\u3000\u3000"
						};
						rows[36] = new string[]
						{
							"画面：校長ｼｮｯﾌﾟ",
							"\u3000\u3000\u3000"
						};
						rows[37] = new string[]
						{
							"ｽｸｰﾙ：出現MAX数のﾁｪｯｸ(" + this.ch_checkAppearMaxNum_fanNum_ + "人) = " + this.schoolManager_.Get_appearMaxNum(this.ch_checkAppearMaxNum_fanNum_),
							"\u3000\u3000\u3000"
						};
						rows[38] = new string[]
						{
							"大会優勝のｽｸﾘﾌﾟﾄ_大会",
							"\u3000\u3000\u3000" + this.apdat_.tournamentData_[this.ch_tournament_script_dataId_].Get_name(false, new int[0])
						};
						rows[39] = new string[]
						{
							"大会優勝のｽｸﾘﾌﾟﾄ_type",
							"\u3000\u3000\u3000" + TournamentData.DEBUG_TOUNAMENT_SCRIPT_CHECK_STR[this.ch_tournament_script_type_]
						};
						rows[40] = new string[]
						{
							"画面：学期末評価",
							"\u3000\u3000\u3000"
						};
						rows[41] = new string[]
						{
							"赤点の宿題ﾌﾟﾗｽ(決定)",
							"\u3000\u3000\u3000"
						};
						rows[42] = new string[]
						{
							"試合中の体力ﾒｰﾀｰ情報確認",
							"\u3000\u3000\u3000\u3000\u3000" + this.on_off[MyConfig.DEBUG_CHMODE_MATCH_DISP_PHYSICALMETER_ALL ? 1 : 0]
						};
						rows[43] = new string[]
						{
							"画像つきの会話文(決定)",
							"\u3000\u3000\u3000\u3000\u3000"
						};
						rows[44] = new string[]
						{
							"ch_引き継ぎ作成(決定)",
							"\u3000\u3000\u3000\u3000\u3000"
						};
						rows[45] = new string[]
						{
							"ch_12/9_生徒出現×",
							"\u3000\u3000\u3000\u3000\u3000" + this.on_off[MyConfig.DEBUG_CHECK_STUDENT_NOTSHOW ? 1 : 0]
						};
						rows[46] = new string[]
						{
							"ch_12/9_ﾌﾟﾚｲ体感時間",
							string.Concat(new object[]
							{
								"\u3000\u3000\u3000\u3000\u3000",
								MyConfig.DEBUG_CHECK_PLAYTIME_RATE,
								"（",
								rateWhole,
								".",
								rateTenth,
								"倍）"
							})
						};
						rows[47] = new string[]
						{
							"ch_12/9_練習場へ可能TIME",
							"\u3000\u3000\u3000\u3000\u3000" + MyConfig.DEBUG_CHECK_PRACTICEGROUND_SELECTABLE_TIME
						};
						rows[48] = new string[]
						{
							"描画順テスト",
							"\u3000\u3000\u3000\u3000\u3000" + this.on_off[MyConfig.DEBUG_CHECK_DEPTHTEST ? 1 : 0]
						};
						rows[49] = new string[]
						{
							"描画順テスト_g.GetDepthBits() = ",
							"\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000" + depthBitsValue
						};
						rows[50] = new string[]
						{
							"描画順テスト_ZSCALE = ",
							"\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000" + AppData.ZSCALE
						};
						rows[51] = new string[]
						{
							"描画順テストZSCALE_INSERT = ",
							"\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000" + AppData.ZSCALE_INSERT
						};
						rows[52] = new string[]
						{
							"ﾌﾙｽｸﾘｰﾝ_ｽﾃｰﾀｽﾊﾞｰの高さ = ",
							"\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000" + Canvas.GetInstance().GetStatusBarHeight()
						};
						rows[53] = new string[]
						{
							"ﾌﾙｽｸﾘｰﾝ_gpad_.GetMode() = ",
							"\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000" + GamePad.GetInstance().GetMode()
						};
						rows[54] = new string[]
						{
							"ﾌﾙｽｸﾘｰﾝ_IsFullscreen() = ",
							"\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000" + Canvas.GetInstance().IsFullscreen()
						};
						rows[55] = new string[]
						{
							"ﾌﾙｽｸﾘｰﾝ_DEBUG_CHECK_FULLSCREEN = ",
							"\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000" + this.on_off[0]
						};
						rows[56] = new string[]
						{
							"起動のLoad時間計測 = ",
							"\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000" + BootForm.time_loadCal
						};
						rows[57] = new string[]
						{
							"xxxxx",
							"\u3000\t\u3000"
						};
						rows[58] = new string[]
						{
							"xxxxx",
							"\u3000\t\u3000"
						};
						rows[59] = new string[]
						{
							"xxxxx",
							"\u3000\t\u3000"
						};
						this.TEXT_P0 = rows;
						if (this.TEXT_P0 == null)
						{
							return false;
						}
						int rowCount = this.TEXT_P0.Length;
						if (this.canvas_.CheckKeyRepeat(131072))
						{
							this.select_ = (this.select_ - 1 + rowCount) % rowCount;
						}
						if (this.canvas_.CheckKeyRepeat(524288))
						{
							this.select_ = (this.select_ + 1) % rowCount;
						}
						int visibleRows = ROW_NUM;
						if (this.scrollValue_ > this.select_)
						{
							this.scrollValue_ = this.select_;
						}
						if (this.scrollValue_ + visibleRows <= this.select_)
						{
							this.scrollValue_ = this.select_ - visibleRows + 1;
						}
						int row = 0;
						if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								this.state_ = (this.state_ - 1 + pageCount) % pageCount;
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								this.state_ = (this.state_ + 1) % pageCount;
							}
							if (this.canvas_.CheckKeyPulse(1048576))
							{
								this.state_ = (this.state_ + 1) % pageCount;
							}
						}
						else if (this.select_ == row++)
						{
							// The static infield draw pattern wraps through 0 to 3.
							// SetInfieldCircleDrawPattern runs only when the pattern changed.
							int drawPattern = Map.infieldCircle_drawPattern_;
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								Map.infieldCircle_drawPattern_ = (Map.infieldCircle_drawPattern_ - 1 + 4) % 4;
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								Map.infieldCircle_drawPattern_ = (Map.infieldCircle_drawPattern_ + 1 + 4) % 4;
							}
							if (drawPattern != Map.infieldCircle_drawPattern_)
							{
								Map.SetInfieldCircleDrawPattern(Map.infieldCircle_drawPattern_);
							}
						}
						else if (this.select_ == row++)
						{
							// The ground pattern wraps over Map.mapchipGroundDataList_.Size(). On
							// a change, SetInfieldCircleDrawPattern is called again with the
							// current draw pattern.
							int groundPattern = Map.infieldCircle_drawGroundPattern_;
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								Map.infieldCircle_drawGroundPattern_ = (Map.infieldCircle_drawGroundPattern_ - 1 + Map.mapchipGroundDataList_.Size()) % Map.mapchipGroundDataList_.Size();
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								Map.infieldCircle_drawGroundPattern_ = (Map.infieldCircle_drawGroundPattern_ + 1 + Map.mapchipGroundDataList_.Size()) % Map.mapchipGroundDataList_.Size();
							}
							if (groundPattern != Map.infieldCircle_drawGroundPattern_)
							{
								Map.SetInfieldCircleDrawPattern(Map.infieldCircle_drawPattern_);
							}
						}
						else if (this.select_ == row++)
						{
						}
						else if (this.select_ == row++)
						{
						}
						else if (this.select_ == row++)
						{
							// Rows 3 and 4 have empty handlers. This row keeps BASE_MAPCHIPNUM
							// between 1 and 100. On a change it resets the base positions from
							// COAT_BASEPOINT with the new count and calls Init on the GameManager
							// singleton.
							int baseMapchipNum = Map.BASE_MAPCHIPNUM;
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								Map.BASE_MAPCHIPNUM = AppData.ClampMin(Map.BASE_MAPCHIPNUM - 1, 1);
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								Map.BASE_MAPCHIPNUM = AppData.ClampMax(Map.BASE_MAPCHIPNUM + 1, 100);
							}
							if (baseMapchipNum != Map.BASE_MAPCHIPNUM)
							{
								Map.SetBaseAddress(Map.COAT_BASEPOINT, Map.BASE_MAPCHIPNUM);
								GameManager.GetInstance().Init();
							}
						}
						else if (this.select_ == row++)
						{
							// Either key calls Update_matchInfo with MATCHINFO_TYPE_CHANGEMODE and
							// 0. The table reads the result back through IsCameraMoveAuto.
							if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
							{
								this.gameManager_.Update_matchInfo(GameManager.MATCHINFO_TYPE_CHANGEMODE, 0);
							}
						}
						else if (this.select_ == row++)
						{
						}
						else if (this.select_ == row++)
						{
							// The scale row above has an empty handler. This row moves
							// MyConfig.BASEBALLMATCHFORM_SCALE_MIN by 10 within 10..60 and calls
							// Init on the match form when the value changed. Confirm switches the
							// current form to the match form.
							int scaleMin = MyConfig.BASEBALLMATCHFORM_SCALE_MIN;
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								MyConfig.BASEBALLMATCHFORM_SCALE_MIN = AppData.ClampMin(MyConfig.BASEBALLMATCHFORM_SCALE_MIN - 10, 10);
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								MyConfig.BASEBALLMATCHFORM_SCALE_MIN = AppData.ClampMax(MyConfig.BASEBALLMATCHFORM_SCALE_MIN + 10, 60);
							}
							if (scaleMin != MyConfig.BASEBALLMATCHFORM_SCALE_MIN)
							{
								this.apdat_.frmBaseballMatch_.Init();
							}
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								this.formMan_.ChangeCurrentForm(this.apdat_.frmBaseballMatch_, false);
							}
						}
						else if (this.select_ == row++)
						{
							// Left or right flips the mode flag, and confirm applies it. With the
							// flag off, the game manager calls Init and the match form goes to
							// state 20. With it on, the game manager goes to state 7 and the form
							// to state 21. The match form becomes current in both cases.
							if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
							{
								MyConfig.DEBUG_GAMEMODE_MINIGAME = (!MyConfig.DEBUG_GAMEMODE_MINIGAME);
							}
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								if (!MyConfig.DEBUG_GAMEMODE_MINIGAME)
								{
									this.gameManager_.Init();
								}
								else
								{
									this.gameManager_.ChangeState(7);
								}
								this.apdat_.frmBaseballMatch_.ChangeState((!MyConfig.DEBUG_GAMEMODE_MINIGAME) ? 20 : 21);
								this.formMan_.ChangeCurrentForm(this.apdat_.frmBaseballMatch_, false);
							}
						}
						else if (this.select_ == row++)
						{
							// This works like the minigame row, using game manager state 9 and
							// form state 22 when the flag is on.
							if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
							{
								MyConfig.DEBUG_GAMEMODE_CHECK_FENCE = (!MyConfig.DEBUG_GAMEMODE_CHECK_FENCE);
							}
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								if (!MyConfig.DEBUG_GAMEMODE_CHECK_FENCE)
								{
									this.gameManager_.Init();
								}
								else
								{
									this.gameManager_.ChangeState(9);
								}
								this.apdat_.frmBaseballMatch_.ChangeState((!MyConfig.DEBUG_GAMEMODE_CHECK_FENCE) ? 20 : 22);
								this.formMan_.ChangeCurrentForm(this.apdat_.frmBaseballMatch_, false);
							}
						}
						else if (this.select_ == row++)
						{
							// This works like the minigame row, with form state 23 when the flag
							// is on. Only the off case calls Init on the game manager, and the on
							// case sets no game manager state.
							if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
							{
								MyConfig.DEBUG_GAMEMODE_DIGEST = (!MyConfig.DEBUG_GAMEMODE_DIGEST);
							}
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								if (!MyConfig.DEBUG_GAMEMODE_DIGEST)
								{
									this.gameManager_.Init();
								}
								this.apdat_.frmBaseballMatch_.ChangeState((!MyConfig.DEBUG_GAMEMODE_DIGEST) ? 20 : 23);
								this.formMan_.ChangeCurrentForm(this.apdat_.frmBaseballMatch_, false);
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
							{
								// ch_mainWindow flips between 0 and 1. On confirm, 0 resets the
								// game manager and opens the match form in state 20, while 1
								// switches to the baseball form without resetting anything.
								this.ch_mainWindow = 1 - this.ch_mainWindow;
							}
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								if (this.ch_mainWindow == 0)
								{
									this.gameManager_.Init();
									this.apdat_.frmBaseballMatch_.ChangeState(20);
									this.formMan_.ChangeCurrentForm(this.apdat_.frmBaseballMatch_, false);
								}
								else
								{
									this.formMan_.ChangeCurrentForm(this.apdat_.frmBaseball_, false);
								}
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
							{
								MyConfig.DEBUG_CHMODE_SCHOOL_TEST_LIGHT = (!MyConfig.DEBUG_CHMODE_SCHOOL_TEST_LIGHT);
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
							{
								// timeEffect_[0] flips between 0 and 1, and the table uses it as
								// the index into BaseballForm.TIMEEFFECT_RENDERNAME.
								this.apdat_.frmBaseball_.timeEffect_[0] = 1 - this.apdat_.frmBaseball_.timeEffect_[0];
							}
						}
						else if (this.select_ == row++)
						{
							// timeEffect_[1] to [5] each move by 5 within 0..255, so 3 minus one
							// step gives 0.
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								this.apdat_.frmBaseball_.timeEffect_[1] = AppData.ClampMin(this.apdat_.frmBaseball_.timeEffect_[1] - 5, 0);
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								this.apdat_.frmBaseball_.timeEffect_[1] = AppData.ClampMax(this.apdat_.frmBaseball_.timeEffect_[1] + 5, 255);
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								this.apdat_.frmBaseball_.timeEffect_[2] = AppData.ClampMin(this.apdat_.frmBaseball_.timeEffect_[2] - 5, 0);
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								this.apdat_.frmBaseball_.timeEffect_[2] = AppData.ClampMax(this.apdat_.frmBaseball_.timeEffect_[2] + 5, 255);
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								this.apdat_.frmBaseball_.timeEffect_[3] = AppData.ClampMin(this.apdat_.frmBaseball_.timeEffect_[3] - 5, 0);
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								this.apdat_.frmBaseball_.timeEffect_[3] = AppData.ClampMax(this.apdat_.frmBaseball_.timeEffect_[3] + 5, 255);
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								this.apdat_.frmBaseball_.timeEffect_[4] = AppData.ClampMin(this.apdat_.frmBaseball_.timeEffect_[4] - 5, 0);
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								this.apdat_.frmBaseball_.timeEffect_[4] = AppData.ClampMax(this.apdat_.frmBaseball_.timeEffect_[4] + 5, 255);
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								this.apdat_.frmBaseball_.timeEffect_[5] = AppData.ClampMin(this.apdat_.frmBaseball_.timeEffect_[5] - 5, 0);
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								this.apdat_.frmBaseball_.timeEffect_[5] = AppData.ClampMax(this.apdat_.frmBaseball_.timeEffect_[5] + 5, 255);
							}
						}
						else if (this.select_ == row++)
						{
							// The last light value, timeEffect_[6], uses the same range and step
							// as [1] to [5]. It also makes the baseball form redraw everything
							// when it changed.
							int oldLightAlpha = this.apdat_.frmBaseball_.timeEffect_[6];
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								this.apdat_.frmBaseball_.timeEffect_[6] = AppData.ClampMin(this.apdat_.frmBaseball_.timeEffect_[6] - 5, 0);
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								this.apdat_.frmBaseball_.timeEffect_[6] = AppData.ClampMax(this.apdat_.frmBaseball_.timeEffect_[6] + 5, 255);
							}
							if (oldLightAlpha != this.apdat_.frmBaseball_.timeEffect_[6])
							{
								this.apdat_.frmBaseball_.SetAllDraw();
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								// Each screen-check row from here to the pitcher results first
								// enters tournamentData_[0] for year 1, month 4, with 10 and 0,
								// before pushing its SubForm type.
								this.udat_.Entry_tournament(this.apdat_.tournamentData_[0], 1, 4, 10, 0);
								this.Push(new SubForm(41));
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								this.udat_.Entry_tournament(this.apdat_.tournamentData_[0], 1, 4, 10, 0);
								this.Push(new SubForm(43));
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								this.udat_.Entry_tournament(this.apdat_.tournamentData_[0], 1, 4, 10, 0);
								// After the entry, Update_p00_start runs on the game manager
								// before SubForm type 45 is pushed.
								this.gameManager_.Update_p00_start();
								this.Push(new SubForm(45));
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								this.udat_.Entry_tournament(this.apdat_.tournamentData_[0], 1, 4, 10, 0);
								// The two static score fields are set to 0 and 5 before the match
								// is started and SubForm type 46 is pushed. The results and
								// pitcher rows below set 5 and 0 instead.
								MyConfig.DEBUG_CHMODE_MATCH_CH_SCORE1 = 0;
								MyConfig.DEBUG_CHMODE_MATCH_CH_SCORE2 = 5;
								this.gameManager_.Update_p00_start();
								this.Push(new SubForm(46));
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								this.udat_.Entry_tournament(this.apdat_.tournamentData_[0], 1, 4, 10, 0);
								MyConfig.DEBUG_CHMODE_MATCH_CH_SCORE1 = 5;
								MyConfig.DEBUG_CHMODE_MATCH_CH_SCORE2 = 0;
								this.gameManager_.Update_p00_start();
								this.Push(new SubForm(48));
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								this.udat_.Entry_tournament(this.apdat_.tournamentData_[0], 1, 4, 10, 0);
								MyConfig.DEBUG_CHMODE_MATCH_CH_SCORE1 = 5;
								MyConfig.DEBUG_CHMODE_MATCH_CH_SCORE2 = 0;
								this.gameManager_.Update_p00_start();
								// playerData_[1] to [5] are added to the user team's
								// joinPitcherDataList_, so playerData_ needs at least six entries.
								// The list is added to on each confirm.
								for (int m = 0; m < 5; m++)
								{
									this.gameManager_.Get_userTeam().joinPitcherDataList_.Add(this.apdat_.playerData_[1 + m]);
								}
								this.Push(new SubForm(51));
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								// SubForm types 54 and 55 are pushed without any setup. The
								// tournament info row passes tournamentData_[0] to type 57.
								this.Push(new SubForm(54));
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								this.Push(new SubForm(55));
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								SubForm subForm = new SubForm(57);
								subForm.tournamentData_ = this.apdat_.tournamentData_[0];
								this.Push(subForm);
							}
						}
						else if (this.select_ == row++)
						{
							// extendIndex_ wraps over extendData_. Confirm applies that extension
							// through Proc_extend, pops the menu and returns true.
							int count = this.apdat_.extendData_.Length;
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								this.extendIndex_ = (this.extendIndex_ - 1 + count) % count;
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								this.extendIndex_ = (this.extendIndex_ + 1 + count) % count;
							}
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								this.udat_.Proc_extend(this.apdat_.extendData_[this.extendIndex_]);
								this.Pop();
								return true;
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								// The title form becomes current, and the method returns true at
								// once.
								this.formMan_.ChangeCurrentForm(this.apdat_.frmTitle_, false);
								return true;
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								// Setting the map file name before MapMain.CreateMap makes that
								// call build from mapMain02. The baseball form is then made
								// current and fully redrawn, the map chip base info is refreshed,
								// and any pending school point level-up event is cancelled.
								MyConfig.DEBUG_MAPMAIN_FILENAME = "mapMain02";
								MapMain.CreateMap();
								this.formMan_.ChangeCurrentForm(this.apdat_.frmBaseball_, false);
								this.apdat_.frmBaseball_.SetAllDraw();
								this.apdat_.mapMain_.Update_mapchipBaseInfo(false, null);
								this.udat_.Cancel_schoolPointLvUpEvent();
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								// SubForm type 119 is pushed, and the method returns true.
								this.Push(new SubForm(119));
								return true;
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								// Before SubForm type 91 is pushed, the first three players in
								// udat_.playerDataList_ get paramI_[18] = 3 and the manager gets
								// paramI_[0] = 3. ElementAt needs at least three players in the
								// list.
								SubForm subForm = new SubForm(91);
								for (int i = 0; i < 3; i++)
								{
									this.udat_.playerDataList_.ElementAt(i).paramI_[18] = 3;
								}
								this.udat_.Get_managerData().paramI_[0] = 3;
								this.Push(subForm);
								return true;
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								// DEBUG_CHMODE_SCHOOL_MANAGER_APPEAROK is set and stays set, then
								// SubForm type 85 is pushed.
								MyConfig.DEBUG_CHMODE_SCHOOL_MANAGER_APPEAROK = true;
								this.Push(new SubForm(85));
								return true;
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								// SubForm type 97 is pushed with value1_ 2.
								SubForm subForm = new SubForm(97);
								subForm.value1_ = 2;
								this.Push(subForm);
								return true;
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								// The fan count moves by 100 within 0..120000. The label of this
								// row shows schoolManager_.Get_appearMaxNum for that count, so
								// each step recomputes it on the next call.
								this.ch_checkAppearMaxNum_fanNum_ = AppData.ClampMin(this.ch_checkAppearMaxNum_fanNum_ - 100, 0);
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								this.ch_checkAppearMaxNum_fanNum_ = AppData.ClampMax(this.ch_checkAppearMaxNum_fanNum_ + 100, 120000);
							}
						}
						else if (this.select_ == row++)
						{
							// ch_tournament_script_dataId_ wraps over tournamentData_. Confirm on
							// this row or the next pops the menu and runs one script of the chosen
							// tournament with "xxx" as text. Type 0 is execsScript_victory_first_,
							// 1 victory_second, 2 win_first and 3 win_second. Another type runs
							// nothing but still returns true.
							int count = this.apdat_.tournamentData_.Length;
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								this.ch_tournament_script_dataId_ = (this.ch_tournament_script_dataId_ - 1 + count) % count;
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								this.ch_tournament_script_dataId_ = (this.ch_tournament_script_dataId_ + 1 + count) % count;
							}
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								this.Pop();
								string text = "xxx";
								TournamentData tournamentData = this.apdat_.tournamentData_[this.ch_tournament_script_dataId_];
								if (this.ch_tournament_script_type_ == 0)
								{
									this.apdat_.ExecuteScript(tournamentData.execsScript_victory_first_, true, text, null, 0, 0, -1, 0);
								}
								else if (this.ch_tournament_script_type_ == 1)
								{
									this.apdat_.ExecuteScript(tournamentData.execsScript_victory_second_, true, text, null, 0, 0, -1, 0);
								}
								else if (this.ch_tournament_script_type_ == 2)
								{
									this.apdat_.ExecuteScript(tournamentData.execsScript_win_first_, true, text, null, 0, 0, -1, 0);
								}
								else if (this.ch_tournament_script_type_ == 3)
								{
									this.apdat_.ExecuteScript(tournamentData.execsScript_win_second_, true, text, null, 0, 0, -1, 0);
								}
								return true;
							}
						}
						else if (this.select_ == row++)
						{
							// The script type wraps over DEBUG_TOUNAMENT_SCRIPT_CHECK_STR, which
							// also gives its label. Confirm here runs the same code as the row
							// above.
							int count = TournamentData.DEBUG_TOUNAMENT_SCRIPT_CHECK_STR.Length;
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								this.ch_tournament_script_type_ = (this.ch_tournament_script_type_ - 1 + count) % count;
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								this.ch_tournament_script_type_ = (this.ch_tournament_script_type_ + 1 + count) % count;
							}
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								this.Pop();
								string text = "xxx";
								TournamentData tournamentData = this.apdat_.tournamentData_[this.ch_tournament_script_dataId_];
								if (this.ch_tournament_script_type_ == 0)
								{
									this.apdat_.ExecuteScript(tournamentData.execsScript_victory_first_, true, text, null, 0, 0, -1, 0);
								}
								else if (this.ch_tournament_script_type_ == 1)
								{
									this.apdat_.ExecuteScript(tournamentData.execsScript_victory_second_, true, text, null, 0, 0, -1, 0);
								}
								else if (this.ch_tournament_script_type_ == 2)
								{
									this.apdat_.ExecuteScript(tournamentData.execsScript_win_first_, true, text, null, 0, 0, -1, 0);
								}
								else if (this.ch_tournament_script_type_ == 3)
								{
									this.apdat_.ExecuteScript(tournamentData.execsScript_win_second_, true, text, null, 0, 0, -1, 0);
								}
								return true;
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								// SubForm type 66 is pushed, and the menu stays open.
								this.Push(new SubForm(66));
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								// Every player in udat_.playerDataList_ gets 80 in paramI_[48] and
								// paramI_[49]. The menu is then popped and the method returns
								// true.
								foreach (PlayerData playerData in this.udat_.playerDataList_)
								{
									int homework = 80;
									playerData.paramI_[48] = homework;
									playerData.paramI_[49] = homework;
								}
								this.Pop();
								return true;
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
							{
								// Left or right flips the static flag, and the table shows it
								// through on_off.
								MyConfig.DEBUG_CHMODE_MATCH_DISP_PHYSICALMETER_ALL = (!MyConfig.DEBUG_CHMODE_MATCH_DISP_PHYSICALMETER_ALL);
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								// Confirm runs event 216 with null text and a null third argument.
								this.apdat_.ExecEvent(216, null, null);
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(1048576))
							{
								// Set_continueGameData runs first. sysSave_.ints[14] is then set
								// to 1 and written out through SaveSystem, after which the menu is
								// popped.
								this.udat_.Set_continueGameData();
								this.apdat_.sysSave_.ints[14] = 1;
								this.apdat_.SaveSystem();
								this.Pop();
								return true;
							}
						}
						else if (this.select_ == row++)
						{
							// Left and right each flip the flag, so pressing both in the same call
							// flips it twice and leaves it unchanged.
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								MyConfig.DEBUG_CHECK_STUDENT_NOTSHOW = (!MyConfig.DEBUG_CHECK_STUDENT_NOTSHOW);
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								MyConfig.DEBUG_CHECK_STUDENT_NOTSHOW = (!MyConfig.DEBUG_CHECK_STUDENT_NOTSHOW);
							}
						}
						else if (this.select_ == row++)
						{
							// The rate moves by 10 within 10..100000, which the table shows as
							// 0.1倍 to 1000.0倍.
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								MyConfig.DEBUG_CHECK_PLAYTIME_RATE = AppData.ClampMin(MyConfig.DEBUG_CHECK_PLAYTIME_RATE - 10, 10);
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								MyConfig.DEBUG_CHECK_PLAYTIME_RATE = AppData.ClampMax(MyConfig.DEBUG_CHECK_PLAYTIME_RATE + 10, 100000);
							}
						}
						else if (this.select_ == row++)
						{
							// The practice-ground hour wraps through 0 to 23, so left from 0 gives
							// 23.
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								MyConfig.DEBUG_CHECK_PRACTICEGROUND_SELECTABLE_TIME = (MyConfig.DEBUG_CHECK_PRACTICEGROUND_SELECTABLE_TIME - 1 + 24) % 24;
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								MyConfig.DEBUG_CHECK_PRACTICEGROUND_SELECTABLE_TIME = (MyConfig.DEBUG_CHECK_PRACTICEGROUND_SELECTABLE_TIME + 1 + 24) % 24;
							}
						}
						else if (this.select_ == row++)
						{
							// Left or right flips the depth test flag, and the table shows it
							// through on_off.
							if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
							{
								MyConfig.DEBUG_CHECK_DEPTHTEST = (!MyConfig.DEBUG_CHECK_DEPTHTEST);
							}
						}
						else if (this.select_ == row++)
						{
						}
						else if (this.select_ == row++)
						{
							// Row 49 has an empty handler. AppData.ZSCALE and, on the next row,
							// ZSCALE_INSERT each move by 1 within 1..1000.
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								AppData.ZSCALE = AppData.ClampMin(AppData.ZSCALE - 1, 1);
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								AppData.ZSCALE = AppData.ClampMax(AppData.ZSCALE + 1, 1000);
							}
						}
						else if (this.select_ == row++)
						{
							if (this.canvas_.CheckKeyRepeat(65536))
							{
								AppData.ZSCALE_INSERT = AppData.ClampMin(AppData.ZSCALE_INSERT - 1, 1);
							}
							if (this.canvas_.CheckKeyRepeat(262144))
							{
								AppData.ZSCALE_INSERT = AppData.ClampMax(AppData.ZSCALE_INSERT + 1, 1000);
							}
						}
						else if (this.select_ == row++)
						{
						}
						else if (this.select_ == row++)
						{
						}
						else if (this.select_ == row++)
						{
						}
						else if (this.select_ == row++)
						{
						}
						else if (this.select_ == row++)
						{
						}
						// Rows 52 to 56 have empty handlers, and rows 57 to 59 come after the end
						// of the chain. Soft label 2 closes the menu as on the other pages.
						if (this.apdat_.IsPushSoftLabel(2))
						{
							return this.formMan_.Pop();
						}
					}
					else
					{
						if (this.state_ == page++)
						{
							// MAPCHIP_REFRECT_DATAID is a static field of DebugForm, so the chosen
							// chip is kept across menu instances. A non-zero reflectInfo_[0] shows
							// the angle in reflectInfo_[3], and zero shows ×.
							MapchipBaseballMatchData mapchipData = this.apdat_.mapchipBaseballMatchData_[DebugForm.MAPCHIP_REFRECT_DATAID];
							string reflectAngle = (mapchipData.reflectInfo_[0] != 0) ? ("" + mapchipData.reflectInfo_[3]) : "×";
							this.TEXT_P0 = new string[][]
							{
								new string[]
								{
									"<< 次のページへ" + this.state_ + " >> ",
									"\u3000\u3000\u3000\u3000mode:" + this.mode
								},
								new string[]
								{
									"反射ch_ﾏｯﾌﾟﾁｯﾌﾟID",
									"\u3000\u3000\u3000" + this.apdat_.mapchipBaseballMatchData_[DebugForm.MAPCHIP_REFRECT_DATAID].name_
								},
								new string[]
								{
									"反射ch_反射角",
									"\u3000\u3000\u3000" + reflectAngle
								}
							};
							if (this.TEXT_P0 == null)
							{
								return false;
							}
							int rowCount = this.TEXT_P0.Length;
							if (this.canvas_.CheckKeyRepeat(131072))
							{
								this.select_ = (this.select_ - 1 + rowCount) % rowCount;
							}
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								this.select_ = (this.select_ + 1) % rowCount;
							}
							int visibleRows = ROW_NUM;
							if (this.scrollValue_ > this.select_)
							{
								this.scrollValue_ = this.select_;
							}
							if (this.scrollValue_ + visibleRows <= this.select_)
							{
								this.scrollValue_ = this.select_ - visibleRows + 1;
							}
							int row = 0;
							if (this.select_ == row++)
							{
								if (this.canvas_.CheckKeyRepeat(65536))
								{
									this.state_ = (this.state_ - 1 + pageCount) % pageCount;
								}
								if (this.canvas_.CheckKeyRepeat(262144))
								{
									this.state_ = (this.state_ + 1) % pageCount;
								}
								if (this.canvas_.CheckKeyPulse(1048576))
								{
									this.state_ = (this.state_ + 1) % pageCount;
								}
							}
							else if (this.select_ == row++)
							{
								// The static chip index wraps over mapchipBaseballMatchData_.
								int count = this.apdat_.mapchipBaseballMatchData_.Length;
								if (this.canvas_.CheckKeyRepeat(65536))
								{
									DebugForm.MAPCHIP_REFRECT_DATAID = (DebugForm.MAPCHIP_REFRECT_DATAID - 1 + count) % count;
								}
								if (this.canvas_.CheckKeyRepeat(262144))
								{
									DebugForm.MAPCHIP_REFRECT_DATAID = (DebugForm.MAPCHIP_REFRECT_DATAID + 1 + count) % count;
								}
							}
							else if (this.select_ == row++)
							{
								if (this.canvas_.CheckKeyRepeat(65536))
								{
									// The angle moves by 5 degrees and wraps at 360, so 0 minus
									// one step gives (0 - 5 + 360) % 360 = 355. The edit goes
									// straight into the shared map chip data.
									mapchipData.reflectInfo_[3] = (mapchipData.reflectInfo_[3] - 5 + 360) % 360;
								}
								if (this.canvas_.CheckKeyRepeat(262144))
								{
									mapchipData.reflectInfo_[3] = (mapchipData.reflectInfo_[3] + 5 + 360) % 360;
								}
							}
							if (this.apdat_.IsPushSoftLabel(2))
							{
								return this.formMan_.Pop();
							}
						}
						else
						{
							if (this.state_ == page++)
							{
								// The table has eight rows. Row 5 has no label text of its own and
								// shows the shared value twice as "vs". The stadium row shows -1
								// when no stadium is forced.
								string[][] rows = new string[8][];
								rows[0] = new string[]
								{
									"<< 次のページへ" + this.state_ + " >> ",
									"\u3000\u3000\u3000\u3000mode:" + this.mode
								};
								rows[1] = new string[]
								{
									"チーム1",
									"\u3000\u3000\u3000" + MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM1
								};
								rows[2] = new string[]
								{
									"チーム2",
									"\u3000\u3000\u3000" + MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM2
								};
								rows[3] = new string[]
								{
									"対戦相手",
									"\u3000\u3000\u3000" + this.apdat_.teamData_[this.teatMatch_teamDataId_].Get_name()
								};
								rows[4] = new string[]
								{
									"ﾁｰﾑ戦力値debug",
									"\u3000\u3000\u3000" + this.on_off[MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA ? 1 : 0]
								};
								rows[5] = new string[]
								{
									"" + this.teatMatch_teamWarpotential + "vs" + this.teatMatch_teamWarpotential,
									"\u3000\u3000\u3000"
								};
								rows[6] = new string[]
								{
									"ｽﾀｼﾞｱﾑ",
									"\u3000\u3000\u3000" + ((MyConfig.DEBUG_CHMODE_MATCH_STADIUM_ID != -1) ? this.apdat_.stadiumData_[MyConfig.DEBUG_CHMODE_MATCH_STADIUM_ID].name_ : "-1")
								};
								rows[7] = new string[]
								{
									"変化球習得数MAX",
									"\u3000\u3000\u3000" + this.on_off[MyConfig.DEBUG_CHMODE_MATCH_BRACKBALLNUM_MAX ? 1 : 0]
								};
								this.TEXT_P0 = rows;
								if (this.TEXT_P0 == null)
								{
									return false;
								}
								int rowCount = this.TEXT_P0.Length;
								if (this.canvas_.CheckKeyRepeat(131072))
								{
									this.select_ = (this.select_ - 1 + rowCount) % rowCount;
								}
								if (this.canvas_.CheckKeyRepeat(524288))
								{
									this.select_ = (this.select_ + 1) % rowCount;
								}
								int visibleRows = ROW_NUM;
								if (this.scrollValue_ > this.select_)
								{
									this.scrollValue_ = this.select_;
								}
								if (this.scrollValue_ + visibleRows <= this.select_)
								{
									this.scrollValue_ = this.select_ - visibleRows + 1;
								}
								int row = 0;
								if (this.select_ == row++)
								{
									// On this page the page selector reads only left and right.
									// Confirm is used to start a match from any row, as handled
									// below.
									if (this.canvas_.CheckKeyRepeat(65536))
									{
										this.state_ = (this.state_ - 1 + pageCount) % pageCount;
									}
									if (this.canvas_.CheckKeyRepeat(262144))
									{
										this.state_ = (this.state_ + 1) % pageCount;
									}
								}
								else if (this.select_ == row++)
								{
									if (this.canvas_.CheckKeyRepeat(65536))
									{
										// Team 1's value moves by 50 and is clamped to 0..3000
										// with Clamp(value, min, max). The next row does the same
										// for team 2.
										MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM1 = AppData.Clamp(MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM1 - 50, 0, 3000);
									}
									if (this.canvas_.CheckKeyRepeat(262144))
									{
										MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM1 = AppData.Clamp(MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM1 + 50, 0, 3000);
									}
								}
								else if (this.select_ == row++)
								{
									if (this.canvas_.CheckKeyRepeat(65536))
									{
										MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM2 = AppData.Clamp(MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM2 - 50, 0, 3000);
									}
									if (this.canvas_.CheckKeyRepeat(262144))
									{
										MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM2 = AppData.Clamp(MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM2 + 50, 0, 3000);
									}
								}
								else if (this.select_ == row++)
								{
									// teatMatch_teamDataId_ wraps over teamData_ and picks the
									// opponent that confirm uses to find a tournament.
									int count = this.apdat_.teamData_.Length;
									if (this.canvas_.CheckKeyRepeat(65536))
									{
										this.teatMatch_teamDataId_ = (this.teatMatch_teamDataId_ - 1 + count) % count;
									}
									if (this.canvas_.CheckKeyRepeat(262144))
									{
										this.teatMatch_teamDataId_ = (this.teatMatch_teamDataId_ + 1 + count) % count;
									}
								}
								else if (this.select_ == row++)
								{
									if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
									{
										// Left or right flips the static flag that the table shows
										// through on_off.
										MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA = (!MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA);
									}
								}
								else if (this.select_ == row++)
								{
									// The shared value moves by 100 within 0..2000. Left, right or
									// confirm on this row then copies it into both team values,
									// overwriting rows 1 and 2, so 1200 sets both teams to 1200.
									if (this.canvas_.CheckKeyRepeat(65536))
									{
										this.teatMatch_teamWarpotential = AppData.ClampMin(this.teatMatch_teamWarpotential - 100, 0);
									}
									if (this.canvas_.CheckKeyRepeat(262144))
									{
										this.teatMatch_teamWarpotential = AppData.ClampMax(this.teatMatch_teamWarpotential + 100, 2000);
									}
									if (this.canvas_.CheckKeyRepeat(1048576) || this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144))
									{
										MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM1 = this.teatMatch_teamWarpotential;
										MyConfig.DEBUG_GAMEMODE_MATCH_SETEVA_TEAM2 = this.teatMatch_teamWarpotential;
									}
								}
								else if (this.select_ == row++)
								{
									// From -1, either key first sets the index to 0 and then steps
									// it. Right from -1 gives 1 and left from -1 gives count - 1.
									// Every change rebuilds the map from the chosen stadium.
									int count = this.apdat_.stadiumData_.Length;
									bool left = this.canvas_.CheckKeyRepeat(65536);
									bool right = this.canvas_.CheckKeyRepeat(262144);
									if (left || right)
									{
										if (MyConfig.DEBUG_CHMODE_MATCH_STADIUM_ID == -1)
										{
											MyConfig.DEBUG_CHMODE_MATCH_STADIUM_ID = 0;
										}
										if (left)
										{
											MyConfig.DEBUG_CHMODE_MATCH_STADIUM_ID = (MyConfig.DEBUG_CHMODE_MATCH_STADIUM_ID - 1 + count) % count;
										}
										if (right)
										{
											MyConfig.DEBUG_CHMODE_MATCH_STADIUM_ID = (MyConfig.DEBUG_CHMODE_MATCH_STADIUM_ID + 1 + count) % count;
										}
										Map.CreateMap(this.apdat_.stadiumData_[MyConfig.DEBUG_CHMODE_MATCH_STADIUM_ID]);
									}
								}
								else if (this.select_ == row++)
								{
									// Left or right flips the static flag, and the table shows it
									// through on_off.
									bool left = this.canvas_.CheckKeyRepeat(65536);
									bool right = this.canvas_.CheckKeyRepeat(262144);
									if (left || right)
									{
										MyConfig.DEBUG_CHMODE_MATCH_BRACKBALLNUM_MAX = (!MyConfig.DEBUG_CHMODE_MATCH_BRACKBALLNUM_MAX);
									}
								}
								// This check sits outside the row chain, so confirm on any row of
								// this page starts the test match.
								if (this.canvas_.CheckKeyRepeat(1048576))
								{
									TournamentData matchTournament = null;
									// The first non-formal tournament whose match team id equals
									// the selected team is used.
									for (int i = 0; i < this.apdat_.tournamentData_.Length; i++)
									{
										TournamentData tournamentData = this.apdat_.tournamentData_[i];
										if (!tournamentData.IsTournamentFormal() && tournamentData.Get_matchTeamData().id_ == this.teatMatch_teamDataId_)
										{
											matchTournament = tournamentData;
											break;
										}
									}
									// The entry uses the current year and month, both made
									// one-based. Practice body images are set up, and the static
									// match flags are set before the match form becomes current.
									this.udat_.Entry_tournament(matchTournament, this.apdat_.save_.ints[1] + 1, this.apdat_.save_.ints[2] + 1, 10, 0);
									this.udat_.Proc_setPracticeBodyImg();
									MyConfig.DEBUG_GAMEMODE_MATCH = true;
									MyConfig.DEBUG_GAMEMODE_DIGEST = false;
									MyConfig.DEBUG_GAMEMODE_NOT_STADIUM = true;
									this.formMan_.ChangeCurrentForm(this.apdat_.frmBaseballMatch_, false);
								}
								if (this.apdat_.IsPushSoftLabel(2))
								{
									return this.formMan_.Pop();
								}
							}
							else
							{
								if (this.state_ == page++)
								{
									// Team parameter 2 is read per area. new int[1] is an array
									// holding 0, so 北海道 reads area 0 and the following rows read
									// areas 1 to 10. The empty array gives the total.
									this.TEXT_P0 = new string[][]
									{
										new string[]
										{
											"<< 次のページへ" + this.state_ + " >> ",
											"\u3000\u3000\u3000\u3000mode:" + this.mode
										},
										new string[]
										{
											"ｴﾘｱ別の知名度ﾁｪｯｸ",
											"\u3000\u3000\u3000"
										},
										new string[]
										{
											"北海道",
											"\u3000\u3000\u3000" + this.udat_.Get_teamParam(2, new int[1])
										},
										new string[]
										{
											"東北",
											"\u3000\u3000\u3000" + this.udat_.Get_teamParam(2, new int[]
											{
												1
											})
										},
										new string[]
										{
											"北陸",
											"\u3000\u3000\u3000" + this.udat_.Get_teamParam(2, new int[]
											{
												2
											})
										},
										new string[]
										{
											"関東",
											"\u3000\u3000\u3000" + this.udat_.Get_teamParam(2, new int[]
											{
												3
											})
										},
										new string[]
										{
											"東海",
											"\u3000\u3000\u3000" + this.udat_.Get_teamParam(2, new int[]
											{
												4
											})
										},
										new string[]
										{
											"近畿",
											"\u3000\u3000\u3000" + this.udat_.Get_teamParam(2, new int[]
											{
												5
											})
										},
										new string[]
										{
											"中国",
											"\u3000\u3000\u3000" + this.udat_.Get_teamParam(2, new int[]
											{
												6
											})
										},
										new string[]
										{
											"四国",
											"\u3000\u3000\u3000" + this.udat_.Get_teamParam(2, new int[]
											{
												7
											})
										},
										new string[]
										{
											"九州",
											"\u3000\u3000\u3000" + this.udat_.Get_teamParam(2, new int[]
											{
												8
											})
										},
										new string[]
										{
											"全国",
											"\u3000\u3000\u3000" + this.udat_.Get_teamParam(2, new int[]
											{
												9
											})
										},
										new string[]
										{
											"世界",
											"\u3000\u3000\u3000" + this.udat_.Get_teamParam(2, new int[]
											{
												10
											})
										},
										new string[]
										{
											"合計",
											"\u3000\u3000\u3000" + this.udat_.Get_teamParam(2, new int[0])
										},
										new string[]
										{
											"ｴﾘｱ別の知名度加算(決定)",
											"\u3000\u3000\u3000" + this.apdat_.areaData_[this.nameValueAreaId_].name_
										},
										new string[]
										{
											"xxxxx",
											"\u3000\u3000\u3000"
										},
										new string[]
										{
											"xxxxx",
											"\u3000\u3000\u3000"
										},
										new string[]
										{
											"xxxxx",
											"\u3000\u3000\u3000"
										},
										new string[]
										{
											"xxxxx",
											"\u3000\u3000\u3000"
										},
										new string[]
										{
											"xxxxx",
											"\u3000\u3000\u3000"
										}
									};
									if (this.TEXT_P0 == null)
									{
										return false;
									}
									int rowCount = this.TEXT_P0.Length;
									if (this.canvas_.CheckKeyRepeat(131072))
									{
										this.select_ = (this.select_ - 1 + rowCount) % rowCount;
									}
									if (this.canvas_.CheckKeyRepeat(524288))
									{
										this.select_ = (this.select_ + 1) % rowCount;
									}
									int visibleRows = ROW_NUM;
									if (this.scrollValue_ > this.select_)
									{
										this.scrollValue_ = this.select_;
									}
									if (this.scrollValue_ + visibleRows <= this.select_)
									{
										this.scrollValue_ = this.select_ - visibleRows + 1;
									}
									int row = 0;
									if (this.select_ == row++)
									{
										if (this.canvas_.CheckKeyRepeat(65536))
										{
											this.state_ = (this.state_ - 1 + pageCount) % pageCount;
										}
										if (this.canvas_.CheckKeyRepeat(262144))
										{
											this.state_ = (this.state_ + 1) % pageCount;
										}
									}
									// Table rows 1 to 13 only display values, so row skips them
									// and the add-fame row is compared as row 14.
									row += 13;
									if (this.select_ == row++)
									{
										// nameValueAreaId_ wraps over areaData_. The right step
										// needs no added count because it cannot go negative.
										// Confirm adds 100 fame to that area only.
										int count = this.apdat_.areaData_.Length;
										if (this.canvas_.CheckKeyRepeat(65536))
										{
											this.nameValueAreaId_ = (this.nameValueAreaId_ - 1 + count) % count;
										}
										if (this.canvas_.CheckKeyRepeat(262144))
										{
											this.nameValueAreaId_ = (this.nameValueAreaId_ + 1) % count;
										}
										if (this.canvas_.CheckKeyRepeat(1048576))
										{
											this.udat_.Add_teamParam(2, 100, new int[]
											{
												this.nameValueAreaId_
											});
										}
									}
									if (this.apdat_.IsPushSoftLabel(2))
									{
										return this.formMan_.Pop();
									}
								}
								else
								{
									if (this.state_ == page++)
									{
										// fenceIndex is post-incremented inside the second index,
										// so each row reads columns 2 and 3 of the same entry
										// before moving on. Table row k shows entry k - 1, which
										// needs at least ten entries in
										// PRACTICEGROUND_FENCEDATA_4.
										int fenceIndex = 0;
										string[][] rows = new string[16][];
										rows[0] = new string[]
										{
											"<< 次のページへ" + this.state_ + " >> ",
											"\u3000\u3000\u3000\u3000mode:" + this.mode
										};
										for (int row = 1; row <= 10; row++)
										{
											rows[row] = new string[]
											{
												"fenceIndex_" + fenceIndex,
												string.Concat(new object[]
												{
													"\u3000\u3000\u3000",
													TenantData.PRACTICEGROUND_FENCEDATA_4[fenceIndex][2],
													", ",
													TenantData.PRACTICEGROUND_FENCEDATA_4[fenceIndex++][3]
												})
											};
										}
										rows[11] = new string[]
										{
											"xxxxx",
											"\u3000\u3000\u3000"
										};
										rows[12] = new string[]
										{
											"xxxxx",
											"\u3000\u3000\u3000"
										};
										rows[13] = new string[]
										{
											"xxxxx",
											"\u3000\u3000\u3000"
										};
										rows[14] = new string[]
										{
											"xxxxx",
											"\u3000\u3000\u3000"
										};
										rows[15] = new string[]
										{
											"xxxxx",
											"\u3000\u3000\u3000"
										};
										this.TEXT_P0 = rows;
										if (this.TEXT_P0 == null)
										{
											return false;
										}
										int rowCount = this.TEXT_P0.Length;
										if (this.canvas_.CheckKeyRepeat(131072))
										{
											this.select_ = (this.select_ - 1 + rowCount) % rowCount;
										}
										if (this.canvas_.CheckKeyRepeat(524288))
										{
											this.select_ = (this.select_ + 1) % rowCount;
										}
										int visibleRows = ROW_NUM;
										if (this.scrollValue_ > this.select_)
										{
											this.scrollValue_ = this.select_;
										}
										if (this.scrollValue_ + visibleRows <= this.select_)
										{
											this.scrollValue_ = this.select_ - visibleRows + 1;
										}
										int menuRow = 0;
										if (this.select_ == menuRow++)
										{
											if (this.canvas_.CheckKeyRepeat(65536))
											{
												this.state_ = (this.state_ - 1 + pageCount) % pageCount;
											}
											if (this.canvas_.CheckKeyRepeat(262144))
											{
												this.state_ = (this.state_ + 1) % pageCount;
											}
										}
										// Every fence entry gets a row, starting at row 1. Left
										// and right change column 3 of that entry by one in the
										// static table, so the change is kept for as long as the
										// program runs.
										for (int fence = 0; fence < TenantData.PRACTICEGROUND_FENCEDATA_4.Length; fence++)
										{
											if (this.select_ == menuRow++)
											{
												if (this.canvas_.CheckKeyRepeat(65536))
												{
													TenantData.PRACTICEGROUND_FENCEDATA_4[fence][3]--;
												}
												if (this.canvas_.CheckKeyRepeat(262144))
												{
													TenantData.PRACTICEGROUND_FENCEDATA_4[fence][3]++;
												}
											}
										}
										if (this.apdat_.IsPushSoftLabel(2))
										{
											return this.formMan_.Pop();
										}
									}
									else
									{
										if (this.state_ == page++)
										{
											// Only the page selector row has a handler. The other
											// rows are shown as a fixed list.
											this.TEXT_P0 = new string[][]
											{
												new string[]
												{
													"<< 次のページへ" + this.state_ + " >> ",
													"\u3000\u3000\u3000\u3000mode:" + this.mode
												},
												new string[]
												{
													"バルーンの描画確認",
													"\u3000\u3000\u3000"
												},
												new string[]
												{
													"xxxxx",
													"\u3000\u3000\u3000"
												},
												new string[]
												{
													"xxxxx",
													"\u3000\u3000\u3000"
												},
												new string[]
												{
													"xxxxx",
													"\u3000\u3000\u3000"
												},
												new string[]
												{
													"xxxxx",
													"\u3000\u3000\u3000"
												},
												new string[]
												{
													"xxxxx",
													"\u3000\u3000\u3000"
												}
											};
											if (this.TEXT_P0 == null)
											{
												return false;
											}
											int rowCount = this.TEXT_P0.Length;
											if (this.canvas_.CheckKeyRepeat(131072))
											{
												this.select_ = (this.select_ - 1 + rowCount) % rowCount;
											}
											if (this.canvas_.CheckKeyRepeat(524288))
											{
												this.select_ = (this.select_ + 1) % rowCount;
											}
											int visibleRows = ROW_NUM;
											if (this.scrollValue_ > this.select_)
											{
												this.scrollValue_ = this.select_;
											}
											if (this.scrollValue_ + visibleRows <= this.select_)
											{
												this.scrollValue_ = this.select_ - visibleRows + 1;
											}
											int row = 0;
											if (this.select_ == row++)
											{
												if (this.canvas_.CheckKeyRepeat(65536))
												{
													this.state_ = (this.state_ - 1 + pageCount) % pageCount;
												}
												if (this.canvas_.CheckKeyRepeat(262144))
												{
													this.state_ = (this.state_ + 1) % pageCount;
												}
											}
											if (this.apdat_.IsPushSoftLabel(2))
											{
												return this.formMan_.Pop();
											}
										}
										else
										{
											if (this.state_ == page++)
											{
												this.TEXT_P0 = new string[][]
												{
													new string[]
													{
														"<< 次のページへ" + this.state_ + " >> ",
														"\u3000\u3000\u3000\u3000mode:" + this.mode
													},
													new string[]
													{
														"スキル全てon",
														"\u3000\u3000\u3000" + this.on_off[this.ch_skill_allOn_]
													}
												};
												// One row is appended per skill by copying TEXT_P0
												// into an array one element longer. A
												// DEBUG_ISSKILL_EQUIP of -1 is shown the same as
												// off.
												for (int i = 0; i < this.apdat_.skillData_.Length; i++)
												{
													SkillData skillData = this.apdat_.skillData_[i];
													string name = "ch" + i + "_" + skillData.name_;
													string value = "\u3000\u3000\u3000" + ((skillData.DEBUG_ISSKILL_EQUIP != -1) ? this.on_off[skillData.DEBUG_ISSKILL_EQUIP] : this.on_off[0]);
													string[][] rows = new string[this.TEXT_P0.Length + 1][];
													Array.Copy(this.TEXT_P0, 0, rows, 0, this.TEXT_P0.Length);
													rows[rows.Length - 1] = new string[]
													{
														name,
														value
													};
													this.TEXT_P0 = rows;
												}
												if (this.TEXT_P0 == null)
												{
													return false;
												}
												int rowCount = this.TEXT_P0.Length;
												if (this.canvas_.CheckKeyRepeat(131072))
												{
													this.select_ = (this.select_ - 1 + rowCount) % rowCount;
												}
												if (this.canvas_.CheckKeyRepeat(524288))
												{
													this.select_ = (this.select_ + 1) % rowCount;
												}
												int visibleRows = ROW_NUM;
												if (this.scrollValue_ > this.select_)
												{
													this.scrollValue_ = this.select_;
												}
												if (this.scrollValue_ + visibleRows <= this.select_)
												{
													this.scrollValue_ = this.select_ - visibleRows + 1;
												}
												int row = 0;
												if (this.select_ == row++)
												{
													if (this.canvas_.CheckKeyRepeat(65536))
													{
														this.state_ = (this.state_ - 1 + pageCount) % pageCount;
													}
													if (this.canvas_.CheckKeyRepeat(262144))
													{
														this.state_ = (this.state_ + 1) % pageCount;
													}
												}
												// This page uses separate if statements instead of
												// an else-if chain. row is still post-incremented in
												// each test, so table row 1 and the skill rows after
												// it line up. Left, right or confirm on row 1 flips
												// ch_skill_allOn_ and writes it into every skill.
												if (this.select_ == row++)
												{
													if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyRepeat(1048576))
													{
														int allOn = 1 - this.ch_skill_allOn_;
														this.ch_skill_allOn_ = allOn;
														for (int i = 0; i < this.apdat_.skillData_.Length; i++)
														{
															SkillData skillData = this.apdat_.skillData_[i];
															skillData.DEBUG_ISSKILL_EQUIP = allOn;
														}
													}
												}
												// Skill i sits at table row i + 2. An unset value of
												// -1 turns on at the first press, and after that
												// each press flips between 0 and 1.
												for (int i = 0; i < this.apdat_.skillData_.Length; i++)
												{
													SkillData skillData = this.apdat_.skillData_[i];
													if (this.select_ == row++)
													{
														if (this.canvas_.CheckKeyRepeat(65536) || this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyRepeat(1048576))
														{
															if (skillData.DEBUG_ISSKILL_EQUIP == -1)
															{
																skillData.DEBUG_ISSKILL_EQUIP = 1;
															}
															else
															{
																skillData.DEBUG_ISSKILL_EQUIP = 1 - skillData.DEBUG_ISSKILL_EQUIP;
															}
														}
													}
												}
												if (this.apdat_.IsPushSoftLabel(2))
												{
													return this.formMan_.Pop();
												}
											}
											else
											{
												if (this.state_ == page++)
												{
													// The selected team's id, name and image fields are
													// only shown here. The one editable row changes
													// ch_team_, which wraps over teamData_.
													TeamData teamData = this.apdat_.teamData_[this.ch_team_];
													this.TEXT_P0 = new string[][]
													{
														new string[]
														{
															"<< 次のページへ" + this.state_ + " >> ",
															"\u3000\u3000\u3000\u3000mode:" + this.mode
														},
														new string[]
														{
															"ﾁｰﾑ",
															string.Concat(new object[]
															{
																"\u3000\u3000\u3000",
																teamData.id_,
																"_",
																teamData.Get_name()
															})
														},
														new string[]
														{
															"imgId",
															"\u3000\u3000\u3000" + teamData.xls_bodyImg_
														},
														new string[]
														{
															"帽子img",
															"\u3000\u3000\u3000" + teamData.xls_hatImg_
														},
														new string[]
														{
															"ｸﾞﾛｰﾌﾞimg",
															"\u3000\u3000\u3000" + teamData.xls_gloveImg_
														},
														new string[]
														{
															"ﾊﾞｯﾄimg",
															"\u3000\u3000\u3000" + teamData.xls_batImg_
														},
														new string[]
														{
															"xxxxx",
															"\u3000\u3000\u3000"
														}
													};
													if (this.TEXT_P0 == null)
													{
														return false;
													}
													int rowCount = this.TEXT_P0.Length;
													if (this.canvas_.CheckKeyRepeat(131072))
													{
														this.select_ = (this.select_ - 1 + rowCount) % rowCount;
													}
													if (this.canvas_.CheckKeyRepeat(524288))
													{
														this.select_ = (this.select_ + 1) % rowCount;
													}
													int visibleRows = ROW_NUM;
													if (this.scrollValue_ > this.select_)
													{
														this.scrollValue_ = this.select_;
													}
													if (this.scrollValue_ + visibleRows <= this.select_)
													{
														this.scrollValue_ = this.select_ - visibleRows + 1;
													}
													int row = 0;
													if (this.select_ == row++)
													{
														if (this.canvas_.CheckKeyRepeat(65536))
														{
															this.state_ = (this.state_ - 1 + pageCount) % pageCount;
														}
														if (this.canvas_.CheckKeyRepeat(262144))
														{
															this.state_ = (this.state_ + 1) % pageCount;
														}
													}
													if (this.select_ == row++)
													{
														int count = this.apdat_.teamData_.Length;
														if (this.canvas_.CheckKeyRepeat(65536))
														{
															this.ch_team_ = (this.ch_team_ - 1 + count) % count;
														}
														if (this.canvas_.CheckKeyRepeat(262144))
														{
															this.ch_team_ = (this.ch_team_ + 1) % count;
														}
													}
													if (this.apdat_.IsPushSoftLabel(2))
													{
														return this.formMan_.Pop();
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Reached when no handler returned early, including the pages whose handlers only
			// changed values or pushed a sub-form.
			return true;
		}
	}
}
