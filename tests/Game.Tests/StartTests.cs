using System;
using System.IO;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using game;
using main;
using Xunit;

namespace Game.Tests {
	// the game's singletons are static: every test that runs the game is in this one collection
	[CollectionDefinition ("game", DisableParallelization = true)]
	public class GameCollection {
	}

	[Collection ("game")]
	public class StartTests {
		public static GameMain Start () {
			// one fixed draw of the game's dice, so that a test sees the same match and school every run
			typeof (game_soccer.GameUtil).GetField ("random_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue (null, new Random (1));
			Environment.SetEnvironmentVariable ("GAME_SAVE_DIR", Path.Combine (Path.GetTempPath (), "gametest_" + Guid.NewGuid ().ToString ("N")));
			Canvas.GetInstance ().SetFrameInput (0, 0);
			GameMain game = new GameMain ();
			game.Start ();
			return game;
		}

		public static void Frame (GameMain game, int keys) {
			Canvas.GetInstance ().SetFrameInput (keys, 0);
			game.Update ();
		}

		// school frames; a window that opens on top (an event) is closed with SELECT
		public static void SchoolFrames (GameMain game, int n) {
			AppData apdat = AppData.GetInstance ();
			for (int i = 0; i < n; i++) {
				bool window = FormManager.GetInstance ().GetTopForm () != apdat.frmBaseball_;
				Frame (game, window && i % 2 == 0 ? 1048576 : 0);
			}
		}

		[Fact]
		public void SelectOnTheTitleStartsANewGameInSlot0AndOpensTheSchool () {
			GameMain game = Start ();
			AppData apdat = AppData.GetInstance ();
			Assert.Same (apdat.frmTitle_, FormManager.GetInstance ().GetCurrentForm ());
			Frame (game, 0);
			Assert.Same (apdat.frmTitle_, FormManager.GetInstance ().GetCurrentForm ());

			Frame (game, 1048576);
			Assert.Same (apdat.frmBaseball_, FormManager.GetInstance ().GetCurrentForm ());
			Assert.Equal (apdat.udat_.Get_myTeamData ().name_, apdat.save_.strs [0]);
			Assert.Equal (0, apdat.sysSave_.ints [9]);
			Property sys = new Property (0, 36, 0, 10, 0);
			sys.Load (bririlin.unity.io.RecordStore.ReadRecord (0, 0));
			Assert.Equal (0, sys.ints [9]);
			Assert.All (apdat.eventNum_, n => Assert.Equal (0, n));
			// the initial members joined, the nine from the table in the lineup
			Assert.Equal (10, apdat.udat_.playerDataList_.Size ());
			Assert.All (apdat.udat_.startMemberData_order_, pd => Assert.NotNull (pd));
			Assert.Equal (1, apdat.udat_.benchList_.Size ());

			// the pre-built facilities stand on the map, usable
			int prebuilt = 0;
			foreach (MapchipMain[] row in apdat.mapchipMain_) {
				foreach (MapchipMain chip in row) {
					Tenant t = chip.GetTenant ();
					if (t != null && BitUtil.Check (t.GetTenantData ().flag_, 4)) {
						Assert.Equal (2, t.GetTenantData ().state_);
						prebuilt++;
					}
				}
			}
			Assert.True (prebuilt > 0);
			Assert.Contains (apdat.schoolManager_.tenantList_, t => t.GetTenantData ().IsData_practiceGround ());

			for (int i = 0; i < 30; i++) {
				Frame (game, 0);
			}
			Assert.Same (apdat.frmBaseball_, FormManager.GetInstance ().GetCurrentForm ());
		}
	}
}
