using System.Collections.Generic;
using bririlin.unity.form;
using data;
using game;
using game_baseball;
using main;
using Xunit;

namespace Game.Tests {
	[Collection ("game")]
	public class MatchTests {
		[Fact]
		public void AMatchIsPlayedToGameSetStepByStepAndItsResultReachesTheTournament () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, 1048576);
			AppData a = AppData.GetInstance ();
			UserData u = a.udat_;
			TournamentData g1 = TournamentData.data_summer_tournamet_g1;
			a.save_.ints [2] = 6;
			u.Entry_tournament (g1, 1, 7, 0, 0);
			TournamentData.Proc_updateEntryHour ();
			GameManager gm = GameManager.GetInstance ();
			Assert.Same (a.frmBaseballMatch_, FormManager.GetInstance ().GetCurrentForm ());

			HashSet<int> steps = new HashSet<int> ();
			int half = -1, lastOuts = 0, halves = 0, lastInning = 0, lastTern = 0;
			int[] score = null;
			for (int i = 0; i < 200000 && FormManager.GetInstance ().GetCurrentForm () != a.frmBaseball_; i++) {
				StartTests.Frame (game, FormManager.GetInstance ().GetTopForm () != a.frmBaseballMatch_ && i % 2 == 0 ? 1048576 : 0);
				if (gm.paramI_ [0] != GameManager.GAMESTEP_06_MAIN || score != null) {
					continue;
				}
				steps.Add (gm.paramI_ [2]);
				int h = gm.Get_inning () * 2 + gm.Get_inningTern ();
				if (h != half) {
					// a half ends with three outs
					Assert.True (half < 0 || lastOuts == 3, "half " + half + " ended with " + lastOuts + " outs");
					half = h;
					halves++;
				}
				lastOuts = gm.GetCount (2);
				lastInning = gm.Get_inning ();
				lastTern = gm.Get_inningTern ();
				if (gm.IsStep (21)) {
					score = new int[]{ gm.GetScoreSum (0), gm.GetScoreSum (1) };
				}
			}
			Assert.Same (a.frmBaseball_, FormManager.GetInstance ().GetCurrentForm ());
			Assert.NotNull (score);
			Assert.NotEqual (score [0], score [1]);
			// the set number of innings, or the home side already ahead after the top of the last one
			Assert.True (lastInning + 1 >= GameManager.GAME_INNING_NUM);
			Assert.True (lastTern == 1 || score [1] > score [0]);
			Assert.Contains (10, steps);	// a strikeout
			Assert.Contains (11, steps);	// a walk
			Assert.True (score [0] + score [1] > 0);
			// the result reached the tournament: a win goes on to round 2, a loss ends it in round 1
			if (score [0] > score [1]) {
				Assert.Equal (1, g1.paramI_ [8]);
			} else {
				Assert.Equal (4, u.Get_tournamentInfo_result (g1, 1));
			}
		}
	}
}
