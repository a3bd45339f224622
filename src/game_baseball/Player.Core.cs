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
		public const int BALLHOLDER_EVA_THROW_RUN_BASE = 90;
		public const int CHARATYPESCHOOL_DISPID_OFF = 1000;
		public const int FUKIDASHI_SCHOOL_TENANTOUT_PRACTICE = 60;
		public const int FUKIDASHI_SCHOOL_USETENANTCOMBO_RP00 = 53;
		public const int SCHOOLSTUDY_STUDY_NORMALRATE = 70;

		// movement tuning
		public static float SPEED_MAX_RATE = 1.5f;
		public static float SPEED_SPEEDUP_RATE = 2f;
		public static float DEFFENCE_MOVEPOSITIONPOS_DEFAULT = 0.5f;
		public static float[] SPEED_DATA = new float[]{ 2f, 5f };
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
		public static int[] COLLISION_PLAYER_RECT = new int[]{ -12, -40, 24, 44 };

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

			paramI_ = new int[ 21 ];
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

		public void Set_moveSpeedAry() { throw new NotImplementedException(); }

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

		public void Update( int i ) { throw new NotImplementedException(); }
		public void Update_school() { throw new NotImplementedException(); }
		public void Update_referee() { throw new NotImplementedException(); }
		public void Update_car() { throw new NotImplementedException(); }
		public void Update_car_chFence() { throw new NotImplementedException(); }

		//------------------------------------------------ school save (links as ids, re-linked in Deserialize_final; balloon_ not saved)
		int deserializeFinal_tenant_uid, deserializeFinal_tArea_uid, deserializeFinal_group_uid;
		int[] deserializeFinal_haveBall;	// tArea uid, tAreaGroup id, index in its ballList_

		public void Serialize( OutputStream os ) {
			Serialize_ints( os, paramI_ );
			Serialize_ints( os, schoolParamI_ );
			bririlin.unity.util.StreamUtil.WriteVector3D( os, pos_ );
			bririlin.unity.util.StreamUtil.WriteVector3D( os, old_pos_ );
			bririlin.unity.util.StreamUtil.WriteVector3D( os, v_ );
			bririlin.unity.util.StreamUtil.WriteVector3D( os, a_ );
			bririlin.unity.util.StreamUtil.WriteVector3D( os, goalPos_ );
			Serialize_ints( os, address_ );
			Serialize_rows( os, script_ );
			Serialize_rows( os, routeData_ );
			Serialize_rows( os, useTenantParamList_ );
			TAreaGroup ballGroup = haveBall_ != null ? haveBall_.tAreaGroup_ : null;
			Serialize_ints( os, new int[]{ tenant_ != null ? tenant_.param_.ints[ 0 ] : -1, tArea_ != null ? tArea_.paramI_[ 0 ] : -1, group_ != null ? group_.uid_ : -1,
				ballGroup != null ? ballGroup.tArea_.paramI_[ 0 ] : -1, ballGroup != null ? ballGroup.paramI_[ TAreaGroup.PARAMI_GROUPID ] : -1,
				ballGroup != null ? ballGroup.ballList_.IndexOf( haveBall_ ) : -1 } );
		}
		public void Deserialize( InputStream @is ) {
			paramI_ = Deserialize_ints( @is );
			schoolParamI_ = Deserialize_ints( @is );
			pos_ = bririlin.unity.util.StreamUtil.ReadVector3D( @is );
			old_pos_ = bririlin.unity.util.StreamUtil.ReadVector3D( @is );
			v_ = bririlin.unity.util.StreamUtil.ReadVector3D( @is );
			a_ = bririlin.unity.util.StreamUtil.ReadVector3D( @is );
			goalPos_ = bririlin.unity.util.StreamUtil.ReadVector3D( @is );
			address_ = Deserialize_ints( @is );
			Deserialize_rows( @is, script_ );
			Deserialize_rows( @is, routeData_ );
			Deserialize_rows( @is, useTenantParamList_ );
			int[] link = Deserialize_ints( @is );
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

		static void Serialize_ints( OutputStream os, int[] ary ) {
			bririlin.unity.util.StreamUtil.WriteShort( os, (short)ary.Length );
			for( int i = 0; i < ary.Length; i++ ) bririlin.unity.util.StreamUtil.WriteInt( os, ary[ i ] );
		}
		static int[] Deserialize_ints( InputStream @is ) {
			int[] ary = new int[ bririlin.unity.util.StreamUtil.ReadShort( @is ) ];
			for( int i = 0; i < ary.Length; i++ ) ary[ i ] = bririlin.unity.util.StreamUtil.ReadInt( @is );
			return ary;
		}
		static void Serialize_rows( OutputStream os, Vector<int[]> rows ) {
			bririlin.unity.util.StreamUtil.WriteShort( os, (short)rows.Size() );
			for( int i = 0; i < rows.Size(); i++ ) Serialize_ints( os, rows.ElementAt( i ) );
		}
		static void Deserialize_rows( InputStream @is, Vector<int[]> rows ) {
			rows.RemoveAllElements();
			int num = bririlin.unity.util.StreamUtil.ReadShort( @is );
			for( int i = 0; i < num; i++ ) rows.Add( Deserialize_ints( @is ) );
		}

		public void SerializeMatchData( OutputStream os ) { throw new NotImplementedException(); }
		public void DeserializeMatchData( InputStream @is ) { throw new NotImplementedException(); }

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

		public bool IsLeftHandPlayer() { throw new NotImplementedException(); }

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
		public void Regist_charaFukidashi( int fukidashiId, int dialog, int wait ) { throw new NotImplementedException(); }
		public void Regist_charaFukidashi_player( int fukidashiId ) {
			Regist_charaFukidashi_player( fukidashiId, 0 );
		}
		public void Regist_charaFukidashi_player( int fukidashiId, int wait ) { throw new NotImplementedException(); }
		public void Add_effect( int effectId, int wait, params int[] ary ) { throw new NotImplementedException(); }
		public void AddEffectFukidashiStr( int tenantDataId, int index, int wait ) { throw new NotImplementedException(); }
		public void Draw_effect( Graphics g, int ox, int oy ) { throw new NotImplementedException(); }
		public void Draw_fukidashi( Graphics g, int ox, int oy ) { throw new NotImplementedException(); }
		public void Draw_homework_fukidashi( Graphics g, int ox, int oy, Player player ) { throw new NotImplementedException(); }

		//------------------------------------------------ school
		public void GoHome() { throw new NotImplementedException(); }
		public void Set_nextGoPlace( int goType, bool b ) { throw new NotImplementedException(); }
		public bool Proc_moveRoute() { throw new NotImplementedException(); }
		public bool Proc_moveRouteFinish() { throw new NotImplementedException(); }

		public TArea GetTArea() {
			game.Tenant tenant = schoolManager_.GetTenant_fromUId( schoolParamI_[ 9 ] );
			return tenant == null ? null : tenant.GetTArea();
		}

		public void Stock_exp( int value ) { throw new NotImplementedException(); }
		public void Start_addExp( float expMulti, int lvParamIndex, int index, int num ) { throw new NotImplementedException(); }

		//------------------------------------------------ practice ball
		public Player GetThrowBallTarget() { throw new NotImplementedException(); }
		public int[] GetThrowBallReleaseAnime() { throw new NotImplementedException(); }
		public int GetCatchBallTime() { throw new NotImplementedException(); }
		public int GetThrowBallReleaseTime() { throw new NotImplementedException(); }
		public void ThrowBall_practice( Ball ball ) { throw new NotImplementedException(); }
		public bool IsCatchBall_school( Ball ball ) { throw new NotImplementedException(); }
		public void Knock_deffence() { throw new NotImplementedException(); }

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
		public Vector3D GetMyBenchPos() { throw new NotImplementedException(); }
		public int GetMoveArriveTime( float len ) { throw new NotImplementedException(); }
		public void Proc_ballHolder() { throw new NotImplementedException(); }
		public void Set_batterPParam() { throw new NotImplementedException(); }
		public bool IsBuntSwing() { throw new NotImplementedException(); }
		public bool IsActSliding() { throw new NotImplementedException(); }
		public bool IsExistNearRunner( int len ) { throw new NotImplementedException(); }
		public bool IsExistFrontRunnerOnBaseWait() { throw new NotImplementedException(); }
		public void Update_baseProcess() { throw new NotImplementedException(); }
		public void Update_deffencePos( Vector3D pos ) { throw new NotImplementedException(); }
		public void Reset_goBaseInfo() { throw new NotImplementedException(); }
	}
}
