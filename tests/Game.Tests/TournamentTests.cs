using bririlin.unity.form;
using data;
using game;
using game_baseball;
using main;
using System.Reflection;
using Xunit;

namespace Game.Tests {
	[Collection ("game")]
	public class TournamentTests {
		class TopDice : System.Random {
			public override int Next (int n) {
				return n - 1;
			}
		}

		static AppData NewGame (out GameMain game) {
			game = StartTests.Start ();
			StartTests.Frame (game, 1048576);
			return AppData.GetInstance ();
		}

		[Fact]
		public void AnAutoEnteredTournamentsMatchStartsAtItsHourAndItsResultIsRecorded () {
			AppData a = NewGame (out GameMain game);
			UserData u = a.udat_;
			TournamentData g1 = TournamentData.data_summer_tournamet_g1;
			a.save_.ints [1] = 1;	// June of year 2: the summer tournament (July) is in the entry term
			a.save_.ints [2] = 5;
			u.Proc_tournamentAutoEntry ();
			Assert.Equal (new int[] { g1.id_, 2, 7, 10, 0 }, u.tournamentEntryList_.ElementAt (0));

			a.save_.ints [2] = 6;
			for (int i = 0; i < 2000 && FormManager.GetInstance ().GetCurrentForm () == a.frmBaseball_; i++) {
				StartTests.SchoolFrames (game, 1);
			}
			Assert.Same (a.frmBaseballMatch_, FormManager.GetInstance ().GetCurrentForm ());
			Assert.Equal (10, a.frmBaseball_.GetTimeDayDispHour ());
			Assert.Equal (1, u.tournamentJoinInfo_ [0]);
			Assert.Same (g1, u.Get_matchTournamentData ());
			Assert.Equal (new TeamData[] { u.Get_myTeamData (), g1.Get_matchTeamData () }, u.Get_matchTeamDatas ());

			// played from its start: one inning, the user's team 1 run up (a tie would go on)
			int inning = GameManager.GAME_INNING_SHORT_NUM;
			try {
				GameManager.GAME_INNING_SHORT_NUM = 1;
				cfg.MyConfig.DEBUG_CHMODE_MATCH_CH_SCORE1 = 1;
				for (int i = 0; i < 100000 && FormManager.GetInstance ().GetCurrentForm () != a.frmBaseball_; i++) {
					StartTests.Frame (game, FormManager.GetInstance ().GetTopForm () != a.frmBaseballMatch_ && i % 2 == 0 ? 1048576 : 0);
				}
			} finally {
				GameManager.GAME_INNING_SHORT_NUM = inning;
				cfg.MyConfig.DEBUG_CHMODE_MATCH_CH_SCORE1 = -1;
			}
			Assert.Same (a.frmBaseball_, FormManager.GetInstance ().GetCurrentForm ());
			if (g1.paramI_ [8] == 1) {
				// won the first of 3 rounds: still in the tournament, the next round at the next school frame
				Assert.Equal (1, u.tournamentJoinInfo_ [0]);
				Assert.Equal (0, u.Get_tournamentInfo_result (g1, 1));
				StartTests.Frame (game, 0);
				Assert.Same (a.frmBaseballMatch_, FormManager.GetInstance ().GetCurrentForm ());
			} else {
				// lost in the first round
				Assert.Equal (0, u.tournamentJoinInfo_ [0]);
				Assert.Equal (4, u.Get_tournamentInfo_result (g1, 1));
				Assert.Equal (0, u.tournamentEntryList_.Size ());
			}
		}

		[Fact]
		public void AWinGoesToTheNextRoundAndALossEndsTheTournamentAtItsStage () {
			AppData a = NewGame (out GameMain game);
			UserData u = a.udat_;
			TournamentData g2 = TournamentData.data_summer_tournamet_g2;	// 4 rounds
			g2.paramI_ [8] = 3;	// left over from an earlier year
			a.save_.ints [2] = 6;
			u.Entry_tournament (g2, 1, 7, 0, 0);
			TournamentData.Proc_updateEntryHour ();
			Assert.Same (a.frmBaseballMatch_, FormManager.GetInstance ().GetCurrentForm ());
			Assert.Equal (0, g2.paramI_ [8]);
			Assert.Equal (new int[] { 1, g2.id_ }, new int[] { u.tournamentJoinInfo_ [0], u.tournamentJoinInfo_ [1] });

			g2.Proc_updateTournamentBattle (true);
			Assert.Equal (1, g2.paramI_ [8]);
			Assert.Equal (1, u.tournamentJoinInfo_ [0]);
			Assert.Equal (0, u.Get_tournamentInfo_result (g2, 1));
			FormManager.GetInstance ().ChangeCurrentForm (a.frmBaseball_, false);
			TournamentData.Proc_updateEntryHour ();
			Assert.Equal (1, g2.paramI_ [8]);	// the second round, not a new tournament

			g2.Proc_updateTournamentBattle (false);
			Assert.Equal (3, u.Get_tournamentInfo_result (g2, 1));	// best 8
			Assert.Equal (0, u.tournamentJoinInfo_ [0]);
			Assert.Equal (0, u.tournamentEntryList_.Size ());

			TournamentData g3 = TournamentData.data_summer_tournamet_g3;
			g3.paramI_ [8] = g3.tournamentRoundNum_ - 1;
			u.Change_tournamentJoinInfo_joinState (1, g3);
			g3.Proc_updateTournamentBattle (true);
			Assert.Equal (5, u.Get_tournamentInfo_result (g3, 1));
			Assert.Equal (0, u.tournamentJoinInfo_ [0]);
		}

		[Fact]
		public void WithoutNineMembersTheMatchIsNotPlayedAndAFormalRoundIsLost () {
			AppData a = NewGame (out GameMain game);
			UserData u = a.udat_;
			u.Proc_withdrawalClub (u.benchList_.ElementAt (0));
			u.Proc_withdrawalClub (u.startMemberData_order_ [8]);
			TournamentData g1 = TournamentData.data_autumn_tournamet_g1;
			u.Entry_tournament (g1, 1, 4, 0, 0);
			TournamentData.Proc_updateEntryHour ();
			Assert.Same (a.frmBaseball_, FormManager.GetInstance ().GetCurrentForm ());
			Assert.Equal (4, u.Get_tournamentInfo_result (g1, 2));
			Assert.Equal (0, u.tournamentJoinInfo_ [0]);
			Assert.Equal (0, u.tournamentEntryList_.Size ());
		}

		[Fact]
		public void ATournamentIsScheduledAheadAndEnteredOnlyWithItsCostInHand () {
			AppData a = NewGame (out GameMain game);
			UserData u = a.udat_;
			u.Update_tournamentScheduleMonth ();	// April: schedules June's non-formal matches
			Assert.True (u.tournamentScheduleAry_ [5].Size () > 0);
			foreach (int[] row in u.tournamentScheduleAry_ [5]) {
				Assert.False (a.tournamentData_ [row [0]].IsTournamentFormal ());
				Assert.Equal (new int[] { 1, 6 }, new int[] { row [1], row [2] });
				Assert.True (TournamentData.Check_joinAble (false, row));
			}
			// the dice at their top: no early pick, three drawn for June, which holds one: both free matches are added
			u.tournamentScheduleAry_ [5].RemoveAllElements ();
			u.Add_tournamentSchedule (a.tournamentData_ [0], 1, 6, 12, 0);
			FieldInfo dice = typeof (game_soccer.GameUtil).GetField ("random_", BindingFlags.NonPublic | BindingFlags.Static);
			object seeded = dice.GetValue (null);
			dice.SetValue (null, new TopDice ());
			u.Update_tournamentScheduleMonth ();
			dice.SetValue (null, seeded);
			Assert.Equal (3, u.tournamentScheduleAry_ [5].Size ());

			TournamentData practice = a.tournamentData_ [9];
			u.Add_tournamentSchedule (practice, 1, 5, 12, 500);
			int[] costly = u.tournamentScheduleAry_ [4].ElementAt (0);
			a.save_.lngs [0] = 100;
			Assert.False (TournamentData.Check_joinAble (true, costly));
			Assert.NotSame (a.frmBaseball_, FormManager.GetInstance ().GetTopForm ());	// "not enough money"
			Assert.Equal (100, a.save_.lngs [0]);
			a.save_.lngs [0] = 500;
			Assert.True (TournamentData.Check_joinAble (true, costly));
			a.save_.ints [2] = 5;	// June: May's schedule has passed
			Assert.False (TournamentData.Check_joinAble (false, costly));
		}
	}
}
