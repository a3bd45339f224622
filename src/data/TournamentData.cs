using System;
using java.io;
using bririlin.unity.util;
using bririlin.unity.form;
using game;
using game_baseball;
using main;

namespace data {
	// a tournament
	public class TournamentData : BaseData {
		public const int FLAG_INIT = 1;			//最初からエントリー可
		public const int FLAG_FORMAL = 2;		//公式大会
		public const int FLAG_FORCEJOIN = 4;	//強制参加

		//paramI_: [3] bit 1:今期優勝(部費収入) 2 [4] 種別 [6] 1:お知らせなし [8] 到達回戦(0から)
		//[9] 対戦チームid [11] 招待の残り
		public const int PARAMI_MAX = 12;

		public static AppData apdat_;
		public static UserData udat_;

		//公式大会の9行: tournamentData_[0..8] (UserData.Logout_tournamentResult が id 0-8 を結果 2-10 に対応)
		public static TournamentData data_summer_tournamet_g1;
		public static TournamentData data_summer_tournamet_g2;
		public static TournamentData data_summer_tournamet_g3;
		public static TournamentData data_autumn_tournamet_g1;
		public static TournamentData data_autumn_tournamet_g2;
		public static TournamentData data_autumn_tournamet_g3;
		public static TournamentData data_spring_tournamet_g3;
		public static TournamentData data_world_tournamet;
		public static TournamentData data_bririlin_tournamet;

		public static string[] DEBUG_TOUNAMENT_SCRIPT_CHECK_STR = new string[]{ "優勝(初)", "優勝(2回目以降)", "勝利(初)", "勝利(2回目以降)" };

		public string name_;
		public int kind_;
		public int[] hold_month_;				//開催月(1-12)
		public int tournamentRoundNum_;
		public int addClubIncome_;
		public int matchTeamDataId_;
		public int[][] execsScript_victory_first_;
		public int[][] execsScript_victory_second_;
		public int[][] execsScript_win_first_;
		public int[][] execsScript_win_second_;

		public int[] paramI_;

		public TournamentData(string src) {
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();
			Load(src);
		}

		//id, name, kind, hold_month(&), tournamentRoundNum, addClubIncome, matchTeamDataId,
		//execsScript victory_first, victory_second, win_first, win_second, flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name_ = sa[p++];
			kind_ = java.lang.JInteger.ParseInt(sa[p++]);
			hold_month_ = StringUtil.SplitIntegers(sa[p++], "&");
			tournamentRoundNum_ = java.lang.JInteger.ParseInt(sa[p++]);
			addClubIncome_ = java.lang.JInteger.ParseInt(sa[p++]);
			matchTeamDataId_ = java.lang.JInteger.ParseInt(sa[p++]);
			execsScript_victory_first_ = EventData.ReadScript(sa[p++]);
			execsScript_victory_second_ = EventData.ReadScript(sa[p++]);
			execsScript_win_first_ = EventData.ReadScript(sa[p++]);
			execsScript_win_second_ = EventData.ReadScript(sa[p++]);
			flag_ = java.lang.JInteger.ParseInt(sa[p++]);
		}

		//公式大会の9行(固定id 0-8)と、大会お知らせの対象(イベント 83-91 と添字で対応)
		//お知らせ順は UserData.Proc_tournamentAutoEntry の添字に合わせる: 0 夏g1(1年目なし) 1 秋g1(夏にエントリー中はなし)
		//2-4 春g3, 世界, ブリリン(招待の残りを使う) 5-8 夏g2, 夏g3, 秋g2, 秋g3
		public static void Setting() {
			TournamentData[] t = apdat_.tournamentData_;
			data_summer_tournamet_g1 = t[0];
			data_summer_tournamet_g2 = t[1];
			data_summer_tournamet_g3 = t[2];
			data_autumn_tournamet_g1 = t[3];
			data_autumn_tournamet_g2 = t[4];
			data_autumn_tournamet_g3 = t[5];
			data_spring_tournamet_g3 = t[6];
			data_world_tournamet = t[7];
			data_bririlin_tournamet = t[8];
			SchoolManager.TOURNAMENTJOIN_CHECK_DATAS = new TournamentData[]{
				data_summer_tournamet_g1, data_autumn_tournamet_g1,
				data_spring_tournamet_g3, data_world_tournamet, data_bririlin_tournamet,
				data_summer_tournamet_g2, data_summer_tournamet_g3, data_autumn_tournamet_g2, data_autumn_tournamet_g3,
			};
		}

		public void NewGame() {
			state_ = 0;
			new_ = false;
			paramI_ = new int[PARAMI_MAX];
			paramI_[4] = kind_;
			paramI_[9] = matchTeamDataId_;
			if (Check(FLAG_INIT)) {
				ChangeState(2);
				new_ = false;
			}
		}

		public void Serialize(OutputStream os) {
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteBoolean(os, new_);
			for (int i = 0; i < paramI_.Length; i++) {
				StreamUtil.WriteInt(os, paramI_[i]);
			}
		}

		public void Deserialize(InputStream _is) {
			state_ = StreamUtil.ReadShort(_is);
			new_ = StreamUtil.ReadBoolean(_is);
			for (int i = 0; i < paramI_.Length; i++) {
				paramI_[i] = StreamUtil.ReadInt(_is);
			}
		}

		//状態 0:未発見 1:発見 2:エントリー可
		public void ChangeState(int nextState) {
			if (state_ == 0 && nextState != 0) {
				new_ = true;
			}
			state_ = nextState;
			stateCnt_ = 0;
		}

		//呼び出しはすべて (false) か (false, new int[0])
		public string Get_name(bool b, params int[] a) {
			return name_;
		}

		public bool IsTournamentFormal() {
			return Check(FLAG_FORMAL);
		}

		public bool IsTournamentLastMatch() {
			return paramI_[8] == tournamentRoundNum_ - 1;
		}

		public bool Is_forceJoinTournament() {
			return Check(FLAG_FORCEJOIN);
		}

		public TeamData Get_matchTeamData() {
			return apdat_.teamData_[paramI_[9]];
		}

		//大会の対戦を初めから(デバッグ「対戦リストをリフレッシュ」普段は4月): 1回戦から、相手は表の学校.
		//学校の時計(Proc_updateEntryHour)が大会の初戦の前に呼ぶ
		public void Proc_startTournamentBattle() {
			paramI_[8] = 0;
			paramI_[9] = matchTeamDataId_;
		}

		//試合の結果: 大会の結果を記録. 勝てば次の回戦へ、負けか決勝の勝ちで大会終了(エントリーを消す)
		public void Proc_updateTournamentBattle(bool isWin) {
			udat_.Regist_tournamentJoinInfo_result(this, isWin);
			if (isWin && !IsTournamentLastMatch()) {
				paramI_[8]++;
				return;
			}
			if (isWin) {
				paramI_[3] = BitUtil.On(paramI_[3], 1);
			}
			udat_.Change_tournamentJoinInfo_joinState(0, this);
			for (int i = udat_.tournamentEntryList_.Size() - 1; i >= 0; i--) {
				if (udat_.tournamentEntryList_.ElementAt(i)[0] == id_) {
					udat_.tournamentEntryList_.RemoveElementAt(i);
				}
			}
		}

		//ロード後: 対戦チームが表にない・ユーザーのチームなら、表の対戦チームに戻す
		public static void Ch_tournamentEnemyDataAll() {
			foreach (TournamentData d in apdat_.tournamentData_) {
				int t = d.paramI_[9];
				if (t < 0 || t >= apdat_.teamData_.Length || apdat_.teamData_[t].Is_myTeamData()) {
					d.paramI_[9] = d.matchTeamDataId_;
				}
			}
		}

		//予定の行 {大会id, 年, 月, 時, 参加費} にエントリーできるか: その月が過ぎていない、参加費がある(isMsg なら足りない知らせ)
		public static bool Check_joinAble(bool isMsg, int[] tournamentSchedule) {
			int[] ints = apdat_.save_.ints;
			if (tournamentSchedule[1] * 12 + tournamentSchedule[2] < (ints[1] + 1) * 12 + ints[2] + 1) {
				return false;
			}
			return udat_.CheckPay_costType_value(0, tournamentSchedule[4], isMsg, false, 0);
		}

		//エントリーと時計(学校画面の毎フレーム): 学校画面が一番上で、今年・今月のエントリーの時刻になったら(月の4日のどの日も)試合を始める.
		//大会の初戦は対戦を初めから. 参加情報にその大会(UserData.Get_matchTeamDatas の相手)を入れて試合画面へ.
		//公式でない試合は1試合: 参加中にせずエントリーを消す. 勝てば学校に戻った時に次の回戦. スタメンが9人そろわなければ試合なし(公式は負け)
		public static void Proc_updateEntryHour() {
			int[] ints = apdat_.save_.ints;
			if (!apdat_.frmBaseball_.IsTopForm()) {
				return;
			}
			for (int i = 0; i < udat_.tournamentEntryList_.Size(); i++) {
				int[] entry = udat_.tournamentEntryList_.ElementAt(i);
				if (entry[1] != ints[1] + 1 || entry[2] != ints[2] + 1 || apdat_.frmBaseball_.GetTimeDayDispHour() < entry[3]) {
					continue;
				}
				TournamentData td = apdat_.tournamentData_[entry[0]];
				if (udat_.tournamentJoinInfo_[0] == 0) {
					td.Proc_startTournamentBattle();
				}
				udat_.Change_tournamentJoinInfo_joinState(1, td);
				if (!td.IsTournamentFormal()) {
					udat_.Change_tournamentJoinInfo_joinState(0, td);
					udat_.tournamentEntryList_.RemoveElementAt(i);
				}
				udat_.Replenish_matchStartMember();
				if (Array.IndexOf(udat_.startMemberData_order_, null) < 0) {
					FormManager.GetInstance().ChangeCurrentForm(apdat_.frmBaseballMatch_, false);
				} else if (td.IsTournamentFormal()) {
					td.Proc_updateTournamentBattle(false);	//9人そろわない: 不戦敗
				}
				return;
			}
		}
	}
}
