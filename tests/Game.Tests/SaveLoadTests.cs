using bririlin.unity.io;
using data;
using game;
using game_soccer;
using main;
using Xunit;

namespace Game.Tests {
	[Collection ("game")]
	public class SaveLoadTests {
		[Fact]
		public void AGameSavedToSlot1LoadsBackIntoAFreshAppData () {
			StartTests.Start ();
			AppData a = AppData.GetInstance ();
			a.NewGame (1, "セーブ高校");
			a.AddMoney (12345, 0);
			a.save_.ints [2] = 7;
			a.save_.ints [3] = 2;
			PlayerData recruit = a.playerData_ [11];
			a.udat_.Proc_joinClub (false, recruit);
			TenantData.Build (new int[]{ 5, 11 }, 5, 0, false, false);
			GameCamera.camera_pos.Set (321, 0, 654);
			int members = a.udat_.playerDataList_.Size ();
			int tenants = a.schoolManager_.tenantList_.Size ();
			a.SaveGame (false);

			// a manual save also writes the resume copy and the slot's summary in the system save
			Assert.NotEmpty (RecordStore.ReadRecord (0, 1 + 1));
			Assert.NotEmpty (RecordStore.ReadRecord (0, 3 + 1));
			Assert.Equal ("セーブ高校", a.sysSave_.strs [2 + 1]);
			Assert.Equal ("12345", a.sysSave_.strs [4 + 1]);
			Assert.Equal (702, a.sysSave_.ints [7 + 1]);

			AppData b = new AppData ();
			Assert.Equal (1, b.sysSave_.ints [9]);
			b.LoadGame (1);
			Assert.Equal ("セーブ高校", b.save_.strs [0]);
			Assert.Equal (12345, b.save_.lngs [0]);
			Assert.Equal (7, b.save_.ints [2]);
			Assert.Equal (2, b.save_.ints [3]);
			Assert.Equal (members, b.udat_.playerDataList_.Size ());
			Assert.Contains (b.udat_.playerDataList_, pd => pd.id_ == 11);
			Assert.Equal (tenants, b.schoolManager_.tenantList_.Size ());
			Tenant cage = b.mapchipMain_ [11] [5].GetTenant ();
			Assert.Equal (5, cage.GetTenantData ().id_);
			Assert.Same (cage, b.mapchipMain_ [12] [3].GetTenant ());
			Assert.Equal (321f, GameCamera.camera_pos.x_);
			Assert.Equal (654f, GameCamera.camera_pos.z_);
		}

		[Fact]
		public void TheSchoolSavesTheResumeCopyWhenAMonthEndsAndTheTitleContinuesIt () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, 1048576);
			AppData a = AppData.GetInstance ();
			a.AddMoney (500, 0);
			Assert.Empty (RecordStore.ReadRecord (0, 3));
			StartTests.SchoolFrames (game, form.BaseballForm.DAY_MINUTE * 4 + 200);
			Assert.NotEmpty (RecordStore.ReadRecord (0, 3));

			GameMain again = new GameMain ();
			again.Start ();
			StartTests.Frame (again, 1048576);
			AppData b = AppData.GetInstance ();
			Assert.NotSame (a, b);
			Assert.Same (b.frmBaseball_, bririlin.unity.form.FormManager.GetInstance ().GetCurrentForm ());
			Assert.Equal (a.save_.strs [0], b.save_.strs [0]);
			Assert.Equal (a.save_.lngs [0], b.save_.lngs [0]);
			Assert.Equal (4, b.save_.ints [2]);
		}

		[Fact]
		public void MonthPlayDataOfAnEmptySlotLeavesTheRunningGameAsItIs () {
			StartTests.Start ();
			AppData a = AppData.GetInstance ();
			a.NewGame (1, "いまの高校");
			a.udat_.recordMonthPlayDataList_.Add ("4月");
			bririlin.unity.util.Property save = a.save_;

			a.LoadGame_monthPlayData (0, true);
			Assert.Same (save, a.save_);
			Assert.Equal (1, a.currentSaveSlot_);
			Assert.Equal (1, a.sysSave_.ints [9]);
			Assert.Equal ("4月", a.udat_.recordMonthPlayDataList_.ElementAt (0));
		}
	}
}
