using System.Collections.Generic;
using System.Linq;
using System.Threading;
using bririlin.unity.form;
using bririlin.unity.surface;
using bririlin.unity.ui;
using game;
using game_baseball;
using game_soccer;
using main;
using surface;
using Xunit;

namespace Game.Tests {
	[Collection ("game")]
	public class DrawingTests {
		// the queued scene, depth by depth
		static void AssertDepthOrder (AppData apdat) {
			for (int i = 1; i < apdat.gameObjects_.Size (); i++) {
				Assert.True (apdat.gameObjects_.ElementAt (i - 1) [2] <= apdat.gameObjects_.ElementAt (i) [2]);
			}
		}

		static int[] Entry (AppData apdat, int batcher, int key) {
			foreach (int[] o in apdat.gameObjects_) {
				if (o [0] == batcher && o [1] == key) {
					return o;
				}
			}
			return null;
		}

		static bool Shown (AppData apdat, Player p) {
			return !p.CheckFlag (Player.FLAG_NOTDISP) && apdat.udat_.Is_inWindow (p);
		}

		// the scene's characters are drawn where they were queued, then the queue is empty
		static void AssertDrawn (AppData apdat, Graphics g, List<Player> players, List<int[]> entries) {
			foreach (Player p in players) {
				p.paramI_ [19] = p.paramI_ [20] = -9999;
			}
			apdat.DrawGameObjects (g);
			Assert.Equal (0, apdat.gameObjects_.Size ());
			for (int i = 0; i < players.Count; i++) {
				Assert.Equal (entries [i] [6], players [i].paramI_ [19]);
				Assert.Equal (entries [i] [7], players [i].paramI_ [20]);
			}
		}

		[Fact]
		public void ACharactersAnimeDataForAMotionIsThatMotionsNotItsCurrentOnes () {
			StartTests.Start ();
			Player p = new Player ();
			p.ChangeSeb (Player.SEB_00_STANBY);
			Assert.Equal (3, p.GetCharaAnimeData (3, 0, 0).charaAnimeSebDataId_);
		}

		[Fact]
		public void ASchoolFrameQueuesItsPeopleFacilitiesAndGatesInDepthOrderAndDrawsThem () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, 1048576);
			AppData apdat = AppData.GetInstance ();
			for (int f = 0; f < 3000 && !apdat.schoolManager_.playerList_.Any (p => !p.CheckFlag (Player.FLAG_NOTDISP)); f++) {
				StartTests.SchoolFrames (game, 1);
			}
			// look at someone outside
			int[] spos = new int[2];
			GameCamera.ConvertGlobalToScreen (apdat.schoolManager_.playerList_.First (p => !p.CheckFlag (Player.FLAG_NOTDISP)).pos_, spos);
			GameCamera.camera_pos.x_ = spos [0];
			GameCamera.camera_pos.y_ = spos [1];
			// the school form drew last frame's scene and emptied it
			Assert.Equal (0, apdat.gameObjects_.Size ());
			Graphics g = new Graphics ();
			apdat.schoolManager_.Draw_insert (g, false);
			AssertDepthOrder (apdat);
			List<Player> players = new List<Player> ();
			List<int[]> entries = new List<int[]> ();
			foreach (Player p in apdat.schoolManager_.playerList_) {
				if (!Shown (apdat, p)) {
					continue;
				}
				// members and passers by school id, the manager and the coach by their team slot
				int key = p.IsCharaTypeSchoolPlayer () || p.IsCharaTypeSchoolPasser () ? Player.CHARATYPESCHOOL_DISPID_OFF + p.paramI_ [3] : p.paramI_ [1] * 100 + p.paramI_ [2];
				int[] o = Entry (apdat, 4, key);
				Assert.NotNull (o);
				Assert.Equal (p.GetCharaAnimeData ().id_, o [4]);
				// its shadow just below it
				Assert.Contains (apdat.gameObjects_, s => s [0] == 0 && s [3] == 240 && s [2] == o [2] - 1);
				players.Add (p);
				entries.Add (o);
			}
			Assert.NotEmpty (players);
			foreach (Tenant t in apdat.schoolManager_.tenantList_) {
				if (apdat.udat_.Is_inWindow (t)) {
					Assert.Equal (t.Get_dispInTenant_depth () - 2, Entry (apdat, 1, t.param_.ints [0]) [2]);
				}
			}
			Assert.Equal (2 * apdat.schoolManager_.schoolGateBasePos_.Length, apdat.gameObjects_.Count (o => o [0] == 0 && (o [3] == 130 || o [3] == 244)));
			AssertDrawn (apdat, g, players, entries);
		}

		[Fact]
		public void AMatchFrameQueuesFieldersUmpiresAndTheBallInFlightInDepthOrderAndDrawsThem () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, 1048576);
			AppData apdat = AppData.GetInstance ();
			GameManager gm = GameManager.GetInstance ();
			gm.Init ();
			apdat.frmBaseballMatch_.ChangeState (20);
			FormManager.GetInstance ().ChangeCurrentForm (apdat.frmBaseballMatch_, false);
			for (int f = 0; f < 20000 && !(gm.IsState (6) && gm.GetBall ().havePlayer_ == null && f % 7 == 0); f++) {
				bool window = FormManager.GetInstance ().GetTopForm () != apdat.frmBaseballMatch_;
				StartTests.Frame (game, window && f % 2 == 0 ? 1048576 : 0);
			}
			Assert.True (gm.IsState (6));
			Assert.Equal (0, apdat.gameObjects_.Size ());
			Graphics g = new Graphics ();
			gm.Draw (g, false);
			AssertDepthOrder (apdat);
			List<Player> players = new List<Player> ();
			List<int[]> entries = new List<int[]> ();
			foreach (Player p in gm.GetDeffenceTeam ().deffencePlayerAry_) {
				if (Shown (apdat, p)) {
					players.Add (p);
					entries.Add (Entry (apdat, 4, p.paramI_ [1] * 100 + p.paramI_ [2]));
				}
			}
			Assert.NotEmpty (players);
			Assert.DoesNotContain (null, entries);
			foreach (Player umpire in gm.refereeList_) {
				Assert.NotNull (Entry (apdat, 9, umpire.refereeP_ [4]));
			}
			// the ball over its shadow
			int[] ball = apdat.gameObjects_.First (o => o [0] == 0 && o [3] == 51 && o [4] == 24);
			Assert.Contains (apdat.gameObjects_, o => o [0] == 0 && o [3] == 240 && o [2] == ball [2] - 2);
			AssertDrawn (apdat, g, players, entries);
			// the match form draws its scene and HUD every frame
			for (int f = 0; f < 300; f++) {
				StartTests.Frame (game, 0);
				Assert.Equal (0, apdat.gameObjects_.Size ());
			}
		}

		[Fact]
		public void ATouchOnTheScreenAddsARippleThatEndsAfterItsTime () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, 1048576);
			TouchEffectManager manager = TouchEffectManager.GetInstance ();
			manager.Clear ();
			try {
				SurfaceBase.SetFrameTouch (true, 100, 120);
				StartTests.Frame (game, 0);
				TouchEffect effect = Assert.Single (manager.effects);
				Assert.Equal (TouchEffect.ID_IMG_TOUCH, effect.id_);
				Assert.Equal (100f, effect.x_);
				Assert.Equal (120f, effect.y_);
				// held and let go: no new one, the first one still shows
				SurfaceBase.SetFrameTouch (true, 100, 120);
				StartTests.Frame (game, 0);
				SurfaceBase.SetFrameTouch (false, 0, 0);
				StartTests.Frame (game, 0);
				Assert.Single (manager.effects);
				Thread.Sleep (450);
				StartTests.Frame (game, 0);
				Assert.Empty (manager.effects);
			} finally {
				SurfaceBase.SetFrameTouch (false, 0, 0);
			}
		}
	}
}
