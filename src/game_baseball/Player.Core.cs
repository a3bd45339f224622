using System;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.ui;
using data;
using game;
using java.io;
using java.util;
using main;

namespace game_baseball {
	// core of Player: fields, constants, tables, lifecycle and the script enqueuers (ids 0-24)
	public partial class Player {

		//------------------------------------------------ constants
		public const int DPROOT_BODY = 0;
		public const int DPROOT_HEAD = 1;
		public const int DPROOT_HELMET = 2;
		public const int DPROOT_GLOVE = 3;
		public const int DPROOT_BAT = 4;
		public const int DPROOT_MAX = 5;
		public const int DRAW_DPROOTFLAG_MAX = 31;
		public const int DP_PARTS = 0;
		public const int DP_OX = 1;
		public const int DP_OY = 2;
		public const int DP_OZ = 3;

		// paramI_[10] bits (2,4,16,32,0x2000,65536,0x20000,1<<27 are used as literals)
		public const int FLAG_NOTDISP = 1;
		public const int FLAG_ANIME = 8;
		public const int FLAG_HIGHTOUCHRUN = 64;
		public const int FLAG_RUNNER_OUT = 128;
		public const int FLAG_NOTDISP_GLOVE = 256;
		public const int FLAG_NOTDISP_HELMET = 512;
		public const int FLAG_DISP_CHARAONLY = 1024;
		public const int FLAG_FACEONLY = 2048;
		public const int FLAG_FACEHELMETONLY = 4096;
		public const int FLAG_FACE_GLAD = 16384;
		public const int FLAG_FACE_SURPRISE = 32768;
		public const int FLAG_FACE_BOW = 262144;
		public const int FLAG_SCHOOL_PASSER = 0x80000;
		public const int FLAG_SCHOOL_DELETE = 0x100000;
		public const int FLAG_BODYIMG_PRACTICE_WEAR = 1 << 21;
		public const int FLAG_BODYIMG_TYPE_SEIFUKU = 1 << 22;
		public const int FLAG_BODYIMG_MATCH_UNIFORM = 1 << 23;

		public const int SEB_00_STANBY = 0;
		public const int SEB_02_GENTLEMOVE = 2;
		public const int CHARATYPESCHOOL_DISPID_OFF = 1000;
		public const int FUKIDASHI_SCHOOL_USETENANTCOMBO_RP00 = 53;
		public const int SCHOOLSTUDY_STUDY_NORMALRATE = 70;

		// movement tuning
		public static float SPEED_MAX_RATE = 1.5f;
		public static float SPEED_SPEEDUP_RATE = 2f;
		public static float DEFFENCE_MOVEPOSITIONPOS_DEFAULT = 0.5f;
		public static float[] SPEED_DATA = new float[]{ 3f, 6f };
		public static Vector3D MOVE_A_RATE = new Vector3D( 0.8f, 1f, 0.8f );

		// GetMoveDirect sector -> direction (0 down, 1 left, 2 right, 3 up, 4 down-left, 5 up-right, 6 up-left, 7 down-right)
		public static int[] DIRECT8_CONVERT = new int[]{ 0, 7, 2, 5, 3, 6, 1, 4 };
		public static int[] DIRECT4_CONVERT = new int[]{ 0, 2, 3, 1 };

		// swing types (batterP_[2]): seb, impact time, anime frame ends
		public static int[] BATTERPSWINGTYPE_SEB = new int[]{ 22, 23, 22, 23, 22, 23, 34 };
		public static int[] BATTERPSWINGTYPE_IMPACTTIME = new int[]{ 12, 14, 12, 14, 12, 14, 10 };
		public static int[][] BATTERPSWINGTYPE_ANIME = new int[][]{
			new int[]{ 6, 10, 14, 24 }, new int[]{ 7, 12, 16, 26 }, new int[]{ 6, 10, 14, 24 }, new int[]{ 7, 12, 16, 26 },
			new int[]{ 6, 10, 14, 24 }, new int[]{ 7, 12, 16, 26 }, new int[]{ 4, 8, 12, 20 } };
		public static int[][] PRACTICE_SWINGTIME = new int[][]{ new int[]{ 6, 4, 4, 10 }, new int[]{ 7, 5, 4, 10 } };
		public static int[] THROW_BASEDATA = new int[]{ 8, 16, 22, 28, 40 };
		public static int[] GETEXP_LVUP_TIME = new int[]{ 6, 12, 18, 24, 30, 36 };

		public static int[] PRACTICEGROUNDCHEER_CHEER_WAITDATA = new int[]{ 10, 40, 20 };
		public static int[] PRACTICEGROUNDCHEER_CHEER_UPNUM = new int[]{ 40, 40, 15, 5 };
		public static int[] PRACTICEGROUNDCHEER_CHEER_UPNUM_WAIT = new int[]{ 0, 12, 10, 8 };
		public static int[] PRACTICEGROUNDCHEER_ROOPRATE = new int[]{ 80, 60, 40, 20, 0 };

		// classroom study: state 0 off, 1 start, 2-4 three lessons, 5 end, 6 result
		public static int[] SCHOOLSTUDY_ANIME_TIME = new int[]{ 0, 30, 0, 0, 0, 20, 60 };
		public static int[] SCHOOLSTUDY_STUDYTYPE_TIME = new int[]{ 90, 90 };
		public static int[] SCHOOLSTUDY_STUDYTYPE_HOMEWORK_TERM = new int[]{ 10, 30 };
		public static int[][] SCHOOLSTUDY_RESULT_DATA = new int[][]{ new int[]{ 20, 60, 20 }, new int[]{ 70, 10, 20 } };
		public static int[] SCHOOLSTUDY_RESULT_ARY = new int[ 3 ];

		// tap box around screen_pos: dx, dy, w, h
		public static int[] COLLISION_PLAYER_RECT = new int[]{ -12, 44, 24, 44 };

		// umpire call 0-11 -> bubble (-1 none) / voice
		public static int[] REFEREECALL_FUKIDASHI = new int[]{ 0, 1, 2, 3, 4, -1, -1, 7, 8, 9, 10, 11 };
		public static int[] REFEREECALL_SEB = new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };

		// balloon texts [bubble][variant]: 0-11 umpire calls, 44-47 manager, 53-56 facility combo per research type
		public static string[][] CF_STR = new string[][]{
			new string[]{ "アウト!" }, new string[]{ "セーフ!" }, new string[]{ "ストライク!" }, new string[]{ "タイム!" },
			new string[]{ "プレイ!" }, new string[]{ "" }, new string[]{ "" }, new string[]{ "ストライク!バッターアウト!" },
			new string[]{ "フォアボール!" }, new string[]{ "デッドボール!" }, new string[]{ "ホームラン!" }, new string[]{ "ゲームセット!" },
			new string[]{ "" }, new string[]{ "よし!", "ナイスバッティング!" }, new string[]{ "" }, new string[]{ "" },
			new string[]{ "" }, new string[]{ "" }, new string[]{ "" }, new string[]{ "いてて…" },
			new string[]{ "よし!", "よく見た!" }, new string[]{ "いてて…" }, new string[]{ "くそー!", "しまった!" }, new string[]{ "" },
			new string[]{ "" }, new string[]{ "行くぞ!" }, new string[]{ "突っ込め!" }, new string[]{ "ホームイン!" },
			new string[]{ "お願いします!", "打つぞ!" }, new string[]{ "チャンスだ!", "決めるぞ!" }, new string[]{ "" }, new string[]{ "" },
			new string[]{ "いった!" }, new string[]{ "しまった…" }, new string[]{ "しまった…" }, new string[]{ "" },
			new string[]{ "落ち着け…" }, new string[]{ "次は抑える!" }, new string[]{ "" }, new string[]{ "" },
			new string[]{ "オーライ!", "まかせろ!" }, new string[]{ "" }, new string[]{ "" }, new string[]{ "" },
			new string[]{ "<0>番<1> <2>君" }, new string[]{ "<0>回<1><2>の攻撃" }, new string[]{ "チャンスです!" }, new string[]{ "ピンチです!" },
			new string[]{ "" }, new string[]{ "" }, new string[]{ "ファイトー!", "がんばれー!" }, new string[]{ "いいぞー!", "その調子!" },
			new string[]{ "練習開始!", "がんばるぞ!" }, new string[]{ "勉強になった!" }, new string[]{ "いい運動になった!" }, new string[]{ "楽しかった!" },
			new string[]{ "自然っていいな" },
		};

		//------------------------------------------------ statics
		public static AppData apdat_;
		public static UserData udat_;
		public static int[][] DRAW_PARAM = new int[ DPROOT_MAX ][]{ new int[ 4 ], new int[ 4 ], new int[ 4 ], new int[ 4 ], new int[ 4 ] };
		public static java.util.Vector DRAW_PARAM_LIST = new java.util.Vector();
		public static int[] THROW_PARAM = new int[ 4 ];
		public static int[] SWING_PARAM = new int[ 5 ];
		public static int[] throwBallParam = new int[ 3 ];
		public static Vector3D temp_goalPos = new Vector3D();
		public static Vector<Player> tenantUserList = new Vector<Player>();
		public static Player TEMP_DRAW_OBJ = new Player();
		static int playerSchoolIdCnt_ = 0;

		//------------------------------------------------ fields
		public GameManager gameManager_;
		public SchoolManager schoolManager_;

		public int[] paramI_;
		public int[] schoolParamI_;
		public int[] runP_;
		public int[] batterP_;
		public int[] ballHolderP_;
		public int[] refereeP_;
		public float[] paramF_;

		public Vector3D pos_, old_pos_, v_, a_, goalPos_, digestPos_, shadowPos_, fromPos_shadow, toPos_shadow, grounderCatchPos_;
		public int[] camera_pos, camera_pos_shadow, camera_pos_shadow_staticRender, screen_pos, screen_pos1, screen_pos2, address_;

		public game.Tenant tenant_;
		public TArea tArea_;
		public Team team_;
		public Group group_;
		public Ball haveBall_;

		public Vector<int[]> script_;
		public Vector<int[]> useTenantParamList_;
		public Vector<int[]> routeData_;
		public Vector<int[]> fukidashiList_;
		public bririlin.unity.ui.Balloon balloon_;

		//------------------------------------------------ lifecycle
		public Player() {
			Init();
		}

		public void Init() {
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();
			gameManager_ = GameManager.GetInstance();
			schoolManager_ = SchoolManager.GetInstance();

			paramI_ = new int[ 23 ];		// [22]: TArea.Reorganize_group_finishPractice reads it (nothing writes it)
			paramI_[ 11 ] = -1;
			schoolParamI_ = new int[ 37 ];
			runP_ = new int[ 29 ];
			batterP_ = new int[ 5 ];
			ballHolderP_ = new int[ 7 ];
			refereeP_ = new int[ 5 ];
			paramF_ = new float[ 1 ];

			pos_ = new Vector3D(); old_pos_ = new Vector3D(); v_ = new Vector3D(); a_ = new Vector3D();
			goalPos_ = new Vector3D(); digestPos_ = new Vector3D(); shadowPos_ = new Vector3D();
			fromPos_shadow = new Vector3D(); toPos_shadow = new Vector3D(); grounderCatchPos_ = new Vector3D();
			camera_pos = new int[ 2 ]; camera_pos_shadow = new int[ 2 ]; camera_pos_shadow_staticRender = new int[ 2 ];
			screen_pos = new int[ 2 ]; screen_pos1 = new int[ 2 ]; screen_pos2 = new int[ 2 ]; address_ = new int[ 2 ];

			tenant_ = null; tArea_ = null; team_ = null; group_ = null; haveBall_ = null;
			script_ = new Vector<int[]>();
			useTenantParamList_ = new Vector<int[]>();
			routeData_ = new Vector<int[]>();
			fukidashiList_ = new Vector<int[]>();
			balloon_ = new bririlin.unity.ui.Balloon();
		}

		// paramF_[0]: top walking speed (school characters: the school speed)
		public void Set_moveSpeedAry() {
			paramF_[ 0 ] = IsCharaTypePlayer() ? GetMoveSpeedMax() : GetMoveSpeedMax_school();
		}

		public static int GetPlayerSchoolId() {
			return playerSchoolIdCnt_++;
		}

		// frame of the current animation for an animation counter (the animation loops)
		public int GetCharaAnimeFrame( int cnt ) {
			int[] frameEnd = GetCharaAnimeSebData().animeFrame_;
			cnt %= frameEnd[ frameEnd.Length - 1 ] + 1;
			for( int i = 0; i < frameEnd.Length; i++ ) {
				if( cnt <= frameEnd[ i ] ) return i;
			}
			return frameEnd.Length - 1;
		}

		// match frame for the i-th player (0+ offence order, 100+ defence position): the scripts (a finished one is
		// removed and the next runs in the same frame), else the team's instruction; then Move, catching and tagging
		public void Update( int i ) {
			paramI_[ 7 ]++;
			runP_[ 1 ]++;
			if( gameManager_.IsStep( 8 ) ) ballHolderP_[ 1 ] = 0;
			if( gameManager_.IsStep( 16 )  &&  runP_[ 0 ] == 1 ) {		// home run: every runner goes round
				int baseId = runP_[ 4 ];
				SetRunningNextBase( baseId == -1 ? 1 : ( baseId + 1 ) % 4, baseId, 100 );
			}
			if( script_.Size() > 0 ) {
				for( int n = 0; n < SCRIPT_LOOP_MAX  &&  script_.Size() > 0; n++ ) {
					int[] script = script_.ElementAt( 0 );
					if( ! ProcScript_match( script ) ) break;
					script_.RemoveElement( script );
				}
			}
			else {
				Proc_instruction( team_.GetTeamInstruction( this ) );
			}
			Move();
			runP_[ 15 ] = runP_[ 0 ] == 1  &&  IsOnBase( runP_[ 4 ] ) ? runP_[ 15 ] + 1 : 0;		// frames on the base
			if( gameManager_.Is_playerDeffence( this ) ) {
				Ball ball = gameManager_.GetBall();
				if( ball.havePlayer_ == null ) Proc_catchCheck( ball );
				if( ball.havePlayer_ == this ) {
					Proc_forceOut();
					Collision_chara();
				}
			}
			Update_fukidashiEffect();
		}

		void Proc_instruction( int instruction ) {
			if( instruction == Team.INSTRUCTION_BALL_CATCH ) Proc_instruction_ballCatch();
			else if( instruction == Team.INSTRUCTION_BALL_CATCH_PITCHERTHROW ) Proc_instruction_ballCatch_pitcherThrow();
			else if( instruction == Team.INSTRUCTION_BALLHOLDER_DECIDE ) Proc_instruction_ballHolderDecide();
			else if( instruction == Team.INSTRUCTION_BATTER ) Proc_instruction_batter();
			else if( instruction == Team.INSTRUCTION_RUNNER ) Proc_instruction_runner();
			else if( instruction == Team.INSTRUCTION_OUT ) Proc_instruction_out();
			else if( instruction == Team.INSTRUCTION_HOMEIN ) Proc_instruction_homeIn();
			else if( instruction == Team.INSTRUCTION_DEFFENCE ) Proc_instruction_deffence();
			else if( instruction == Team.INSTRUCTION_TERNCAHNGE ) Proc_instruction_ternChange();
		}

		// match scripts by id (0-5 and 7 shared with the school)
		bool ProcScript_match( int[] script ) {
			switch( script[ 0 ] ) {
				case 0: return ProcScript_wait( script );
				case 1: return ProcScript_waitStop( script );
				case 2: return ProcScript_waitStopSeb( script );
				case 3: ChangeDirect8( script[ 1 ] ); return true;
				case 4: ChangeDirect4( script[ 1 ] ); return true;
				case 5: ChangeSeb( script[ 1 ] ); return true;
				case 6: return ProcScript_changeRunPState( script );
				case 7: return ProcScript_moveGoalPos( script );
				case 8: return ProcScript_catchBall( script );
				case 9: return ProcScript_throwBall( script );
				case 10: return ProcScript_pitcherWait( script );
				case 11: return ProcScript_catcherWait( script );
				case 12: return ProcScript_catcherNextDecide( script );
				case 13: return ProcScript_returnToPitcher( script );
				case 14: return ProcScript_batterSwing( script );
				case 15: return ProcScript_setUpBatting( script );
				case 16: return ProcScript_runnerOut( script );
				case 17: return ProcScript_runnerHomeIn( script );
				case 18: return ProcScript_runnerSliding( script );
			}
			return true;
		}

		// frame of an animation step (the animation's last frame when it has fewer)
		void SetSebF_anime( int frame ) {
			SetSebF( Math.Min( frame, GetCharaAnimeSebData().animeFrame_.Length - 1 ) );
		}

		// [6, state]: the batter becoming a runner starts running
		bool ProcScript_changeRunPState( int[] script ) {
			if( script[ 1 ] == 1  &&  runP_[ 0 ] == 0 ) StartRunning();
			ChangeRunState( script[ 1 ] );
			return true;
		}

		// [8, ball uid, counter]: take the ball and hold the catching pose
		bool ProcScript_catchBall( int[] script ) {
			Ball ball = gameManager_.GetBallFromUid( script[ 1 ] );
			if( script[ 2 ] == 0  &&  ball != null  &&  ball.havePlayer_ == null ) HaveBall( ball );
			v_.Set( 0f, 0f, 0f );
			if( ! IsSeb( 15 ) ) ChangeSeb( 15 );
			SetSebF( 1 );
			return ++script[ 2 ] >= GetCatchBallTime();
		}

		// [9, gap, counter]: wind up and throw at the release frame (GetThrowBallInfo picks the target); the base of a
		// decided base throw (ballHolderP_[0] 1) is taken by its cover at the release
		bool ProcScript_throwBall( int[] script ) {
			if( gameManager_.GetBall().havePlayer_ != this ) return true;
			v_.Set( 0f, 0f, 0f );
			int[] anime = GetThrowBallReleaseAnime();
			int cnt = ++script[ 2 ];
			if( ! IsSeb( 12 ) ) ChangeSeb( 12 );
			for( int i = 0; i < anime.Length; i++ ) {
				if( cnt < anime[ i ]  ||  i == anime.Length - 1 ) {
					SetSebF_anime( i );
					break;
				}
			}
			if( cnt < anime[ 2 ] ) return false;
			if( ballHolderP_[ 0 ] == 1  &&  ballHolderP_[ 4 ] == 2 ) {
				Player cover = team_.GetBaseCoverPlayer( ballHolderP_[ 3 ] - 1 );
				if( cover != null ) ballHolderP_[ 2 ] = cover.paramI_[ 12 ];
			}
			ThrowBall( false, script[ 1 ] == 1 );
			ballHolderP_[ 0 ] = 0;
			if( gameManager_.IsStep( 14 ) ) gameManager_.ChangeDeffenceStep( 4 );
			return true;
		}

		// [10, counter]: the pitcher goes to the mound and sets; at step 7 winds up, releases the pitch (step 8) and
		// follows through
		bool ProcScript_pitcherWait( int[] script ) {
			if( script[ 1 ] == 0  &&  ! gameManager_.IsStep( 7 ) ) {
				if( Proc_deffence_movePositionPos() ) {
					ChangeSeb( 17 );
					ChangeDirect8( 6 );
					ChangeDirect4( 1 );
				}
				return true;
			}
			if( ! IsSeb( 17 ) ) ChangeSeb( 17 );
			v_.Set( 0f, 0f, 0f );
			ChangeDirect8( 6 );
			ChangeDirect4( 1 );
			int[] anime = GetPitcherThrowAry( ++script[ 1 ] );
			SetSebF_anime( anime[ 3 ] );
			if( script[ 1 ] == anime[ 1 ]  &&  gameManager_.GetBall().havePlayer_ == this ) {
				ThrowBall( true, false );
				gameManager_.ChangeStep( 8 );
			}
			return script[ 1 ] >= anime[ 2 ]  ||  gameManager_.IsStep( 14 );
		}

		// [11, counter]: the catcher holds the pitch a moment
		bool ProcScript_catcherWait( int[] script ) {
			if( ! IsSeb( 35 ) ) ChangeSeb( 35 );
			SetSebF( 0 );
			v_.Set( 0f, 0f, 0f );
			return ++script[ 1 ] >= 12;
		}

		// [12, 0]: the umpire's count of the caught pitch: a swing or a pitch in the zone is a strike. Strike three: 10,
		// ball four: 11; a steal: the catcher throws to the base (step 14); else the ball goes back to the pitcher (18)
		bool ProcScript_catcherNextDecide( int[] script ) {
			Ball ball = gameManager_.GetBall();
			Team offence = GetEnemyTeam();
			Player batter = offence.GetBatter();
			bool isStrike = ball.paramI_[ 12 ] == 1  ||  ( batter != null  &&  batter.batterP_[ 4 ] == 1 );
			gameManager_.Proc_count( isStrike ? 0 : 1 );
			if( isStrike  &&  gameManager_.GetCount( 0 ) >= 3 ) {
				gameManager_.ChangeStep( 10 );
				return true;
			}
			if( ! isStrike  &&  gameManager_.GetCount( 1 ) >= 4 ) {
				gameManager_.ChangeStep( 11 );
				return true;
			}
			if( isStrike ) gameManager_.Call_referee( 2, pos_ );
			Player runner = null;
			foreach( Player p in offence.offencePlayerList_ ) {
				if( p.runP_[ 0 ] == 1  &&  p.Is_stealBaseAct()  &&  ( runner == null  ||  p.runP_[ 3 ] > runner.runP_[ 3 ] ) ) runner = p;
			}
			if( runner == null ) {
				gameManager_.ChangeStep( 18 );
				return true;
			}
			ballHolderP_[ 0 ] = 1;
			ballHolderP_[ 3 ] = GameManager.BASE_TO_POSITION_ID[ runner.runP_[ 3 ] + 1 ];
			ballHolderP_[ 4 ] = 2;
			gameManager_.ChangeStep( 14 );
			gameManager_.ChangeDeffenceStep( 4 );
			AddScript_waitStop( ballHolderP_[ 5 ] );
			AddScript_throwBall( true );
			return true;
		}

		// [13, 0]: the catcher throws the ball back to the pitcher
		bool ProcScript_returnToPitcher( int[] script ) {
			AddScript_throwBall( false );
			return true;
		}

		// [14, done]: the swing over the pitch's frames (ball.paramI_[9] counts from the release); contact at the meeting
		// frame bats the ball; a hit-by-pitch stops the ball at the batter (step 12)
		bool ProcScript_batterSwing( int[] script ) {
			Ball ball = gameManager_.GetBall();
			int cnt = ball.paramI_[ 9 ];
			if( ! gameManager_.IsStep( 8 ) ) return true;
			if( batterP_[ 4 ] == 1 ) {
				int[] swing = GetBatterSwingAry( cnt );
				if( ! IsSeb( swing[ 3 ] ) ) ChangeSeb( swing[ 3 ] );
				SetSebF_anime( swing[ 4 ] );
				if( cnt >= swing[ 1 ]  &&  batterP_[ 3 ] == 1 ) {
					Batting();
					return true;
				}
				return false;
			}
			if( ball.paramI_[ 12 ] == 2  &&  cnt >= ball.paramI_[ 21 ] ) {
				ball.Set_bound( 0f, 2f, 0f );
				AddScript_waitStopSeb( 30, 11, 0 );
				gameManager_.ChangeStep( 12 );
				return true;
			}
			return false;
		}

		// [15, 0]: the batting stance (the bunt stance in a bunt at-bat)
		bool ProcScript_setUpBatting( int[] script ) {
			ChangeSeb( CheckFlag( 65536 ) ? 33 : 21 );
			SetSebF( 0 );
			v_.Set( 0f, 0f, 0f );
			return true;
		}

		// [16, counter]: out: walk towards the bench, then leave the field (flag 16: Team drops the player)
		bool ProcScript_runnerOut( int[] script ) {
			goalPos_.Set( GetMyBenchPos() );
			SetMoveParam( goalPos_, DEFFENCE_MOVEPOSITIONPOS_DEFAULT );
			if( ++script[ 1 ] < RUNNER_LEAVE_TIME ) return false;
			OnFlag( 16 );
			return true;
		}

		// [17, counter]: home in: a moment of joy, then leave the field
		bool ProcScript_runnerHomeIn( int[] script ) {
			v_.Set( 0f, 0f, 0f );
			if( ! IsSeb( 35 ) ) ChangeSeb( 35 );
			if( ++script[ 1 ] < RUNNER_LEAVE_TIME ) return false;
			ChangeSeb( SEB_00_STANBY );
			OnFlag( 16 );
			return true;
		}

		// [18, x, z, base, counter]: slide into the base; on it the runner reaches the base
		bool ProcScript_runnerSliding( int[] script ) {
			if( ! IsSeb( 3 ) ) ChangeSeb( 3 );
			goalPos_.Set( script[ 1 ], 0f, script[ 2 ] );
			runP_[ 5 ] = script[ 3 ] + 1;
			int animeCnt = paramI_[ 7 ];
			bool isArrive = SetMoveParam( goalPos_, 1.2f );
			ChangeSeb( 3 );
			paramI_[ 7 ] = animeCnt;
			if( ! isArrive  &&  ++script[ 4 ] < 30 ) return false;
			ChangeSeb( SEB_00_STANBY );
			if( IsOnBase( script[ 3 ] ) ) SetRunnningOnBase( script[ 3 ], true );
			return true;
		}
		const int RUNNER_LEAVE_TIME = 30;

		// a defender reaches the free ball: a throw only by its target, a batted or loose ball by anyone. Caught in the
		// air in step 14: fly out; the first fielding of a batted ball is recorded
		void Proc_catchCheck( Ball ball ) {
			if( ball.paramI_[ 4 ] == 0  &&  bririlin.unity.util.BitUtil.Check( ball.paramI_[ 18 ], 32 ) ) return;		// foul out of the ground
			int index = Math.Min( ball.paramI_[ 9 ], ball.paramI_[ 10 ] );
			if( ball.paramI_[ 4 ] == 1 ) {
				if( ball.paramI_[ 2 ] != paramI_[ 1 ]  ||  ball.paramI_[ 5 ] != paramI_[ 12 ] ) return;
			}
			else if( ! gameManager_.IsStep( 14 )  &&  ! gameManager_.IsStep( 18 )  ||  ball.paramI_[ 9 ] < 8 ) {
				return;
			}
			if( gameManager_.IsStep( 8 )  &&  index <= ball.paramI_[ 21 ] ) return;		// the pitch passes the batter first
			if( ball.pos_.y_ > ( ball.paramI_[ 4 ] == 1 ? CATCH_REACH_THROW_H : Ball.CATCH_H ) ) return;
			Vector3D prev = ball.movePosData_[ Math.Max( index - 1, 0 ) ];
			if( GetLen_segment( prev, ball.pos_ ) > ( ball.paramI_[ 4 ] == 1 ? CATCH_REACH_THROW : CATCH_REACH ) ) return;
			bool isFly = ball.paramI_[ 4 ] == 0  &&  index < ball.paramI_[ 13 ]  &&  gameManager_.IsDeffenceStep( 1 );
			bool isFirst = ball.paramI_[ 4 ] == 0  &&  gameManager_.batterResultP_[ 14 ] == 0  &&  gameManager_.batterResultP_[ 15 ] == 0;
			if( isFirst  &&  gameManager_.IsStep( 14 )  &&  ball.paramI_[ 11 ] == 0  &&  ! isFly  &&  ! Ball.IsFairPos( ball.pos_.x_, ball.pos_.z_ ) ) {
				gameManager_.Proc_foul( true );		// the batted ball touched in foul ground before the bases
				return;
			}
			if( ball.paramI_[ 4 ] == 0  &&  gameManager_.IsStep( 14 ) ) {
				// a batted ball is missed by the worse fielders and the faster the ball; a fly or a slow ball drops off the glove
				if( gameManager_.paramI_[ 11 ] < ballHolderP_[ 1 ] ) return;
				float speed = (float)Math.Sqrt( ( ball.pos_.x_ - prev.x_ ) * ( ball.pos_.x_ - prev.x_ ) + ( ball.pos_.z_ - prev.z_ ) * ( ball.pos_.z_ - prev.z_ ) );
				int rate = game_soccer.GameUtil.RateConvert( GetPlayerData().GetEva_deffence(), 0, 1000, isFly ? 92 : 80, 99, true ) - (int)Math.Max( 0f, speed - 6f ) * 4;
				if( game_soccer.GameUtil.Random( 100 ) >= rate ) {
					ballHolderP_[ 1 ] = gameManager_.paramI_[ 11 ] + CATCH_MISS_TIME;
					if( isFly  ||  speed < 3f ) {		// an error
						ball.Set_bound( game_soccer.GameUtil.Random( 5 ) - 2, 3f, game_soccer.GameUtil.Random( 5 ) - 2 );
						team_.Add_matchErrorNum();
					}
					return;
				}
			}
			HaveBall( ball );
			ball.paramI_[ 18 ] = bririlin.unity.util.BitUtil.Off( ball.paramI_[ 18 ], 64 );
			if( gameManager_.IsStep( 8 ) ) {
				gameManager_.ChangeStep( 9 );
			}
			else if( gameManager_.IsStep( 14 ) ) {
				if( isFly ) team_.Proc_out( Team.OUTYPE_FLYOUT, -1, this );
				else if( isFirst ) {
					gameManager_.Set_batterResult_update( 13, paramI_[ 12 ] );
					gameManager_.Set_batterResult_update( 14, (int)pos_.x_ );
					gameManager_.Set_batterResult_update( 15, (int)pos_.z_ );
				}
				if( gameManager_.IsStep( 14 ) ) gameManager_.ChangeDeffenceStep( 4 );
			}
			ClearScript();
			AddScript_catchBall( ball.paramI_[ 1 ] );
		}
		const float CATCH_REACH = 20f;
		const float CATCH_REACH_THROW = 30f;
		const int CATCH_MISS_TIME = 15;	// frames before a fielder who missed the ball can take it
		const float CATCH_REACH_THROW_H = 60f;

		// horizontal distance from pos_ to the segment a-b
		float GetLen_segment( Vector3D a, Vector3D b ) {
			float dx = b.x_ - a.x_, dz = b.z_ - a.z_;
			float len2 = dx * dx + dz * dz;
			float t = len2 <= 0f ? 0f : Math.Clamp( ( ( pos_.x_ - a.x_ ) * dx + ( pos_.z_ - a.z_ ) * dz ) / len2, 0f, 1f );
			float x = a.x_ + dx * t - pos_.x_, z = a.z_ + dz * t - pos_.z_;
			return (float)Math.Sqrt( x * x + z * z );
		}

		// the holder on a base with a forced runner still to arrive there: force out
		void Proc_forceOut() {
			if( ! gameManager_.IsStep( 14 ) ) return;
			for( int baseId = 0; baseId < 4; baseId++ ) {
				if( ! IsOnBase( baseId ) ) continue;
				foreach( object[] outInfo in team_.outInfoList_ ) {
					int[] info = (int[])outInfo[ Team.OUTINFOIDX_INTARY ];
					if( info[ Team.OUTINFOIDXINTARY_00_OUTTYPE ] != Team.OUTYPE_FLYOUT  &&  info[ Team.OUTINFOIDXINTARY_01_BASE ] == baseId ) {
						team_.Proc_out( info[ Team.OUTINFOIDXINTARY_00_OUTTYPE ], baseId, this );
						return;
					}
				}
			}
		}

		// school frame: the scripts (a finished one is removed and the next runs in the same frame), walking,
		// the leader's trail, classroom study, balloons and effects
		public void Update_school() {
			OnFlag( 2 );		// face the walking direction (a script may turn it off)
			OffFlag( 0x2000 );	// jump pose, set per frame
			if( CheckFlag( FLAG_ANIME )  ||  ! IsSeb( SEB_00_STANBY ) ) paramI_[ 7 ]++;
			for( int n = 0; n < SCRIPT_LOOP_MAX  &&  script_.Size() > 0; n++ ) {
				int[] script = script_.ElementAt( 0 );
				if( ! ProcScript_school( script ) ) break;
				script_.RemoveElement( script );
			}
			Move();
			game_soccer.GameCamera.ConvertGlobalToAddressMain( pos_, address_ );
			if( IsGroupLeader()  &&  game_soccer.GameUtil.GetLenFrom2Pos( pos_, group_.saveLeaderPosAry_[ 0 ] ) >= 1f ) {
				group_.Update_saveLeaderPos();
			}
			if( schoolParamI_[ 29 ] != 0  &&  Update_schoolStudy() ) {
				Set_nextGoPlace( 1, false );	// lessons over: out of the school building
			}
			Update_addExp();
			Update_fukidashiEffect();
		}

		const int SCRIPT_LOOP_MAX = 8;

		// school scripts by id (0-7, 23-24 here; 25-55 in Player.SchoolScripts.cs, Player.MoveAndCatch.cs); others are dropped
		bool ProcScript_school( int[] script ) {
			switch( script[ 0 ] ) {
				case 0: return ProcScript_wait( script );
				case 1: return ProcScript_waitStop( script );
				case 2: return ProcScript_waitStopSeb( script );
				case 3: ChangeDirect8( script[ 1 ] ); return true;
				case 4: ChangeDirect4( script[ 1 ] ); return true;
				case 5: ChangeSeb( script[ 1 ] ); return true;
				case 6: ChangeRunState( script[ 1 ] ); return true;
				case 7: return ProcScript_moveGoalPos( script );
				case 23: return ProcScript_goPlace_regist( script );
				case 24: return ProcScript_goPlace_move( script );
				case 25: return ProcScript_tenant_order( script );
				case 26: return ProcScript_tenant_in( script );
				case 27: return ProcScript_tenant_use( script );
				case 28: return ProcScript_practice_in( script );
				case 29:
				case 30: return ProcScript_follow_leader( script );
				case 31: return ProcScript_practice_moveIdly( script );
				case 32: return ProcScript_practice_moveIdlyWait( script );
				case 33: return ProcScript_practice_ball_catch( script );
				case 34: return ProcScript_practice_ball_throw( script );
				case 35: return ProcScript_practice_ball_release( script );
				case 36: return ProcScript_practice_00_swing( script );
				case 37: return ProcScript_practice_00_swingAdjust( script );
				case 38: return ProcScript_practice_01_catchBall_standby( script );
				case 39: return ProcScript_practice_02_batting( script );
				case 40: return ProcScript_practice_03_dash_order( script );
				case 41: return ProcScript_practice_03_dash_run( script );
				case 42: return ProcScript_practice_04_knock_knocker( script );
				case 43: return ProcScript_practice_04_knock_deffence( script );
				case 44: return ProcScript_practice_04_knock_setting( script );
				case 45: return ProcScript_practice_05_bunt_throw( script );
				case 46: return ProcScript_practice_05_bunt_batter( script );
				case 47: return ProcScript_practice_06_sliding_order( script );
				case 48: return ProcScript_practice_06_sliding_run( script );
				case 49: return ProcScript_practiceGroundCheer_moveCheerPos( script );
				case 50: return ProcScript_practiceGroundCheer_wait( script );
				case 51: return ProcScript_practiceGroundCheer_paramUp( script );
				case 52: return ProcScript_fukidashi( script );
				case 53: return ProcScript_effect( script );
				case 54: return ProcScript_setNextGoPlace( script );
				case 55: return ProcScript_cheer_jump( script );
			}
			return true;
		}

		// [0|1, frames left]: wait keeps the motion going, waitStop stands still
		public bool ProcScript_wait( int[] script ) {
			return --script[ 1 ] <= 0;
		}
		public bool ProcScript_waitStop( int[] script ) {
			v_.Set( 0f, 0f, 0f );
			OffFlag( FLAG_ANIME );
			return --script[ 1 ] <= 0;
		}
		// [2, frames left, seb, frame]: hold one frame of an animation
		public bool ProcScript_waitStopSeb( int[] script ) {
			if( ! IsSeb( script[ 2 ] ) ) ChangeSeb( script[ 2 ] );
			SetSebF( script[ 3 ] );
			v_.Set( 0f, 0f, 0f );
			return --script[ 1 ] <= 0;
		}
		// [7, x, z, run, speedRate*100]: walk (run: jog) to (x, z)
		public bool ProcScript_moveGoalPos( int[] script ) {
			goalPos_.Set( script[ 1 ], 0f, script[ 2 ] );
			if( script[ 3 ] == 1  &&  ! IsSeb( SEB_02_GENTLEMOVE ) ) ChangeSeb( SEB_02_GENTLEMOVE );
			OnFlag( FLAG_ANIME );
			int animeCnt = paramI_[ 7 ];
			if( ! SetMoveParam( goalPos_, script[ 4 ] / 100f ) ) {
				paramI_[ 7 ] = animeCnt;
				return false;
			}
			if( script[ 3 ] == 1 ) ChangeSeb( SEB_00_STANBY );
			OffFlag( FLAG_ANIME );
			return true;
		}
		// [23, goType]: choose a destination of goType and set off (24); nothing reachable: home
		public bool ProcScript_goPlace_regist( int[] script ) {
			if( ! Regist_goPlace( script[ 1 ], Get_goPlaceTenant( script[ 1 ] ) ) ) GoHome();
			return true;
		}
		// umpire: refereeP_ [0] state (1 stand, 2 call), [1] counter, [2] call id; a call pose lasts REFEREE_CALL_TIME,
		// the umpire faces the ball
		public void Update_referee() {
			paramI_[ 7 ]++;
			refereeP_[ 1 ]++;
			paramI_[ 6 ] = refereeP_[ 0 ] == 2 ? 3 : SEB_00_STANBY;
			if( refereeP_[ 0 ] == 2  &&  refereeP_[ 1 ] >= REFEREE_CALL_TIME ) ChangeRefereeState( 1, 0 );
			Ball ball = gameManager_.GetBall();
			if( ball != null ) SetDirectFrom2Pos( pos_, ball.pos_ );
			Update_fukidashiEffect();
		}
		const int REFEREE_CALL_TIME = 30;

		// debug car (state 8): the arrow keys push it, it rolls and faces its way
		public void Update_car() {
			bririlin.unity.ui.Canvas canvas = bririlin.unity.ui.Canvas.GetInstance();
			float ax = ( canvas.CheckKeyState( 262144 ) ? CAR_ACCEL : 0f ) - ( canvas.CheckKeyState( 65536 ) ? CAR_ACCEL : 0f );
			float az = ( canvas.CheckKeyState( 524288 ) ? CAR_ACCEL : 0f ) - ( canvas.CheckKeyState( 131072 ) ? CAR_ACCEL : 0f );
			old_pos_.Set( pos_ );
			v_.Set( ( v_.x_ + ax ) * 0.95f, 0f, ( v_.z_ + az ) * 0.95f );
			pos_.Add( v_ );
			int[] direct = gameManager_.GetMoveDirect( old_pos_, pos_ );
			if( direct != null ) ChangeDirect8( DIRECT8_CONVERT[ direct[ 0 ] ] );
		}
		const float CAR_ACCEL = 1f;

		// debug car on the fence check (state 10): it bounces off fence cells and the ground's edge
		public void Update_car_chFence() {
			Update_car();
			if( Ball.Ch_mapchip( pos_.x_, pos_.z_ ) != 0 ) {
				pos_.Set( old_pos_ );
				v_.Set( -v_.x_ * 0.5f, 0f, -v_.z_ * 0.5f );
			}
		}

		//------------------------------------------------ school save (links as ids, re-linked in Deserialize_final; balloon_ not saved)
		int deserializeFinal_tenant_uid, deserializeFinal_tArea_uid, deserializeFinal_group_uid;
		int[] deserializeFinal_haveBall;	// tArea uid, tAreaGroup id, index in its ballList_

		public void Serialize( OutputStream os ) {
			game_soccer.GameUtil.Serialize_ints( os, paramI_ );
			game_soccer.GameUtil.Serialize_ints( os, schoolParamI_ );
			bririlin.unity.util.StreamUtil.WriteVector3D( os, pos_ );
			bririlin.unity.util.StreamUtil.WriteVector3D( os, old_pos_ );
			bririlin.unity.util.StreamUtil.WriteVector3D( os, v_ );
			bririlin.unity.util.StreamUtil.WriteVector3D( os, a_ );
			bririlin.unity.util.StreamUtil.WriteVector3D( os, goalPos_ );
			game_soccer.GameUtil.Serialize_ints( os, address_ );
			game_soccer.GameUtil.Serialize_rows( os, script_ );
			game_soccer.GameUtil.Serialize_rows( os, routeData_ );
			game_soccer.GameUtil.Serialize_rows( os, useTenantParamList_ );
			TAreaGroup ballGroup = haveBall_ != null ? haveBall_.tAreaGroup_ : null;
			game_soccer.GameUtil.Serialize_ints( os, new int[]{ tenant_ != null ? tenant_.param_.ints[ 0 ] : -1, tArea_ != null ? tArea_.paramI_[ 0 ] : -1, group_ != null ? group_.uid_ : -1,
				ballGroup != null ? ballGroup.tArea_.paramI_[ 0 ] : -1, ballGroup != null ? ballGroup.paramI_[ TAreaGroup.PARAMI_GROUPID ] : -1,
				ballGroup != null ? ballGroup.ballList_.IndexOf( haveBall_ ) : -1 } );
		}
		public void Deserialize( InputStream @is ) {
			paramI_ = game_soccer.GameUtil.Deserialize_ints( @is );
			schoolParamI_ = game_soccer.GameUtil.Deserialize_ints( @is );
			pos_ = bririlin.unity.util.StreamUtil.ReadVector3D( @is );
			old_pos_ = bririlin.unity.util.StreamUtil.ReadVector3D( @is );
			v_ = bririlin.unity.util.StreamUtil.ReadVector3D( @is );
			a_ = bririlin.unity.util.StreamUtil.ReadVector3D( @is );
			goalPos_ = bririlin.unity.util.StreamUtil.ReadVector3D( @is );
			address_ = game_soccer.GameUtil.Deserialize_ints( @is );
			game_soccer.GameUtil.Deserialize_rows( @is, script_ );
			game_soccer.GameUtil.Deserialize_rows( @is, routeData_ );
			game_soccer.GameUtil.Deserialize_rows( @is, useTenantParamList_ );
			int[] link = game_soccer.GameUtil.Deserialize_ints( @is );
			deserializeFinal_tenant_uid = link[ 0 ];
			deserializeFinal_tArea_uid = link[ 1 ];
			deserializeFinal_group_uid = link[ 2 ];
			deserializeFinal_haveBall = new int[]{ link[ 3 ], link[ 4 ], link[ 5 ] };
			// new school ids continue past the loaded ones
			if( paramI_[ 3 ] >= playerSchoolIdCnt_ ) playerSchoolIdCnt_ = paramI_[ 3 ] + 1;
		}
		public void Deserialize_final() {
			tenant_ = schoolManager_.GetTenant_fromUId( deserializeFinal_tenant_uid );
			tArea_ = schoolManager_.GetTArea_fromUId( deserializeFinal_tArea_uid );
			group_ = schoolManager_.GetGroup_fromUId( deserializeFinal_group_uid );
			haveBall_ = null;
			if( deserializeFinal_haveBall[ 0 ] != -1 ) {
				HaveBall( schoolManager_.GetTArea_fromUId( deserializeFinal_haveBall[ 0 ] ).GetTAreaGroup( deserializeFinal_haveBall[ 1 ] ).ballList_.ElementAt( deserializeFinal_haveBall[ 2 ] ) );
			}
		}

		// match snapshot: state arrays, position, motion and scripts
		public void SerializeMatchData( OutputStream os ) {
			game_soccer.GameUtil.Serialize_ints( os, paramI_ );
			game_soccer.GameUtil.Serialize_ints( os, runP_ );
			game_soccer.GameUtil.Serialize_ints( os, batterP_ );
			game_soccer.GameUtil.Serialize_ints( os, ballHolderP_ );
			bririlin.unity.util.StreamUtil.WriteVector3D( os, pos_ );
			bririlin.unity.util.StreamUtil.WriteVector3D( os, v_ );
			bririlin.unity.util.StreamUtil.WriteVector3D( os, goalPos_ );
			game_soccer.GameUtil.Serialize_rows( os, script_ );
		}
		public void DeserializeMatchData( InputStream @is ) {
			paramI_ = game_soccer.GameUtil.Deserialize_ints( @is );
			runP_ = game_soccer.GameUtil.Deserialize_ints( @is );
			batterP_ = game_soccer.GameUtil.Deserialize_ints( @is );
			ballHolderP_ = game_soccer.GameUtil.Deserialize_ints( @is );
			pos_ = bririlin.unity.util.StreamUtil.ReadVector3D( @is );
			v_ = bririlin.unity.util.StreamUtil.ReadVector3D( @is );
			goalPos_ = bririlin.unity.util.StreamUtil.ReadVector3D( @is );
			game_soccer.GameUtil.Deserialize_rows( @is, script_ );
		}

		//------------------------------------------------ identity and state
		public PlayerData GetPlayerData() {
			return apdat_.playerData_[ paramI_[ 0 ] ];
		}
		public TeamData GetTeamData() {
			return team_.GetTeamData();
		}

		public bool IsCharaTypePlayer() { return paramI_[ 5 ] == 0; }
		public bool IsCharaTypeReferee() { return paramI_[ 5 ] == 1; }
		public bool IsCharaTypeSchoolPlayer() { return paramI_[ 5 ] == 4; }
		public bool IsCharaTypeSchoolPasser() { return paramI_[ 5 ] == 5; }
		public bool IsCharaTypeSchoolManager() { return paramI_[ 5 ] == 6; }
		public bool IsCharaTypeSchoolTeacher() { return paramI_[ 5 ] == 7; }

		// bats left: the player tables hold no batting side, so everyone bats right
		public bool IsLeftHandPlayer() { return false; }

		public bool IsGroupLeader() {
			return group_ != null  &&  group_.leader_ == this;
		}

		public bool IsSeb( int seb ) {
			return paramI_[ 6 ] == seb;
		}
		public void ChangeSeb( int seb ) {
			paramI_[ 6 ] = seb;
			paramI_[ 7 ] = 0;
		}
		public void ChangeDirect8( int direct ) {
			paramI_[ 8 ] = direct;
		}
		public void ChangeDirect4( int direct ) {
			paramI_[ 9 ] = direct;
		}
		public void ChangeRunState( int state ) {
			runP_[ 0 ] = state;
			runP_[ 1 ] = 0;
		}
		// refereeP_: [0] state, [1] counter, [2] call
		public void ChangeRefereeState( int state, int call ) {
			refereeP_[ 0 ] = state;
			refereeP_[ 1 ] = 0;
			refereeP_[ 2 ] = call;
		}

		//------------------------------------------------ script enqueuers (the dispatcher runs ProcScript_*)
		// layouts: waits [id, frames left]; changes [id, value] (instant); 7 walks to arrival; the rest end with a frame counter
		public void AddScript_wait( int frames ) { AddScript( new int[]{ 0, frames } ); }
		public void AddScript_waitStop( int frames ) { AddScript( new int[]{ 1, frames } ); }
		public void AddScript_waitStopSeb( int frames, int seb, int frame ) { AddScript( new int[]{ 2, frames, seb, frame } ); }
		public void AddScript_changeDirect8( int direct ) { AddScript( new int[]{ 3, direct } ); }
		public void AddScript_changeDirect4( int direct ) { AddScript( new int[]{ 4, direct } ); }
		public void AddScript_changeSeb( int seb ) { AddScript( new int[]{ 5, seb } ); }
		public void AddScript_changeRunPState( int state ) { AddScript( new int[]{ 6, state } ); }
		public void AddScript_moveGoalPos( int x, int z ) { AddScript_moveGoalPos( x, z, false, 1f ); }
		// [7, x, z, run, speedRate*100]
		public void AddScript_moveGoalPos( int x, int z, bool run, float speedRate ) {
			AddScript( new int[]{ 7, x, z, run ? 1 : 0, (int)( speedRate * 100 ) } );
		}
		public void AddScript_catchBall( int ballUid ) { AddScript( new int[]{ 8, ballUid, 0 } ); }
		public void AddScript_throwBall( bool isExistGap ) { AddScript( new int[]{ 9, isExistGap ? 1 : 0, 0 } ); }
		public void AddScript_pitcherWait() { AddScript( new int[]{ 10, 0 } ); }
		public void AddScript_catcherWait() { AddScript( new int[]{ 11, 0 } ); }
		public void AddScript_catcherNextDecide() { AddScript( new int[]{ 12, 0 } ); }
		public void AddScript_returnToPitcher() { AddScript( new int[]{ 13, 0 } ); }
		public void AddScript_batterSwing() { AddScript( new int[]{ 14, 0 } ); }
		public void AddScript_setUpBatting() { AddScript( new int[]{ 15, 0 } ); }
		public void AddScript_runnerOut() { AddScript( new int[]{ 16, 0 } ); }
		public void AddScript_runnerHomeIn() { AddScript( new int[]{ 17, 0 } ); }
		// [18, x, z, base, counter]
		public void AddScript_runnerSliding( Vector3D pos, int baseId ) {
			AddScript( new int[]{ 18, (int)pos.x_, (int)pos.z_, baseId, 0 } );
		}
		// 23 goPlace_regist [23, goType]; 24 goPlace_move (ProcScript_goPlace_move); both survive the forced return
		public void AddScript_goPlace_regist( int goType ) { AddScript( new int[]{ 23, goType } ); }

		//------------------------------------------------ balloons and effects
		// fukidashiList_ rows: [0] kind (0 CF_STR bubble, 1 facility text), [1] bubble id / TenantData id,
		// [2] variant / index in tenantUseFukidashi_, [3] wait, [4] frames shown
		public const int FUKIDASHI_DISPTIME = 60;
		// effectList_ rows: [0] effect id (0 status up, 2 team param), [1] wait, [2] frames shown, [3..] values
		public const int EFFECT_DISPTIME = 30;
		public Vector<int[]> effectList_ = new Vector<int[]>();

		public void Regist_charaFukidashi( int fukidashiId, int dialog, int wait ) {
			fukidashiList_.Add( new int[]{ 0, fukidashiId, dialog, wait, 0 } );
		}
		public void Regist_charaFukidashi_player( int fukidashiId ) {
			Regist_charaFukidashi_player( fukidashiId, 0 );
		}
		public void Regist_charaFukidashi_player( int fukidashiId, int wait ) {
			Regist_charaFukidashi( fukidashiId, game_soccer.GameUtil.Random( CF_STR[ fukidashiId ].Length ), wait );
		}
		// 0: a club member's status ary[0] up by ary[1] (1 when absent) at once, shown after wait; 2: shown only (the caller adds the team param)
		public void Add_effect( int effectId, int wait, params int[] ary ) {
			if( effectId == 0  &&  IsCharaTypeSchoolPlayer() ) {
				GetPlayerData().Add_paramStatus( ary[ 0 ], ary.Length > 1 ? ary[ 1 ] : 1 );
			}
			int[] row = new int[ 3 + ary.Length ];
			row[ 0 ] = effectId;
			row[ 1 ] = wait;
			Array.Copy( ary, 0, row, 3, ary.Length );
			effectList_.Add( row );
		}
		public void AddEffectFukidashiStr( int tenantDataId, int index, int wait ) {
			fukidashiList_.Add( new int[]{ 1, tenantDataId, index, wait, 0 } );
		}
		// count the waits down, drop what was shown long enough (school and match frames)
		public void Update_fukidashiEffect() {
			Update_dispList( fukidashiList_, 3, FUKIDASHI_DISPTIME );
			Update_dispList( effectList_, 1, EFFECT_DISPTIME );
		}
		static void Update_dispList( Vector<int[]> list, int waitIndex, int dispTime ) {
			for( int i = list.Size() - 1; i >= 0; i-- ) {
				int[] row = list.ElementAt( i );
				if( row[ waitIndex ] > 0 ) row[ waitIndex ]--;
				else if( ++row[ waitIndex + 1 ] >= dispTime ) list.RemoveElementAt( i );
			}
		}
		// effect marks: resBaseball_.seb[ SEB_EFFECT ] / img[ IMG_EFFECT ], frame = effect id (0 uses the status icon)
		public const int SEB_EFFECT = 220;
		public const int IMG_EFFECT = 430;
		// the shown effects rise over the head with "+value" (id 0: ary[0] status, ary[1] value; others +1), stacked
		public void Draw_effect( Graphics g, int ox, int oy ) {
			int n = 0;
			foreach( int[] row in effectList_ ) {
				if( row[ 1 ] > 0 ) continue;
				int y = oy - 50 - row[ 2 ] / 2 - 12 * n++;
				if( row[ 0 ] == 0  &&  row.Length > 3 ) PlayerData.Draw_paramStatusIcon( g, ox - 16, y, row[ 3 ] );
				else apdat_.DrawSeb( g, ox - 16, y, apdat_.resBaseball_.seb[ SEB_EFFECT ], apdat_.resBaseball_.img[ IMG_EFFECT ], row[ 0 ] );
				apdat_.Draw_plusValue( g, ox + 16, y, row.Length > 4 ? row[ 4 ] : 1, 4, 4 );
			}
		}
		// the first shown balloon over the head: a CF_STR line, or a facility's line (tenantUseFukidashi_ holds CF_STR ids)
		public void Draw_fukidashi( Graphics g, int ox, int oy ) {
			foreach( int[] row in fukidashiList_ ) {
				if( row[ 3 ] > 0 ) continue;
				balloon_.Text = row[ 0 ] == 0 ? CF_STR[ row[ 1 ] ][ row[ 2 ] ] : CF_STR[ apdat_.tenantData_[ row[ 1 ] ].tenantUseFukidashi_[ row[ 2 ] ] ][ 0 ];
				balloon_.TextColor = AppData.COLOR_FUKIDASHI1;
				balloon_.SetShadow( true, AppData.COLOR_FUKIDASHI2 );
				balloon_.SetSpace( 0, 0, 0, 0, null );
				balloon_.Draw( g, ox, oy - 50 );
				return;
			}
		}
		// homework left (school, not in the lesson): the homework mark of the study display, fuller the more is left
		public void Draw_homework_fukidashi( Graphics g, int ox, int oy, Player player ) {
			if( player == TEMP_DRAW_OBJ  ||  udat_.IsMatchForm()  ||  ! player.IsCharaTypeSchoolPlayer()  ||  player.schoolParamI_[ 29 ] != 0 ) return;
			PlayerData playerData = player.GetPlayerData();
			if( ! playerData.Is_haveHomework() ) return;
			int frame = 2 - AppData.Clamp( playerData.paramI_[ 48 ] * 100 / Math.Max( playerData.paramI_[ 49 ], 1 ) / 33, 0, 2 );
			apdat_.DrawSeb( g, ox + 6, oy - 50, apdat_.resBaseball_.seb[ 124 ], apdat_.resBaseball_.img[ 334 ], frame );
		}

		//------------------------------------------------ school
		// go-place types (schoolParamI_[1]): 0 facility, 1 school building, 2 home (a gate), 3 batting facility,
		// 4 practice ground, 5 cheering at the practice ground; 10 and up: the route ignores walls (RouteSearch)
		public const int GOHOME_RATE = 20;		// % to go home after a place, plus GOHOME_RATE_USE per facility used
		public const int GOHOME_RATE_USE = 15;
		static Vector<game.Tenant> goPlaceTenantList_ = new Vector<game.Tenant>();
		static Vector<int[]> goPlaceAddressList_ = new Vector<int[]>();

		// leave school: a member living in a dormitory walks back to it, the others to a gate (deleted there)
		public void GoHome() {
			ClearScript();
			Proc_leavePlace();
			Init_useTenantParamList();
			OffFlag( 1 << 27 );
			if( group_ != null  &&  ! IsGroupLeader() ) {		// a follower leaves its group
				for( int i = 0; i < group_.sub_.Length; i++ ) {
					if( group_.sub_[ i ] == this ) group_.sub_[ i ] = null;
				}
				group_ = null;
			}
			game.Tenant dormitory = IsCharaTypeSchoolPlayer() ? GetPlayerData().Get_belongDormitry() : null;
			if( dormitory != null  &&  Regist_goPlace( 0, dormitory ) ) return;
			if( ! Regist_goPlace( 2, null ) ) OnFlag( FLAG_SCHOOL_DELETE );
		}

		// after a place of old_goType: leave it, record a facility use (useTenantParamList_ {x, y, useType, TenantData id});
		// isLeaveOnly: the caller regroups and sets the leaders off later; out of hours or done for the day: home;
		// else the facility combo (1<<27) or a new destination
		public void Set_nextGoPlace( int old_goType, bool isLeaveOnly ) {
			game.Tenant oldTenant = tenant_ != null ? tenant_ : schoolManager_.GetTenantFromAddress( schoolParamI_[ 3 ], schoolParamI_[ 4 ] );
			Proc_leavePlace();
			bool isUseTenant = ( old_goType == 0  ||  old_goType == 1  ||  old_goType == 3 )  &&  oldTenant != null;
			if( isUseTenant ) {
				useTenantParamList_.Add( new int[]{ oldTenant.address_[ 0 ], oldTenant.address_[ 1 ], oldTenant.GetTenantData().useType_, oldTenant.GetTenantData().id_ } );
			}
			if( isLeaveOnly ) return;
			if( ! apdat_.frmBaseball_.Is_timeJudge( 1 )  ||  apdat_.frmBaseball_.Is_timeJudge( 13 ) ) {
				GoHome();
				return;
			}
			game.Tenant combo = old_goType == 0  ||  old_goType == 3 ? Get_useTenantCombo( oldTenant ) : null;
			if( combo != null  &&  Regist_goPlace( 0, combo ) ) {
				OnFlag( 1 << 27 );
				return;
			}
			OffFlag( 1 << 27 );
			if( game_soccer.GameUtil.Random( 100 ) < GOHOME_RATE + GOHOME_RATE_USE * useTenantParamList_.Size() ) {
				GoHome();
				return;
			}
			int goType = Get_appear_goType( paramI_[ 5 ] );
			if( GetPlayerData().Is_haveHomework() ) goType = 1;		// homework: to the lessons (as on arrival)
			if( goType == old_goType ) goType = 0;		// not the same lesson, practice or cheering twice
			if( ! Regist_goPlace( goType, Get_goPlaceTenant( goType ) ) ) GoHome();
		}

		// out of the facility (its queue or inside; a dormitory opens the room's curtain), lessons stop, visible again;
		// the leader's followers follow it again
		void Proc_leavePlace() {
			game.Tenant tenant = tenant_ != null ? tenant_ : schoolManager_.GetTenantFromAddress( schoolParamI_[ 3 ], schoolParamI_[ 4 ] );
			if( tenant != null ) {
				tenant.orderPlayerList_.RemoveElement( this );
				if( tenant.usePlayerList_.Contains( this )  &&  tenant.GetTenantData().IsData_dormitory() ) tenant.Proc_dormitoryCurtain( this, 1 );
				tenant.usePlayerList_.RemoveElement( this );
			}
			tenant_ = null;
			schoolParamI_[ 8 ] = -1;
			schoolParamI_[ 10 ] = 0;
			OffFlag( 0x20000 );		// touchable again
			schoolParamI_[ 29 ] = 0;
			OffFlag( FLAG_NOTDISP );
			if( IsGroupLeader() ) {
				for( int i = 1; i < group_.sub_.Length; i++ ) {
					Player work = group_.sub_[ i ];
					if( work == null ) continue;
					work.OffFlag( FLAG_NOTDISP );
					work.ClearScript();
					work.AddScript_follow_leader();
				}
			}
		}

		// the facility of a go-place type: 0 a usable facility (one not used today first), 1 the school building,
		// 4/5 the practice ground; null for none
		game.Tenant Get_goPlaceTenant( int goType ) {
			goPlaceTenantList_.RemoveAllElements();
			foreach( game.Tenant tenant in schoolManager_.tenantList_ ) {
				TenantData data = tenant.GetTenantData();
				if( tenant.param_.ints[ 1 ] != 1  ||  bririlin.unity.util.BitUtil.Check( tenant.param_.ints[ 12 ], 1 ) ) continue;
				bool isPlace = goType == 1 ? data.IsData_school()
					: goType == 4  ||  goType == 5 ? data.IsData_practiceGround()
					: goType == 0  &&  ! data.IsData_school()  &&  ! data.IsData_practiceGround()  &&  ! data.IsData_dormitory()
						&&  ! bririlin.unity.util.BitUtil.Check( data.flag_, 32 );
				if( isPlace ) goPlaceTenantList_.Add( tenant );
			}
			if( goPlaceTenantList_.Size() == 0 ) return null;
			int start = game_soccer.GameUtil.Random( goPlaceTenantList_.Size() );
			for( int i = 0; i < goPlaceTenantList_.Size(); i++ ) {
				game.Tenant tenant = goPlaceTenantList_.ElementAt( ( start + i ) % goPlaceTenantList_.Size() );
				bool isUsed = false;
				foreach( int[] use in useTenantParamList_ ) {
					if( use[ 0 ] == tenant.address_[ 0 ]  &&  use[ 1 ] == tenant.address_[ 1 ] ) isUsed = true;
				}
				if( ! isUsed ) return tenant;
			}
			return goPlaceTenantList_.ElementAt( start );
		}

		// search the route to the destination and walk it (24); type 0 at a batting facility is 3; false when unreachable
		bool Regist_goPlace( int goType, game.Tenant tenant ) {
			if( goType != 2  &&  tenant == null ) return false;
			if( goType == 0  &&  tenant.GetTenantData().useType_ == 2 ) goType = 3;
			Set_goPlaceAddressList( goType, tenant );
			if( goPlaceAddressList_.Size() == 0 ) return false;
			int[][] goals = new int[ goPlaceAddressList_.Size() ][];
			for( int i = 0; i < goals.Length; i++ ) goals[ i ] = goPlaceAddressList_.ElementAt( i );
			RouteSearch routeSearch = RouteSearch.GetInstance();
			schoolParamI_[ 1 ] = goType;
			int[] goal = routeSearch.RouteSearchMain( this, address_, goals, 0 );
			if( goal == null  &&  goType == 2 ) {
				schoolParamI_[ 1 ] = goType + 10;		// shut in: home over the walls
				goal = routeSearch.RouteSearchMain( this, address_, goals, 0 );
				schoolParamI_[ 1 ] = goType;
			}
			if( goal == null ) return false;
			routeSearch.SetRouteData_mn( this, address_, goal );
			schoolParamI_[ 3 ] = goal[ 0 ];
			schoolParamI_[ 4 ] = goal[ 1 ];
			schoolParamI_[ 9 ] = tenant != null ? tenant.param_.ints[ 0 ] : -1;
			AddScript( new int[]{ 24 } );
			return true;
		}

		// goal cells: 2 the gates, 5 the free school cells beside the practice ground, else the facility's entrances
		void Set_goPlaceAddressList( int goType, game.Tenant tenant ) {
			goPlaceAddressList_.RemoveAllElements();
			if( goType == 2 ) {
				foreach( int[] address in MapMain.APPEAR_POINT_LIST_FRONT ) goPlaceAddressList_.Add( address );
			}
			else if( goType == 5 ) {
				foreach( MapchipMain mapchip in tenant.mapchips_ ) {
					for( int d = 0; d < game_soccer.GameUtil.DIRECT.Length; d++ ) {
						int x = mapchip.address_[ 0 ] + game_soccer.GameUtil.DIRECT[ d ][ 0 ];
						int y = mapchip.address_[ 1 ] + game_soccer.GameUtil.DIRECT[ d ][ 1 ];
						if( ! MapMain.Is_inSchool( x, y )  ||  apdat_.mapchipMain_[ y ][ x ].GetTenant() != null ) continue;
						goPlaceAddressList_.Add( apdat_.mapchipMain_[ y ][ x ].address_ );
					}
				}
			}
			else {
				foreach( int[] address in tenant.Get_tenantInAddressList() ) goPlaceAddressList_.Add( address );
			}
		}

		// walk to the centre of the next route cell; true once the last one is reached
		public bool Proc_moveRoute() {
			if( schoolParamI_[ 2 ] < routeData_.Size() ) {
				int[] address = routeData_.ElementAt( schoolParamI_[ 2 ] );
				game_soccer.GameCamera.ConvertAddressToGlobal( address[ 0 ], address[ 1 ], temp_goalPos );
				temp_goalPos.x_ += 50f;
				temp_goalPos.z_ += 50f;
				OnFlag( FLAG_ANIME );
				int animeCnt = paramI_[ 7 ];
				if( SetMoveParam( temp_goalPos, 1f ) ) schoolParamI_[ 2 ]++;
				paramI_[ 7 ] = animeCnt;
			}
			return schoolParamI_[ 2 ] >= routeData_.Size();
		}
		// at the destination: stand still, route done
		public bool Proc_moveRouteFinish() {
			v_.Set( 0f, 0f, 0f );
			OffFlag( FLAG_ANIME );
			routeData_.RemoveAllElements();
			schoolParamI_[ 2 ] = 0;
			return true;
		}

		public TArea GetTArea() {
			game.Tenant tenant = schoolManager_.GetTenant_fromUId( schoolParamI_[ 9 ] );
			return tenant == null ? null : tenant.GetTArea();
		}

		//------------------------------------------------ practice experience
		// schoolParamI_ [26] experience stocked in the practice; the "+exp" popup (Draw_addExp): [20] state (0 off, 1 waiting,
		// 2 shown), [21] frames left in the state, [22]/[23] experience gained, [24] frames left of the level-up mark, [25] lv param
		public const int ADDEXP_WAIT_MAX = 60;		// the members' popups spread over these frames
		public const int ADDEXP_DISPTIME = 90;
		public void Stock_exp( int value ) {
			schoolParamI_[ 26 ] += value;
		}
		// at the end of the practice: the stock times expMulti goes to lv param lvParamIndex; the popup of the index-th of num members
		public void Start_addExp( float expMulti, int lvParamIndex, int index, int num ) {
			int exp = (int)( schoolParamI_[ 26 ] * expMulti );
			schoolParamI_[ 26 ] = 0;
			if( exp <= 0  ||  ! IsCharaTypeSchoolPlayer() ) return;
			PlayerData playerData = GetPlayerData();
			int lv = playerData.Get_lv( lvParamIndex );
			playerData.Add_exp( lvParamIndex, exp );
			schoolParamI_[ 20 ] = 1;
			schoolParamI_[ 21 ] = index * ADDEXP_WAIT_MAX / Math.Max( num, 1 );
			schoolParamI_[ 22 ] = exp;
			schoolParamI_[ 23 ] = exp;
			schoolParamI_[ 24 ] = playerData.Get_lv( lvParamIndex ) > lv ? GETEXP_LVUP_TIME[ GETEXP_LVUP_TIME.Length - 1 ] : 0;
			schoolParamI_[ 25 ] = lvParamIndex;
		}
		// the popup's frames (school frame)
		void Update_addExp() {
			if( schoolParamI_[ 20 ] == 0 ) return;
			if( schoolParamI_[ 20 ] == 2  &&  schoolParamI_[ 24 ] > 0 ) schoolParamI_[ 24 ]--;
			if( --schoolParamI_[ 21 ] > 0 ) return;
			schoolParamI_[ 20 ] = schoolParamI_[ 20 ] == 1 ? 2 : 0;
			schoolParamI_[ 21 ] = ADDEXP_DISPTIME;
		}

		//------------------------------------------------ practice ball
		// the partner in the practice group (catch ball, bunt)
		public Player GetThrowBallTarget() {
			TAreaGroup group = tArea_ != null ? tArea_.GetTAreaGroup( schoolParamI_[ 13 ] ) : null;
			if( group == null ) return null;
			foreach( Player player in group.playerList_ ) {
				if( player != this ) return player;
			}
			return null;
		}
		// throwing frames (THROW_BASEDATA, quicker for a better fielder): [2] the release, last the end
		static int[] throwAnime_ = new int[ THROW_BASEDATA.Length ];
		public int[] GetThrowBallReleaseAnime() {
			int rate = game_soccer.GameUtil.RateConvert( GetPlayerData().GetEva_deffence(), 0, 1000, 80, 45, true );
			for( int i = 0; i < throwAnime_.Length; i++ ) throwAnime_[ i ] = Math.Max( i + 1, THROW_BASEDATA[ i ] * rate / 100 );
			return throwAnime_;
		}
		// frames of the catching pose
		public int GetCatchBallTime() {
			return game_soccer.GameUtil.RateConvert( GetPlayerData().GetEva_deffence(), 0, 1000, 16, 6, true );
		}
		public int GetThrowBallReleaseTime() {
			return GetThrowBallReleaseAnime()[ 2 ];
		}
		// practice throw: from the hand to the partner's chest in an arc, slower than in a match (no partner: dropped at the feet)
		public const float PRACTICE_THROWSPEED_RATE = 0.3f;
		public void ThrowBall_practice( Ball ball ) {
			if( ball == null ) return;
			if( haveBall_ == ball ) ReleaseBall();
			ball.havePlayer_ = null;
			ball.releasePlayer_ = this;
			Player target = GetThrowBallTarget();
			if( target == null ) {
				ball.Set_practiceMove( pos_.x_, 25f, pos_.z_, pos_.x_, 0f, pos_.z_, 8, Ball.PRACTICE_GRAVITY );
				return;
			}
			float dx = target.pos_.x_ - pos_.x_, dz = target.pos_.z_ - pos_.z_;
			int n = Math.Max( 4, (int)( (float)Math.Sqrt( dx * dx + dz * dz ) / ( GetThrowSpeed() * PRACTICE_THROWSPEED_RATE ) ) );
			ball.Set_practiceMove( pos_.x_, 25f, pos_.z_, target.pos_.x_, 25f, target.pos_.z_, n, Ball.PRACTICE_GRAVITY );
		}
		// a practice ball comes within reach: free (not held, not put away or waiting to be hit), not my own throw or hit,
		// low enough, its way this frame passes by me
		public const float CATCH_REACH_SCHOOL = 20f;
		static Vector3D catchWork_ = new Vector3D();
		public bool IsCatchBall_school( Ball ball ) {
			if( ball == null  ||  ball.havePlayer_ != null  ||  ball.releasePlayer_ == this ) return false;
			if( bririlin.unity.util.BitUtil.Check( ball.paramI_[ 18 ], 4 | 8 )  ||  ball.pos_.y_ > Ball.PRACTICE_CATCH_H ) return false;
			catchWork_.Set( ball.pos_.x_ - ball.v_.x_, 0f, ball.pos_.z_ - ball.v_.z_ );
			return GetLen_segment( catchWork_, ball.pos_ ) <= CATCH_REACH_SCHOOL;
		}
		// the fielder at the head of the knock line runs to the first point of the ball's way that is low enough and that he reaches in time
		public const int KNOCK_LOOKAHEAD = 60;
		static Vector3D knockPos_ = new Vector3D(), knockV_ = new Vector3D();
		public void Knock_deffence() {
			Ball ball = tArea_ != null ? tArea_.GetBall( this ) : null;
			if( ball == null  ||  ball.havePlayer_ != null  ||  bririlin.unity.util.BitUtil.Check( ball.paramI_[ 18 ], 8 ) ) return;
			knockPos_.Set( ball.pos_ );
			knockV_.Set( ball.v_ );
			for( int k = 1; k <= KNOCK_LOOKAHEAD; k++ ) {
				Ball.Move_practice( knockPos_, knockV_, ball.a_, ball.tAreaGroup_.connerPos_ );
				float dx = knockPos_.x_ - pos_.x_, dz = knockPos_.z_ - pos_.z_;
				if( knockPos_.y_ <= Ball.PRACTICE_CATCH_H  &&  GetMoveArriveTime( (float)Math.Sqrt( dx * dx + dz * dz ) ) <= k ) break;
			}
			goalPos_.Set( knockPos_.x_, 0f, knockPos_.z_ );
			SetMoveParam( goalPos_, 1f, true );
		}

		public void HaveBall( Ball ball ) {
			haveBall_ = ball;
			ball.havePlayer_ = this;
			ball.releasePlayer_ = null;
		}
		// the ball keeps its last thrower
		public void ReleaseBall() {
			if( haveBall_ != null ) {
				haveBall_.havePlayer_ = null;
				haveBall_.releasePlayer_ = this;
			}
			haveBall_ = null;
		}

		//------------------------------------------------ match
		// the bench: beside the home-3rd base line (team 0) or the home-1st base line (team 1), in foul ground, side by side
		static Vector3D benchPos_ = new Vector3D();
		public Vector3D GetMyBenchPos() {
			Vector3D home = game.Map.POSITION_BASEPOS[ 1 ];
			Vector3D line = game.Map.POSITION_BASEPOS[ paramI_[ 1 ] == 0 ? 4 : 2 ];
			Vector3D other = game.Map.POSITION_BASEPOS[ paramI_[ 1 ] == 0 ? 2 : 4 ];
			float along = ( 150f + 20f * paramI_[ 2 ] ) / game.Map.BASE_TO_BASE_DIS;
			float side = 120f / game.Map.BASE_TO_BASE_DIS;
			benchPos_.Set( home.x_ + ( line.x_ - home.x_ ) * along - ( other.x_ - home.x_ ) * side, 0f,
				home.z_ + ( line.z_ - home.z_ ) * along - ( other.z_ - home.z_ ) * side );
			return benchPos_;
		}

		// frames to run len at top speed (Move keeps MOVE_A_RATE of it)
		public int GetMoveArriveTime( float len ) {
			return (int)( len / ( GetMoveSpeedMax() * MOVE_A_RATE.x_ ) ) + 1;
		}

		// the fielder with the ball in step 14: a forced runner: run to the base when near (or no one covers it), else
		// throw to the cover; a runner off base: chase him when near, throw to the cover of his base when the ball wins;
		// from the outfield: throw back in (GetThrowBallInfo); else hold it
		public void Proc_ballHolder() {
			if( ! gameManager_.IsStep( 14 ) ) {
				SetSebF( 0 );
				return;
			}
			object[] outInfo = team_.GetThrowOutTarget_outInfo();
			if( outInfo != null ) {
				int baseId = ( (int[])outInfo[ Team.OUTINFOIDX_INTARY ] )[ Team.OUTINFOIDXINTARY_01_BASE ];
				Vector3D basePos = game.Map.GetPosFromBase( baseId );
				Player cover = team_.GetBaseCoverPlayer( baseId );
				float len = game_soccer.GameUtil.GetLenFrom2Pos( pos_, basePos );
				if( cover == null  ||  cover == this  ||  len < 150f  ||  game_soccer.GameUtil.GetLenFrom2Pos( cover.pos_, basePos ) > len ) {
					goalPos_.Set( basePos );
					SetMoveParam( goalPos_ );
					return;
				}
				AddScript_throwBase( cover, baseId );
				return;
			}
			Player runner = null;
			foreach( Player p in GetEnemyTeam().offencePlayerList_ ) {
				if( p.runP_[ 0 ] != 1  ||  p.CheckFlag( FLAG_RUNNER_OUT )  ||  p.IsOnBase() ) continue;
				if( runner == null  ||  p.runP_[ 6 ] > runner.runP_[ 6 ] ) runner = p;
			}
			if( runner != null ) {
				if( game_soccer.GameUtil.GetLenFrom2Pos( pos_, runner.pos_ ) < 120f ) {
					goalPos_.Set( runner.pos_ );
					SetMoveParam( goalPos_ );
					return;
				}
				int baseId = runner.runP_[ 11 ] == -1 ? 0 : runner.runP_[ 11 ];
				Vector3D basePos = game.Map.GetPosFromBase( baseId );
				Player cover = team_.GetBaseCoverPlayer( baseId );
				int ballTime = (int)( game_soccer.GameUtil.GetLenFrom2Pos( pos_, basePos ) / GetThrowSpeed() ) + GetThrowBallReleaseTime();
				if( cover != null  &&  cover != this  &&  ballTime + 5 < runner.GetMoveArriveTime( game_soccer.GameUtil.GetLenFrom2Pos( runner.pos_, basePos ) ) ) {
					AddScript_throwBase( cover, baseId );
					return;
				}
			}
			if( ! gameManager_.IsInField( pos_ ) ) {
				ballHolderP_[ 0 ] = 0;
				AddScript_throwBall( true );
				return;
			}
			v_.Set( 0f, 0f, 0f );
			SetSebF( 0 );
		}

		// throw to the cover of a base (GetThrowBallInfo reads ballHolderP_ [2] position, [3] base position id, [4] 2);
		// beyond the arm's reach to the nearer relay man (second or short) instead
		void AddScript_throwBase( Player cover, int baseId ) {
			ballHolderP_[ 0 ] = 1;
			ballHolderP_[ 2 ] = cover.paramI_[ 12 ];
			ballHolderP_[ 3 ] = GameManager.BASE_TO_POSITION_ID[ baseId ];
			ballHolderP_[ 4 ] = 2;
			if( game_soccer.GameUtil.GetLenFrom2Pos( pos_, game.Map.GetPosFromBase( baseId ) ) > GetThrowDisMax() ) {
				int relay = team_.GetNearCharaPosFrom2Pos( pos_, 3, 5 );
				if( relay != paramI_[ 12 ] ) {
					ballHolderP_[ 2 ] = relay;
					ballHolderP_[ 4 ] = 3;
				}
			}
			AddScript_throwBall( true );
		}

		// the batter's choice for the pitch: batterP_ [0] 0 take 1 swing 2 bunt, [2] swing type (0-1 meet, 2-3 normal,
		// 4-5 power, 6 bunt), [3] 1 contact, [4] 1 swing. Strikes are swung at by the pitch's rate and the meet, balls the
		// less the cleverer; more with two strikes. Contact against the pitch's strength
		public void Set_batterPParam() {
			Ball ball = gameManager_.GetBall();
			PlayerData pd = GetPlayerData();
			ThrowBallData td = apdat_.throwBallData_[ ball.paramI_[ 16 ] ];
			int meet = pd.Get_evaParamStatus( 1 );
			int power = pd.Get_evaParamStatus( 2 );
			int strike = gameManager_.GetCount( 0 );
			bool isZone = ball.paramI_[ 12 ] == 1;
			bool isBunt = CheckFlag( 65536 );
			for( int i = 0; i < batterP_.Length; i++ ) batterP_[ i ] = 0;
			batterP_[ 2 ] = ( power > meet + 100 ? 4 : meet > power + 100 ? 0 : 2 ) + game_soccer.GameUtil.Random( 2 );
			if( ball.paramI_[ 12 ] == 2 ) return;
			int swingRate = isBunt ? ( isZone ? 90 : 30 )
				: isZone ? td.strike_swing_rate_ + game_soccer.GameUtil.RateConvert( meet, 0, 1000, 0, 20, true ) + strike * 10
				: game_soccer.GameUtil.RateConvert( pd.Get_evaParamStatus( 7 ), 0, 1000, 35, 10, true ) + strike * 8;
			if( game_soccer.GameUtil.Random( 100 ) >= swingRate ) return;
			batterP_[ 0 ] = isBunt ? 2 : 1;
			if( isBunt ) batterP_[ 2 ] = 6;
			batterP_[ 4 ] = 1;
			int whiff = game_soccer.GameUtil.RateConvert( ball.paramI_[ 22 ], 0, 1000, td.whiffRate_[ 0 ], td.whiffRate_[ 1 ], true )
				+ game_soccer.GameUtil.RateConvert( meet, 0, 1000, 20, 0, true ) + ( isZone ? 0 : 20 );
			if( isBunt ) whiff /= 3;
			batterP_[ 3 ] = game_soccer.GameUtil.Random( 100 ) < whiff ? 0 : 1;
		}

		public bool IsBuntSwing() {
			return batterP_[ 0 ] == 2;
		}

		// slide into the base ahead (not first base) when near it and the ball is thrown there or held near it
		public bool IsActSliding() {
			int baseId = runP_[ 11 ];
			if( runP_[ 0 ] != 1  ||  baseId <= -1  ||  baseId == 1  ||  baseId == runP_[ 4 ]  ||  runP_[ 12 ] != 100  ||  runP_[ 5 ] == baseId + 1 ) return false;
			Vector3D basePos = game.Map.GetPosFromBase( baseId );
			float len = game_soccer.GameUtil.GetLenFrom2Pos( pos_, basePos );
			if( len < 25f  ||  len > 60f ) return false;
			Ball ball = gameManager_.GetBall();
			if( ball.havePlayer_ == null ) return ball.paramI_[ 4 ] == 1  &&  ball.paramI_[ 6 ] == GameManager.BASE_TO_POSITION_ID[ baseId ];
			return ball.havePlayer_.team_ != team_  &&  game_soccer.GameUtil.GetLenFrom2Pos( ball.havePlayer_.pos_, basePos ) < 100f;
		}

		// a runner further round the bases within len: the one behind waits
		public bool IsExistNearRunner( int len ) {
			foreach( Player p in team_.offencePlayerList_ ) {
				if( p == this  ||  p.runP_[ 0 ] != 1  ||  p.CheckFlag( FLAG_RUNNER_OUT ) ) continue;
				if( p.runP_[ 6 ] > runP_[ 6 ]  &&  game_soccer.GameUtil.GetLenFrom2Pos( pos_, p.pos_ ) < len ) return true;
			}
			return false;
		}

		// the next base holds a runner who stays on it
		public bool IsExistFrontRunnerOnBaseWait() {
			int goBase = runP_[ 4 ] == -1 ? 1 : ( runP_[ 4 ] + 1 ) % 4;
			if( goBase == 0 ) return false;
			foreach( Player p in team_.offencePlayerList_ ) {
				if( p == this  ||  p.runP_[ 0 ] != 1  ||  p.CheckFlag( FLAG_RUNNER_OUT ) ) continue;
				if( p.runP_[ 4 ] == goBase  &&  p.runP_[ 11 ] == goBase  &&  p.IsOnBase( goBase ) ) return true;
			}
			return false;
		}

		// runP_[6]: progress round the bases from the position (home 0, first 100 ... home 400)
		public void Update_baseProcess() {
			if( runP_[ 0 ] != 1 ) {
				runP_[ 6 ] = runP_[ 0 ] == 3 ? 400 : 0;
				return;
			}
			int from = Math.Max( runP_[ 4 ], 0 );
			Vector3D a = game.Map.GetPosFromBase( from );
			Vector3D b = game.Map.GetPosFromBase( ( from + 1 ) % 4 );
			float dx = b.x_ - a.x_, dz = b.z_ - a.z_;
			float t = ( ( pos_.x_ - a.x_ ) * dx + ( pos_.z_ - a.z_ ) * dz ) / ( dx * dx + dz * dz );
			runP_[ 6 ] = from * 100 + (int)( Math.Clamp( t, 0f, 1f ) * 100f );
		}

		// keep a chase goal on the ground
		public void Update_deffencePos( Vector3D pos ) {
			game.MapchipMatch[][] map = apdat_.mapchipMatch_;
			pos.x_ = Math.Clamp( pos.x_, 0f, map[ 0 ].Length * 100f );
			pos.z_ = Math.Clamp( pos.z_, 0f, map.Length * 100f );
		}

		// a new batted ball: the run-or-return decision and the slide are taken again
		public void Reset_goBaseInfo() {
			runP_[ 5 ] = 0;
			runP_[ 23 ] = -1;
			runP_[ 24 ] = 0;
			runP_[ 25 ] = 0;
		}
	}
}
