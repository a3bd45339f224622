using System.Collections.Generic;
using data;
using game;
using main;
using Xunit;

namespace Game.Tests {
	[Collection ("game")]
	public class ClubTests {
		static AppData NewGame () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, 1048576);
			return AppData.GetInstance ();
		}

		[Fact]
		public void AtASemesterEndTheIncomeFollowsTheClubsSizeAndIsPaid () {
			AppData a = NewGame ();
			UserData u = a.udat_;
			Assert.Equal (10, u.playerDataList_.Size ());
			Assert.Equal (UserData.CLUBINCOME_SETINITVALUE, u.Get_clubIncome ());
			u.Proc_joinClub (false, a.playerData_ [11]);
			a.save_.ints [2] = 7;	// August ends a semester
			long money = a.save_.lngs [0];
			u.Proc_monthTurn ();
			// 11 members instead of 10: RateConvert(-4 + n, 0, 10, 0, 2000) gives 1400 instead of 1200
			Assert.Equal (UserData.CLUBINCOME_SETINITVALUE + 200, u.Get_clubIncome ());
			// paid in, the dormitory's upkeep paid out
			Assert.Equal (u.Get_clubIncome (), u.records_ [7] [2] [0]);
			Assert.True (u.records_ [7] [1] [1] > 0);
			Assert.Equal (money + u.Get_clubIncome () - u.records_ [7] [1] [1], a.save_.lngs [0]);
		}

		[Fact]
		public void ACostLargerThanTheMoneyHeldIsRefusedAndTakesNothing () {
			AppData a = NewGame ();
			a.save_.lngs [0] = 100;
			Assert.False (a.udat_.CheckPay_costType_value (0, 500, false, true, 1));
			Assert.Equal (100, a.save_.lngs [0]);
			Assert.True (a.udat_.CheckPay_costType_value (0, 60, false, true, 1));
			Assert.Equal (40, a.save_.lngs [0]);
		}

		[Fact]
		public void AMemberWhoJoinsIsInTheClubLineupAndDormitoryAndOneWhoWithdrawsIsInNone () {
			AppData a = NewGame ();
			UserData u = a.udat_;
			PlayerData left = u.startMemberData_deffence_ [4];
			u.Proc_withdrawalClub (left);
			Assert.DoesNotContain (u.playerDataList_, pd => pd == left);
			Assert.DoesNotContain (u.startMemberData_order_, pd => pd == left);
			Assert.DoesNotContain (u.startMemberData_deffence_, pd => pd == left);
			Assert.DoesNotContain (u.benchList_, pd => pd == left);

			u.Set_startMember (u.startMemberData_deffence_ [4], -1, -1);
			PlayerData recruit = a.playerData_ [11];
			u.Proc_joinClub (false, recruit);
			Tenant dormitory = null;
			foreach (Tenant t in a.schoolManager_.tenantList_) {
				if (t.GetTenantData ().IsData_dormitory ()) {
					dormitory = t;
				}
			}
			dormitory.Regist_dormitoryPlayerData (recruit);
			Assert.Contains (u.playerDataList_, pd => pd == recruit);
			Assert.Same (recruit, u.startMemberData_deffence_ [4]);
			Assert.Contains (u.startMemberData_order_, pd => pd == recruit);
			Assert.Same (dormitory, recruit.Get_belongDormitry ());

			u.Proc_withdrawalClub (recruit);
			Assert.DoesNotContain (u.playerDataList_, pd => pd == recruit);
			Assert.DoesNotContain (u.startMemberData_deffence_, pd => pd == recruit);
			Assert.Null (recruit.Get_belongDormitry ());
		}

		[Fact]
		public void TheSchoolYearTurnAgesMembersAndTheThirdYearsLeave () {
			AppData a = NewGame ();
			UserData u = a.udat_;
			Dictionary<PlayerData, int> year = new Dictionary<PlayerData, int> ();
			foreach (PlayerData pd in u.playerDataList_) {
				year [pd] = pd.paramI_ [18];
			}
			Assert.Contains (year.Values, y => y == 3);
			a.save_.ints [1] = 2;	// year 3: January turned the year before the March school-year turn
			a.save_.ints [2] = 2;	// March ends the school year
			u.Proc_monthTurn ();
			PlayerData[] joiners = System.Array.FindAll (a.playerData_, pd => pd.init_param_ [1] == 3);
			Assert.True (joiners.Length >= 3);
			foreach (PlayerData pd in joiners) {
				Assert.Contains (u.playerDataList_, m => m == pd);
			}
			foreach (KeyValuePair<PlayerData, int> e in year) {
				if (e.Value == 3) {
					Assert.DoesNotContain (u.playerDataList_, pd => pd == e.Key);
				} else {
					Assert.Contains (u.playerDataList_, pd => pd == e.Key);
					Assert.Equal (e.Value + 1, e.Key.paramI_ [18]);
				}
			}
		}

		[Fact]
		public void TheRecommendedLineupPutsNineDistinctPlayersInNinePositions () {
			AppData a = NewGame ();
			UserData u = a.udat_;
			u.Proc_setRecommandEdit ();
			Assert.Equal (9, new HashSet<PlayerData> (u.startMemberData_deffence_).Count);
			Assert.DoesNotContain (null, u.startMemberData_deffence_);
			Assert.Equal (new HashSet<PlayerData> (u.startMemberData_deffence_), new HashSet<PlayerData> (u.startMemberData_order_));

			// defence rank: pitcher, catcher, infield and outfield averages, each level 20, weigh alike: Easing(0, 1000, 54, 20, 60) = 792, rank 6
			for (int i = 0; i < 9; i++) {
				for (int lv = 1; lv <= 4; lv++) {
					u.startMemberData_deffence_ [i].Set_lv (lv, 20);
				}
			}
			Assert.Equal (6, u.Get_teamParam_matchInfo (5, 0));
		}
	}
}
