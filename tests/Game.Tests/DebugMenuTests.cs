using System;
using System.IO;
using bririlin.unity.form;
using bririlin.unity.ui;
using data;
using form;
using main;
using Xunit;

namespace Game.Tests {
	[Collection ("game")]
	public class DebugMenuTests {
		const int LEFT = 65536, RIGHT = 262144, DOWN = 524288, SELECT = 1048576;

		// soft label 1 on the school form, through the host input path
		static DebugForm Open (GameMain game) {
			Canvas.GetInstance ().SetFrameInput (0, 1 << 1);
			game.Update ();
			DebugForm menu = Assert.IsType<DebugForm> (FormManager.GetInstance ().GetTopForm ());
			StartTests.Frame (game, 0);
			return menu;
		}

		static void Press (GameMain game, int key, int n = 1) {
			for (int i = 0; i < n; i++) {
				StartTests.Frame (game, key);
				StartTests.Frame (game, 0);
			}
		}

		[Fact]
		public void SoftLabel1OnTheSchoolOpensTheMenuWhosePagesAllBuildAndSoftLabel2ClosesIt () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, SELECT);
			AppData a = AppData.GetInstance ();
			DebugForm menu = Open (game);
			int[] rows = { 78, 31, 60, 3, 8, 20, 16, 7, 2 + a.skillData_.Length, 7 };
			for (int page = 0; page < 10; page++) {
				Assert.Equal ("<< 次のページへ" + page + " >> ", menu.TEXT_P0 [0] [0]);
				Assert.Equal (rows [page], menu.TEXT_P0.Length);
				Press (game, RIGHT);
			}
			Assert.Equal (0, menu.state_);
			Canvas.GetInstance ().SetFrameInput (0, 1 << 2);
			game.Update ();
			Assert.Same (a.frmBaseball_, FormManager.GetInstance ().GetTopForm ());
		}

		[Fact]
		public void TheMoneyRowAddsAndTakesMoney () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, SELECT);
			AppData a = AppData.GetInstance ();
			DebugForm menu = Open (game);
			Press (game, DOWN, 4);
			Assert.Equal ("お金", menu.TEXT_P0 [menu.select_] [0]);
			long money = a.save_.lngs [0];
			Press (game, RIGHT);
			Assert.Equal (money + 10000, a.save_.lngs [0]);
			Press (game, LEFT, 2);
			Assert.Equal (money - 10000, a.save_.lngs [0]);
		}

		[Fact]
		public void TheClubActivityDumpRunsOverTheEventTableWithItsGaps () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, SELECT);
			AppData a = AppData.GetInstance ();
			Assert.Contains (null, a.eventData_);
			DebugForm menu = Open (game);
			Press (game, DOWN, 42);
			TextWriter stdout = Console.Out;
			StringWriter log = new StringWriter ();
			Console.SetOut (log);
			try {
				Press (game, SELECT);
			} finally {
				Console.SetOut (stdout);
			}
			foreach (ClubActivityData cad in a.clubActivityData_) {
				Assert.Contains ("id:=" + cad.id_ + ", name = " + cad.name_ + ", 発見 = ", log.ToString ());
			}
			Assert.Contains ("■xls_校内活動_実行費_ﾛｸﾞｱｳﾄ", log.ToString ());
		}
	}
}
