using System.Collections.Generic;
using System.Linq;
using cfg;
using data;
using game_baseball;
using main;
using Xunit;

namespace Game.Tests {
	[Collection ("game")]
	public class PracticeTests {
		static int[] Growth (PlayerData pd) {
			int[] g = new int[pd.lv_.Length];
			for (int i = 0; i < g.Length; i++) {
				g [i] = pd.lv_ [i] * 100000 + pd.exp_ [i];
			}
			return g;
		}

		[Fact]
		public void EachDrillRunsToItsEndAndEveryMemberInItGainsExperienceOnce () {
			try {
				for (int drill = TArea.PRACTICE_00_SWING; drill <= TArea.PRACTICE_06_SLIDING; drill++) {
					MyConfig.DEBUG_CHMODE_SCHOOL_PRACTICE_ID = drill;
					GameMain game = StartTests.Start ();
					StartTests.Frame (game, 1048576);
					AppData apdat = AppData.GetInstance ();
					apdat.save_.ints [2] = 4;	// May: no practice in the first April
					apdat.udat_.paramI_ [43] = 1;	// the first practice ever is always the swing
					TArea area = apdat.schoolManager_.tAreaList_.ElementAt (0);
					Dictionary<PlayerData, int[]> before = null;
					bool finished = false;
					for (int f = 0; f < 4 * form.BaseballForm.DAY_MINUTE && !(finished && area.IsState (TArea.STATE_P00_INIT)); f++) {
						StartTests.SchoolFrames (game, 1);
						if (area.IsState (TArea.STATE_P22_MAIN) && before == null) {
							before = new Dictionary<PlayerData, int[]> ();
							Assert.Equal (drill, area.paramI_ [TArea.PARAMI_PRACTICE_ID]);
							foreach (Player p in area.playerList_) {
								before [p.GetPlayerData ()] = Growth (p.GetPlayerData ());
							}
						}
						finished |= before != null && area.IsState (TArea.STATE_P23_FINISH);
					}
					Assert.True (finished, "drill " + drill);
					Assert.NotEmpty (before);
					foreach (KeyValuePair<PlayerData, int[]> e in before) {
						int[] after = Growth (e.Key);
						int changed = 0;
						for (int i = 0; i < after.Length; i++) {
							changed += after [i] > e.Value [i] ? 1 : 0;
						}
						Assert.Equal (1, changed);
					}
				}
			} finally {
				MyConfig.DEBUG_CHMODE_SCHOOL_PRACTICE_ID = MyConfig.DATA_NG;
			}
		}

		[Fact]
		public void AGroupAskingToJoinAFullSessionIsRefused () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, 1048576);
			TArea area = AppData.GetInstance ().schoolManager_.tAreaList_.ElementAt (0);
			area.paramI_ [TArea.PARAMI_PRACTICE_ID] = TArea.PRACTICE_02_BATTING;
			int capacity = area.Get_practice_capacity ();
			for (int i = 0; i < capacity - 1; i++) {
				area.playerList_.Add (new Player ());
			}
			Player asking = new Player ();
			asking.group_ = new Group ();
			asking.group_.Init (1);
			Assert.True (area.IsJoinAble (asking));
			area.standbyList_.Add (new Player ());
			Assert.False (area.IsJoinAble (asking));
		}

		[Fact]
		public void TheOddOneOutOfCatchBallWaitsOnStandbyAndFinishesOnce () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, 1048576);
			AppData apdat = AppData.GetInstance ();
			TArea area = apdat.schoolManager_.tAreaList_.ElementAt (0);
			List<Player> free = new List<Player> ();
			for (int f = 0; f < 3000 && (free.Count < 3 || area.playerList_.Size () > 0); f++) {
				StartTests.SchoolFrames (game, 1);
				free = apdat.schoolManager_.playerList_.Where (p => p.IsCharaTypeSchoolPlayer () && p.tArea_ == null && p.group_ != null).ToList ();
			}
			area.paramI_ [TArea.PARAMI_PRACTICE_ID] = TArea.PRACTICE_01_CATCHBALL;
			foreach (Player p in free.Take (3)) {
				area.Add_playerList (p);
			}
			area.Create_tAreaGroup ();
			Assert.NotEqual (0, area.standbyList_.Size ());
			area.Proc_finish ();
			Assert.Equal (area.playerList_.Size (), new HashSet<Player> (area.playerList_).Count);
		}
	}
}
