using System;
using System.Collections.Generic;
using bririlin.unity.form;
using data;
using form;
using game;
using main;
using Xunit;

namespace Game.Tests {
	[Collection ("game")]
	public class ResearchTests {
		const int SELECT = 1048576;

		static GameMain NewGame () {
			GameMain game = StartTests.Start ();
			StartTests.Frame (game, SELECT);
			return game;
		}

		// school frames, windows closed with SELECT; every window that reaches the top is kept
		static List<SubForm> Windows (GameMain game, int n) {
			List<SubForm> seen = new List<SubForm> ();
			for (int i = 0; i < n; i++) {
				SubForm f = FormManager.GetInstance ().GetTopForm () as SubForm;
				if (f != null && !seen.Contains (f)) {
					seen.Add (f);
				}
				StartTests.Frame (game, f != null && i % 2 == 0 ? SELECT : 0);
			}
			return seen;
		}

		static int Count<T> (Func<T> pick, T target, int n) {
			int c = 0;
			for (int i = 0; i < n; i++) {
				if (ReferenceEquals (pick (), target)) {
					c++;
				}
			}
			return c;
		}

		[Fact]
		public void AFacilityBuiltRaisesTheSchoolPointsWhichLevelTheSchoolUpOnceAndUnlockAFacility () {
			GameMain game = NewGame ();
			AppData a = AppData.GetInstance ();
			UserData u = a.udat_;
			u.Open_menu (2, true, false);	// the school-point menu
			Assert.Equal (1, u.Get_researchSchoolPoint_lv (1));
			Assert.NotEqual (2, a.tenantData_ [5].state_);

			// a second practice ground: its sports value 20 reaches level 2
			TenantData.Build (new int[]{ 16, 6 }, 3, 0, false, true);
			Assert.Equal (20, u.Get_researchSchoolPoint_value (1));
			Assert.Equal (2, u.Get_researchSchoolPoint_lv (1));
			Assert.Equal (1, a.eventNum_ [202]);

			List<SubForm> windows = Windows (game, 60);
			SubForm lvUp = Assert.Single (windows, w => w.GetId () == 108);
			Assert.Equal (1, lvUp.value1_);
			Assert.Equal (2, lvUp.value2_);
			Assert.Equal (2, a.tenantData_ [5].state_);	// the batting cage
			Assert.Equal (1, a.eventNum_ [173]);
			Assert.Equal (1, u.Get_researchSchoolPoint_lv (0));
		}

		[Fact]
		public void TheBuildPreviewShowsTheGainAndLeavesTheMapAsItWas () {
			NewGame ();
			AppData a = AppData.GetInstance ();
			UserData u = a.udat_;
			List<Tenant> tenants = new List<Tenant> (a.schoolManager_.tenantList_);
			List<int[]> param = new List<int[]> ();
			foreach (Tenant t in tenants) {
				param.Add ((int[])t.tenantParam_ [0].Clone ());
				param.Add ((int[])t.tenantParam_ [2].Clone ());
			}
			int areas = a.schoolManager_.tAreaList_.Size ();

			// a vending machine beside the dormitory: its play 3, and the rest corner's 10 for each of the two
			TenantData.tenantBuildMode = 0;
			u.Proc_setBuildSchoolPoint (new int[]{ 4, 3 }, a.tenantData_ [6], 0);
			Assert.Equal (new int[]{ 0, 0, 23, 0 }, u.researchSchoolPoint_add);

			Assert.Equal (tenants, a.schoolManager_.tenantList_);
			Assert.Equal (areas, a.schoolManager_.tAreaList_.Size ());
			Assert.Null (a.mapchipMain_ [3] [4].GetTenant ());
			for (int i = 0; i < tenants.Count; i++) {
				Assert.Equal (param [i * 2], tenants [i].tenantParam_ [0]);
				Assert.Equal (param [i * 2 + 1], tenants [i].tenantParam_ [2]);
			}
			Assert.Equal (0, a.specialConnerData_ [1].state_);
			Assert.Equal (0, u.Get_researchSchoolPoint_value (2));
			Assert.Same (a.frmBaseball_, FormManager.GetInstance ().GetTopForm ());

			// on the dormitory: not placeable, no gain
			u.Proc_setBuildSchoolPoint (new int[]{ 3, 3 }, a.tenantData_ [6], 0);
			Assert.Equal (new int[4], u.researchSchoolPoint_add);
		}

		[Fact]
		public void AnExtensionOpensItsAreaToBuilding () {
			NewGame ();
			AppData a = AppData.GetInstance ();
			ExtendData ed = a.extendData_ [0];
			int[] spot = { 13, 13 };
			Assert.False (MapMain.Is_inSchool (spot));
			Assert.False (a.frmBaseball_.ChBuild_all (spot, a.tenantData_ [6], 0, true));

			// the debug menu's extension row puts the school form in state 5; its next frame extends the land
			a.udat_.Proc_extend (ed);
			Assert.Equal (5, a.frmBaseball_.state_);
			a.frmBaseball_.Update ();
			Assert.Equal (0, a.frmBaseball_.state_);
			Assert.Equal (1, a.eventNum_ [111]);
			foreach (int[] address in ed.Get_extendAddressList ()) {
				Assert.True (MapMain.Is_inSchool (address));
			}
			Assert.True (a.frmBaseball_.ChBuild_all (spot, a.tenantData_ [6], 0, true));
			a.udat_.Draw_extendArea (new bririlin.unity.ui.Graphics (), spot);
		}

		[Fact]
		public void AChatLineIsPickedByItsConditionAndWeight () {
			NewGame ();
			AppData a = AppData.GetInstance ();
			AssociationCommentData cage = a.associationCommentData_ [4];
			AssociationCommentData study = a.associationCommentData_ [5];
			AssociationCommentData sports = a.associationCommentData_ [6];
			Assert.Equal (0, Count (AssociationCommentData.Get_associationCommentData, cage, 500));
			Assert.Equal (0, Count (AssociationCommentData.Get_associationCommentData, sports, 500));

			// the batting cage stands, and sports is now the school's top point
			TenantData.Build (new int[]{ 5, 11 }, 5, 0, false, false);
			// types: chat 100, season 50, facility 100, question 50, school point 50
			Assert.InRange (Count (AssociationCommentData.Get_associationCommentData, cage, 1400), 300, 500);
			Assert.InRange (Count (AssociationCommentData.Get_associationCommentData, sports, 1400), 120, 280);
			Assert.Equal (0, Count (AssociationCommentData.Get_associationCommentData, study, 500));

			// a line on a player names a starting member, never an empty slot
			AssociationCommentData player = new AssociationCommentData ("9\t選手\t7\t0\t100\t\t<0>\t0\t0");
			a.udat_.startMemberData_order_ [3] = null;
			for (int i = 0; i < 200; i++) {
				Assert.NotNull (player.Get_msg ());
			}
		}

		[Fact]
		public void APlayerCommentIsPickedByItsConditionAndNoneHoldingGivesTheFirstComment () {
			NewGame ();
			AppData a = AppData.GetInstance ();
			PlayerData pd = a.udat_.playerDataList_.ElementAt (0);
			PlayerCommentData strong = a.playerCommentData_ [3];
			Func<PlayerCommentData> pick = () => PlayerCommentData.Get_playerCommentData (pd);
			// no recent match: no comment's condition is checked
			Assert.Equal (300, Count (pick, a.playerCommentData_ [0], 300));

			pd.allRecord_recent_ = new int[][]{ new int[PlayerData.RECORD_MAX] };
			Assert.Equal (0, Count (pick, strong, 500));
			pd.paramI_ [41] = pd.paramI_ [42] = 30;	// muscle 60 >= 50
			// types: chat 100, match 50, grow 100
			Assert.InRange (Count (pick, strong, 1000), 320, 480);

			// a condition on the school (its building stands) holds without a value of the player
			pd.paramI_ [41] = pd.paramI_ [42] = 0;
			strong.termsScript_ = new int[][]{ new int[]{ 0, 21, 2 } };
			Assert.InRange (Count (pick, strong, 1000), 320, 480);
			// once a semester: picked once, then again only after the semester turns
			strong.flag_ = PlayerCommentData.FLAG_TERM_SEMESTER | PlayerCommentData.FLAG_TERM_SEMESTER_ONEACT;
			Assert.Equal (1, Count (pick, strong, 300));
			PlayerCommentData.Proc_update_semester ();
			Assert.Equal (1, Count (pick, strong, 300));
		}

		[Fact]
		public void ACornerIsFoundWhenItsFacilitiesAreNeighboursAndNotOtherwise () {
			GameMain game = NewGame ();
			AppData a = AppData.GetInstance ();
			SpecialConnerData rest = a.specialConnerData_ [1];	// dormitory + vending machine
			TenantData.Build (new int[]{ 10, 13 }, 6, 0, false, true);
			Assert.Equal (0, rest.state_);
			Assert.Same (a.frmBaseball_, FormManager.GetInstance ().GetTopForm ());

			Tenant vending = TenantData.Build (new int[]{ 4, 3 }, 6, 0, false, true);
			Assert.Equal (1, rest.state_);
			SubForm found = Assert.IsType<SubForm> (FormManager.GetInstance ().GetTopForm ());
			Assert.Equal (124, found.GetId ());
			Assert.Same (rest, found.specialConnerData_);
			Assert.True (a.udat_.Is_menuOpenFlag (10));
			Assert.Equal (10, vending.tenantParam_ [2] [4]);
			// play: two machines 3 + 3, the corner 10 for each of its two
			Assert.Equal (26, a.udat_.Get_researchSchoolPoint_value (2));

			// a corner's failed search leaves nothing for the next corner: the cage beside the dormitory is not a rest corner
			a.specialConnerData_ [0].tenant_ = new int[]{ 4, 5, 2 };	// dormitory, batting cage, school building
			Tenant cage = TenantData.Build (new int[]{ 2, 3 }, 5, 0, false, false);
			Assert.True (vending.Is_specialConnerData (rest));
			Assert.False (cage.Is_specialConnerData (rest));
		}

		[Fact]
		public void LearningAPitchSucceedsByItsRate () {
			NewGame ();
			AppData a = AppData.GetInstance ();
			PlayerData pd = a.udat_.playerDataList_.ElementAt (0);
			TrainingData pitching = a.trainingData_ [2];	// curve, then slider
			pd.throwBallAryList_.RemoveAllElements ();
			pd.Add_throwBallData (a.throwBallData_ [2]);	// knows only the slider: the curve is tried
			Func<int, int> learned = n => {
				int c = 0;
				for (int i = 0; i < n; i++) {
					pitching.Proc_learnThrowBall (pd, false);
					if (FormManager.GetInstance ().GetTopForm () is SubForm f) {
						Assert.Equal (15, f.reportId_);
						Assert.Same (a.throwBallData_ [1], f.throwBallData_);
						Assert.Same (pd, f.playerData_);
						FormManager.GetInstance ().Pop ();
						c++;
					}
				}
				return c;
			};
			// no practice, no pitching status: evaluation under 100, rate 0
			pd.Add_paramStatus (4, -999);
			pd.Add_paramStatus (5, -999);
			Assert.Equal (0, learned (500));

			// practised enough, full status: evaluation 999, rate 14%
			pd.trainingCategoryActNum_ [pitching.categoryIndex_] = 30;
			pd.Add_paramStatus (4, 999);
			pd.Add_paramStatus (5, 999);
			Assert.InRange (learned (2000), 200, 360);
		}

		[Fact]
		public void TheDataDrivenExtrasReadTheirTables () {
			NewGame ();
			AppData a = AppData.GetInstance ();
			UserData u = a.udat_;
			AreaData home = u.Get_myArea ();
			Assert.Equal (home.name_ + "夏の大会", a.yearScheduleData_ [1].Get_name ());
			Assert.Equal (100, home.Get_nameValueDisRate_value (home, 100));
			Assert.True (home.Get_nameValueDisRate_value (AreaData.data_worldArea, 100) > 100);
			Assert.Equal (10, SkillData.Get_skillValue (1, 1));
			Assert.Equal (0, SkillData.Get_skillValue (218));
			Assert.Same (a.skillData_ [4], SkillData.Get_skillData_fromPersonalityData (a.playerPersonalityData_ [1]));
			Assert.Equal (0, ThrowBallData.GetSpeedEva (ThrowBallData.THROWBALLSPEED_DATA [0]));
			Assert.Equal (1000, ThrowBallData.GetSpeedEva (ThrowBallData.THROWBALLSPEED_DATA [1]));
			Assert.Equal (100, a.trainingData_ [2].GetCost ());
			Assert.Equal (5, a.trainingData_ [2].Get_training_paramUpValue (1, 1, null, false));

			PlayerData[] trio = new PlayerData[3];
			for (int i = 0; i < 3; i++) {
				trio [i] = u.playerDataList_.ElementAt (i);
				trio [i].paramI_ [18] = 3 - i;
			}
			Assert.Same (a.trainingCombiData_ [0], TrainingCombiData.Get_trainingCombiData_termOk (trio [0], trio [1], trio [2]));
			// the trio picked for training takes its places by school year
			for (int i = 0; i < 3; i++) {
				u.paramI_ [4 + i] = trio [i].id_;
			}
			a.trainingCombiData_ [0].Proc_setCombiMember (true);
			Assert.Equal (new int[]{ trio [2].id_, trio [1].id_, trio [0].id_ }, a.trainingCombiData_ [0].combiMember_);
		}
	}
}
