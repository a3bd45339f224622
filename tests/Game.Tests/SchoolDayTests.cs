using System.Collections.Generic;
using bririlin.unity.m3d4.util3d;
using data;
using game;
using game_baseball;
using game_soccer;
using main;
using Xunit;

namespace Game.Tests {
	[Collection ("game")]
	public class SchoolDayTests {
		[Fact]
		public void StudentsComeThroughAGateWalkToFacilitiesUseThemStudyAndGoHome () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, 1048576);
			AppData apdat = AppData.GetInstance ();
			foreach (PlayerData pd in apdat.udat_.playerDataList_) {
				pd.paramI_ [48] = pd.paramI_ [49] = 5;
			}
			Dictionary<PlayerData, int> status = new Dictionary<PlayerData, int> ();
			foreach (PlayerData pd in apdat.udat_.playerDataList_) {
				status [pd] = pd.Get_paramStatus (7);
			}
			HashSet<int> seen = new HashSet<int> ();
			bool routed = false, used = false;
			for (int f = 0; f < 1300; f++) {
				StartTests.SchoolFrames (game, 1);
				foreach (Player p in apdat.schoolManager_.playerList_) {
					seen.Add (p.paramI_ [3]);
					routed |= p.routeData_.Size () > 0;
				}
				foreach (Tenant t in apdat.schoolManager_.tenantList_) {
					used |= !t.GetTenantData ().IsData_dormitory () && t.usePlayerList_.Size () > 0;
				}
			}
			Assert.NotEmpty (seen);
			Assert.True (routed);
			Assert.True (used);
			// some went home through a gate and are gone
			Assert.Contains (seen, id => apdat.schoolManager_.GetPlayer_fromSchoolId (id) == null);
			// a study session: cleverness up, homework down
			Assert.Contains (apdat.udat_.playerDataList_, pd => pd.paramI_ [48] < 5 && pd.Get_paramStatus (7) > status [pd]);
		}

		[Fact]
		public void AHeldKeyMovesTheCameraUntilTheMapsEdge () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, 1048576);
			float x0 = GameCamera.camera_pos.x_;
			for (int i = 0; i < 400; i++) {
				StartTests.Frame (game, 262144);
			}
			float edge = GameCamera.camera_pos.x_;
			Assert.True (edge > x0);
			for (int i = 0; i < 50; i++) {
				StartTests.Frame (game, 262144);
			}
			Assert.Equal (edge, GameCamera.camera_pos.x_);
		}

		[Fact]
		public void AScreenPositionGoesToTheSameCameraPositionThroughTheVectorAndScalarConversions () {
			StartTests.Start ();
			GameCamera.camera_pos.Set (300, 200, 0);
			int[] cpos = new int[2];
			GameCamera.ConvertScreenToCamera (50, 40, cpos);
			Vector3D v = new Vector3D ();
			GameCamera.ConvertScreenToCamera (new Vector3D (50, 40, 0), v);
			Assert.Equal (new float[]{ cpos [0], cpos [1] }, new float[]{ v.x_, v.y_ });
		}

		[Fact]
		public void AWorldMapScreenPositionComesBackFromItsGlobalPosition () {
			Vector3D gpos = new Vector3D ();
			GameCamera.ConvertScreenToGlobal_wm (20, 19, gpos);
			int[] spos = new int[2];
			GameCamera.ConvertGlobalToScreen_wm (gpos, spos);
			Assert.Equal (new int[]{ 20, 19 }, spos);
		}

		[Fact]
		public void AFacilityCutOffFromEveryRoadIsFlaggedUnreachable () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, 1048576);
			AppData apdat = AppData.GetInstance ();
			// a vending machine boxed in by four others
			int[][] around = { new int[]{ 5, 11 }, new int[]{ 4, 12 }, new int[]{ 6, 12 }, new int[]{ 5, 13 } };
			foreach (int[] a in around) {
				TenantData.Build (a, 6, 0, false, false);
			}
			Tenant inside = TenantData.Build (new int[]{ 5, 12 }, 6, 0, false, false);
			apdat.mapMain_.Update_mapchipBaseInfo (false, null);
			Assert.True (bririlin.unity.util.BitUtil.Check (inside.param_.ints [12], 1));
			Assert.Equal (1, apdat.eventNum_ [0xa4]);
			foreach (Tenant t in apdat.schoolManager_.tenantList_) {
				if (t != inside && !System.Array.Exists (around, a => a [0] == t.address_ [0] && a [1] == t.address_ [1])) {
					Assert.False (bririlin.unity.util.BitUtil.Check (t.param_.ints [12], 1));
				}
			}
		}
	}
}
