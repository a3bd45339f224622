/*
 * Runs one practice area of the baseball school as a per-frame state machine. Update moves through
 * init, gathering, waiting, moving to position, prepare, main and finish. Join_practice feeds
 * players in: while gathering they go straight into playerList_, in later states into
 * standbyList_. Create_tAreaGroup and Join_practice_middle split players into TAreaGroup subgroups
 * by practice kind, and SetScript_prepare queues their practice scripts. Proc_finish merges
 * standbys, grants experience, regroups everyone and returns to init. Serialize and Deserialize
 * store only ids, which Deserialize_final must resolve later through SchoolManager, and the static
 * scratch lists are shared by every instance.
 */
using bririlin.unity.util;

using data;
using game;
using main;
using game_soccer;
using bririlin.unity.ui;
using cfg;
using game_baseball;
using bririlin.unity.m3d4.util3d;

namespace game_baseball
{
public class TArea
{
	/// <summary>
	/// Slot indices into paramI_; PARAMI_MAX sizes the array, and Serialize writes every slot in
	/// order, so adding a slot changes the saved stream layout.
	/// </summary>
	public const int PARAMI_UID = 0;
	public const int PARAMI_STATE = 1;
	public const int PARAMI_STATECNT = 2;
	public const int PARAMI_PRACTICE_GROUNDTYPE = 3;
	public const int PARAMI_PRACTICE_ID = 4;
	public const int PARAMI_MINUTE_PROGRESS = 5;
	public const int PARAMI_PRACTICEPOLICY_AMOUNTLV = 6;
	public const int PARAMI_PRACTICEPOLICY_POLICY = 7;
	public const int PARAMI_MAX = 8;
	
	/// <summary>
	/// State values for Update; their numeric order matters because IsStateUnder compares with &lt;
	/// and &lt;=, e.g. Join_practice treats every state below STATE_P22_MAIN and above gathering as
	/// the standby phase.
	/// </summary>
	public const int STATE_P00_INIT = 0;
	public const int STATE_P10_GATHER = 1;
	public const int STATE_P11_WAIT_PREPARE = 2;
	public const int STATE_P20_MOVEPOSITION = 3;
	public const int STATE_P21_PREPARE = 4;
	public const int STATE_P22_MAIN = 5;
	public const int STATE_P23_FINISH = 6;
	
	/// <summary>
	/// Ground type chooses between a 3-wide and a 4-wide chip block in Get_practiceMoveIdlyGoalPos
	/// and between the smaller and larger capacities in Get_practice_capacity and
	/// Get_practice_groupCapacity.
	/// </summary>
	public const int PRACTICEGROUNDTYPE_3_3 = 0;
	public const int PRACTICEGROUNDTYPE_4_4 = 1;
	
	/// <summary>
	/// Tables indexed by practice id 0..6; GetStartMinNum reads PRACTICE_MIN_STARTNUM, so every
	/// practice here starts at two gathered players.
	/// </summary>
	public static int[] PRACTICE_MIN_STARTNUM = { 2,2,2,2,2, 2,2 };
	public static int[] PRACTICE_MIN_STARTGROUPNUM = { 1,1,1,1,1, 1,1 };
	/// <summary>
	/// Members per TAreaGroup for each practice id; -1 means one group takes all remaining players,
	/// e.g. swing puts the whole playerList_ into its single group, while catchball and bunt use
	/// pairs and batting and dash use one each.
	/// </summary>
	public static int[] PRACTICE_ONEGROUPNUM = { -1,2,1,1,-1, 2,-1 };
	/// <summary>
	/// One row per practice policy id from UserData, one weight per practice id, handed to
	/// GameUtil.GetAryRateIndex2 in Decide_practice; the last column is 0 in every row, so sliding
	/// is never drawn from these weights.
	/// </summary>
	public static int[][] PRACTICE_SELECTRATE = {
		new int[]{ 20,10,20,5,5, 20,0 },
		new int[]{  0,10, 0,0,20,10,0 },
		new int[]{ 10,10, 0,25,5, 0,0 },
		new int[]{ 10,10,20,10,10,10,0 },
	};
	public static int[][] PRACTICE_PARAMUP_ARY = {
		new int[]{ 0,1,2 },
		new int[]{ 0,4,5,6 },
		new int[]{ 0,1,2 },
		new int[]{ 0,2,3 },
		new int[]{ 0,3,7 },
		
		new int[]{ 1,3,7 },
		new int[]{ 1,3 },
	};
	
	/// <summary>
	/// Practice ids; their values are the column indices of the per-practice tables above and the
	/// values stored in paramI_[PARAMI_PRACTICE_ID].
	/// </summary>
	public const int PRACTICE_00_SWING = 0;
	public const int PRACTICE_01_CATCHBALL = 1;
	public const int PRACTICE_02_BATTING = 2;
	public const int PRACTICE_03_DASH = 3;
	public const int PRACTICE_04_KNOCK = 4;
	public const int PRACTICE_05_BUNT = 5;
	public const int PRACTICE_06_SLIDING = 6;
	
	/// <summary>
	/// Indices into connerPos_; Draw joins them in this order and back to the first, so the four
	/// corners must go around the area.
	/// </summary>
	public const int CONNERPOS_LT = 0;
	public const int CONNERPOS_RT = 1;
	public const int CONNERPOS_RB = 2;
	public const int CONNERPOS_LB = 3;
	public const int CONNERPOS_MAX = 4;
	
	
	
	public const int KNOCK_ORDERNUM = 1;
	
	/// <summary>
	/// Static scratch lists shared by every TArea; each use clears them before filling, so their
	/// contents are only valid until the next call on any instance.
	/// </summary>
	public static java.util.Vector<Player> joinPracticePlayerList = new java.util.Vector<Player>();
	private static java.util.Vector<Player> addStandbyList = new java.util.Vector<Player>();

	/// <summary>
	/// Get_practiceMoveIdlyGoalPos returns this same Vector3D on every call and overwrites it each
	/// time, so callers must copy the values before asking again.
	/// </summary>
	private static Vector3D practiceMoveIdlyGoalPos = new Vector3D();
	private static java.util.Vector practiceMoveIdlyAddressList = new java.util.Vector();
	
	private static java.util.Vector<Player> playerList_dormitory_ = new java.util.Vector<Player>();
	private static java.util.Vector<Player> playerList_else_ = new java.util.Vector<Player>();


	/// <summary>
	/// Per-area integer state indexed by the PARAMI_ constants.
	/// </summary>
	public int[] paramI_;
	/// <summary>
	/// Players taking part; members are matched by paramI_[3] in Add_playerList, so a player
	/// appears here at most once through that path.
	/// </summary>
	public java.util.Vector<Player> playerList_;
	/// <summary>
	/// Players waiting to be moved into a group by Join_practice_middle; Create_tAreaGroup can also
	/// put leftovers here while they stay in playerList_.
	/// </summary>
	public java.util.Vector<Player> standbyList_;
	/// <summary>
	/// Map chip coordinates [x, y] of the area anchor; Get_practiceMoveIdlyGoalPos treats the area
	/// as the block of columns ending at address_[0] and rows starting at address_[1].
	/// </summary>
	public int[] address_;
	public Vector3D[] connerPos_;
	public java.util.Vector<TAreaGroup> tAreaGroupList_;
	/// <summary>
	/// Null when no tenant is attached; saved as -1 in that case.
	/// </summary>
	public Tenant tenant_ = null;
	
	//serialize用
	public int[] deserializeFinal_playerList_schoolId;
	/// <summary>
	/// Ids read by Deserialize and held until Deserialize_final can turn them into objects.
	/// </summary>
	public int[] deserializeFinal_standbyList_schoolId;
	public int deserializeFinal_tenant_uid;
	
	/// <summary>
	/// Singletons cached once in the constructor.
	/// </summary>
	public AppData apdat_;
	public SchoolManager schoolManager_;
	
	public TArea()
	{
		// Cached before Init so the state machine and join logic can use them straight away.
		apdat_ = AppData.GetInstance();
		schoolManager_ = SchoolManager.GetInstance();
		
		Init();
	}

	/// <summary>
	/// Resets every container to empty and allocates four corner vectors, so Draw and
	/// Set_practiceInitPos have objects to read before corner positions are assigned.
	/// </summary>
	public void Init()
	{
		paramI_ = new int[ PARAMI_MAX ];
		playerList_ = new java.util.Vector<Player>();
		standbyList_ = new java.util.Vector<Player>();
		address_ = new int[2];
		connerPos_ = new Vector3D[ CONNERPOS_MAX ];
		for( int index = 0; index < connerPos_.Length; index++ ) connerPos_[index] = new Vector3D();
		tAreaGroupList_ = new java.util.Vector<TAreaGroup>();
		tenant_ = null;
	}
	
	public void Set_tenant( Tenant tenant )
	{
		tenant_ = tenant;
	}
	
	
	/// <summary>
	/// Stream layout, which Deserialize reads back in the same order: eight paramI_ ints, then a
	/// short count and an int id per playing player, the same for standby players, two address
	/// ints, a short count and the corner vectors, a short count followed by each group's own data,
	/// and finally the tenant uid or -1. Counts are written as short.
	/// </summary>
	public void Serialize( java.io.OutputStream os )
	{
		for( int index = 0; index < paramI_.Length; index++ ) StreamUtil.WriteInt( os, paramI_[index] );
		StreamUtil.WriteShort( os, (short)playerList_.Size() );
		for( int index = 0; index < playerList_.Size(); index++ )
		{
			Player player = playerList_.ElementAt(index);
			// Stores paramI_[3] rather than the player; Deserialize_final looks this value up with
			// GetPlayer_fromSchoolId.
			StreamUtil.WriteInt( os, player.paramI_[3] );
		}
		StreamUtil.WriteShort( os, (short)standbyList_.Size() );
		for( int index = 0; index < standbyList_.Size(); index++ )
		{
			Player player = standbyList_.ElementAt(index);
			StreamUtil.WriteInt( os, player.paramI_[3] );
		}
		for( int index = 0; index < address_.Length; index++ ) StreamUtil.WriteInt( os, address_[index] );
		StreamUtil.WriteShort( os, (short)connerPos_.Length );
		for( int index = 0; index < connerPos_.Length; index++ ) StreamUtil.WriteVector3D( os, connerPos_[index] );
		StreamUtil.WriteShort( os, (short)tAreaGroupList_.Size() );
		for( int index = 0; index < tAreaGroupList_.Size(); index++ )
		{
			TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(index);
			tAreaGroup.Serialize( os );
		}
		
		// Tenant identity is param_.ints[0]; -1 marks no tenant and is turned back into null by
		// Deserialize_final.
		StreamUtil.WriteInt( os, tenant_!=null?tenant_.param_.ints[0]:-1 );
	}
	
	/// <summary>
	/// Mirrors Serialize but leaves players and tenant as raw ids; Deserialize_final must run
	/// afterwards before the lists or tenant_ are used.
	/// </summary>
	public void Deserialize( java.io.InputStream var_is )
	{
		int count = 0;
		// Relies on paramI_ already being PARAMI_MAX long, which the constructor guarantees.
		for( int index = 0; index < paramI_.Length; index++ ) paramI_[index] = StreamUtil.ReadInt( var_is );
		count = StreamUtil.ReadShort( var_is );
		deserializeFinal_playerList_schoolId = new int[count];
		for( int index = 0; index < count; index++ ) deserializeFinal_playerList_schoolId[index] = StreamUtil.ReadInt( var_is );
		count = StreamUtil.ReadShort( var_is );
		deserializeFinal_standbyList_schoolId = new int[count];
		for( int index = 0; index < count; index++ ) deserializeFinal_standbyList_schoolId[index] = StreamUtil.ReadInt( var_is );
		for( int index = 0; index < address_.Length; index++ ) address_[index] = StreamUtil.ReadInt( var_is );
		count = StreamUtil.ReadShort( var_is );
		// The corner array is reallocated to the stored count instead of reusing the four from
		// Init.
		connerPos_ = new Vector3D[count];
		for( int index = 0; index < connerPos_.Length; index++ ) connerPos_[index] = StreamUtil.ReadVector3D( var_is );
		
		// Groups are cleared first so deserializing twice does not append a second copy.
		if( tAreaGroupList_.Size() > 0 ) tAreaGroupList_.RemoveAllElements();
		count = StreamUtil.ReadShort( var_is );
		for( int index = 0; index < count; index++ )
		{
			TAreaGroup tAreaGroup = new TAreaGroup();
			tAreaGroup.Deserialize( var_is );
			tAreaGroupList_.Add( tAreaGroup );
		}
		
		deserializeFinal_tenant_uid = StreamUtil.ReadInt( var_is );
	}
	
	/// <summary>
	/// Call once SchoolManager can resolve players and tenants. Ids with no matching player are
	/// skipped, so a restored list can be shorter than the saved one, e.g. three saved ids with one
	/// unknown give two players.
	/// </summary>
	public void Deserialize_final()
	{
		if( playerList_.Size() > 0 ) playerList_.RemoveAllElements();
		for( int index = 0; index < deserializeFinal_playerList_schoolId.Length; index++ )
		{
			Player player = schoolManager_.GetPlayer_fromSchoolId( deserializeFinal_playerList_schoolId[index] );
			if( player == null ) continue;
			playerList_.Add( player );
		}
		if( standbyList_.Size() > 0 ) standbyList_.RemoveAllElements();
		for( int index = 0; index < deserializeFinal_standbyList_schoolId.Length; index++ )
		{
			Player player = schoolManager_.GetPlayer_fromSchoolId( deserializeFinal_standbyList_schoolId[index] );
			if( player == null ) continue;
			standbyList_.Add( player );
		}
		
		tenant_ = null;
		// Only a real uid is looked up; -1 leaves tenant_ null.
		if( deserializeFinal_tenant_uid != -1 ) tenant_ = schoolManager_.GetTenant_fromUId( deserializeFinal_tenant_uid );

		// Each group resolves its own saved references the same way.
		for( int index = 0; index < tAreaGroupList_.Size(); index++ )
		{
			TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt( index );
			tAreaGroup.Deserialize_final();
		}
	}

	/// <summary>
	/// Called once per frame. The counter rises before the state check, so the first frame after
	/// ChangeState sees PARAMI_STATECNT equal to 1; Update_p10_gather relies on this to decide the
	/// practice once.
	/// </summary>
	public void Update()
	{
		paramI_[ PARAMI_STATECNT ] ++;//カウンターを進める
		
		if( IsState( STATE_P00_INIT ) )
		{
			//初期化処理
			if( playerList_.Size() > 0 ) playerList_.RemoveAllElements();
			if( standbyList_.Size() > 0 ) standbyList_.RemoveAllElements();
			if( tAreaGroupList_.Size() > 0 ) tAreaGroupList_.RemoveAllElements();
			paramI_[ PARAMI_MINUTE_PROGRESS ] = 0;
			
			ChangeState( STATE_P10_GATHER );
		}
		else if( IsState( STATE_P10_GATHER ) )
		{
			// When enough players have gathered, groups are built from playerList_ before moving
			// on.
			if( Update_p10_gather() )
			{
				Create_tAreaGroup();
				ChangeState( STATE_P11_WAIT_PREPARE );
			}
			// This check runs after the start check above, so in the same frame it can override
			// the move to STATE_P11 and send the area straight to finish when either schedule test
			// fails.
			if( playerList_.Size() > 0 || standbyList_.Size() > 0 )
			{
				if( !apdat_.frmBaseball_.Is_timeJudge( 2 ) ||
					!apdat_.frmBaseball_.Is_timeJudge( 1 ) )
				{//スケジュール都合によりQIT
					ChangeState( STATE_P23_FINISH );
				}
			}
		}
		else if( IsState( STATE_P11_WAIT_PREPARE ) )
		{
			if( paramI_[ PARAMI_STATECNT ] >= 100 )//全員に準備フキダシを出し終わるまで待つ
			{
				// Each participant shows balloon 52 once the 100-frame wait is over.
				for( int index = 0; index < playerList_.Size(); index++ )
				{
					Player player = playerList_.ElementAt(index);
					player.Regist_charaFukidashi_player( 52 );
				}
				ChangeState( STATE_P20_MOVEPOSITION );
				// The loop breaks after its first pass, so only the first player's id goes to
				// event 167's script; the event count is bumped and event 168 runs. With an empty
				// playerList_ nothing runs.
				if( !apdat_.CheckAlreadyEvent(167) )
				{
					for( int index = 0; index < playerList_.Size(); index++ )
					{
						Player player = playerList_.ElementAt(index);
						data.PlayerData playerData = player.GetPlayerData();
						int param = 1025;
						apdat_.ExecuteScript( apdat_.eventData_[167].execsScript_, true, null, null, 0,1, playerData.id_, param );
						apdat_.eventNum_[167]++;
						apdat_.ExecEvent( 168, null, null );
						break;
					}
				}
			}
		}
		else if( IsState( STATE_P20_MOVEPOSITION ) )
		{
			// The move is done when no player in any group still has scripts queued; players that
			// are only in standbyList_ are not checked.
			bool isMovePositionEnd = true;
			for( int index = 0; index < tAreaGroupList_.Size(); index++ )
			{
				TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(index);
				for( int index_player = 0; index_player < tAreaGroup.playerList_.Size(); index_player++ )
				{
					Player player = tAreaGroup.playerList_.ElementAt(index_player);
					if( player.script_.Size() > 0 )
					{
						isMovePositionEnd = false;
						break;
					}
				}
				if( !isMovePositionEnd ) break;
			}
			if( isMovePositionEnd )
			{
				ChangeState( STATE_P21_PREPARE );
			}
		}
		else if( IsState( STATE_P21_PREPARE ) )
		{
			// The user's current amount level and policy are copied into paramI_ once here, so
			// changing them during the main phase does not affect this run.
			Set_practicePolicy_amountLv( UserData.GetInstance().Get_practice_amountLv() );
			Set_practicePolicy_policy( UserData.GetInstance().Get_practice_policyId() );
			
			// Appends practice scripts after the move scripts already queued by Create_tAreaGroup
			// or SetPlayer_p03_dash.
			SetScript_prepare();
			ChangeState( STATE_P22_MAIN );
		}
		else if( IsState( STATE_P22_MAIN ) )
		{
			// Minutes build up across frames and are compared with the practice time for the
			// stored amount level.
			paramI_[ PARAMI_MINUTE_PROGRESS ] += schoolManager_.Get_minute_progress();

			
			// Standby players are moved into groups before experience is stocked, so players
			// placed this frame already receive it.
			Join_practice_middle();
			
			for( int index = 0; index < playerList_.Size(); index++ )
			{
				Player player = playerList_.ElementAt(index);
				// Each participant in playerList_ stocks 1 experience per frame; standby players
				// who are not in playerList_ get none until they are moved in.
				player.Stock_exp( 1 );
			}

			if( paramI_[ PARAMI_MINUTE_PROGRESS ] >= UserData.PRACTICE_AMOUNTLV_PRACTICETIME[Get_practicePolicy_amountLv()]//指定時間に達したか
			||	!apdat_.frmBaseball_.Is_timeJudge( 1 )//スケジュール的にキャンセル判定
			)
			{
				ChangeState( STATE_P23_FINISH );
			}
		}
		else if( IsState( STATE_P23_FINISH ) )
		{
			// Proc_finish switches back to STATE_P00_INIT, so lists are cleared on the next frame.
			Proc_finish();
		}
		
		// Groups are updated every frame after the state step, including groups created during
		// this same frame.
		if( tAreaGroupList_.Size() > 0 )
		{
			for( int index = 0; index < tAreaGroupList_.Size(); index++ )
			{
				TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(index);
				tAreaGroup.Update();
			}
		}
	}

	/// <summary>
	/// Static renders always draw the groups; otherwise, drawing is skipped when a tenant is set
	/// and UserData says it is outside the window, and an area without a tenant always draws.
	/// </summary>
	public void Draw_insert( Graphics g, bool isStaticRender )
	{
		if( !isStaticRender )
		{
			if( tenant_ != null )
			{
				if( !UserData.GetInstance().Is_inWindow( tenant_ ) ) return;
			}
		}
		if( tAreaGroupList_.Size() > 0 )
		{
			for( int index = 0; index < tAreaGroupList_.Size(); index++ )
			{
				TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(index);
				tAreaGroup.Draw_insert( g, isStaticRender );
			}
		}
	}

	/// <summary>
	/// Draws the area outline in red by projecting each corner to screen coordinates and joining
	/// corner i to corner (i+1)%4, e.g. LB back to LT.
	/// </summary>
	public void Draw( Graphics g )
	{
		int[][] point = java.util.JTool.MakeArray<int[][]>( new int[]{ CONNERPOS_MAX, 2 } );
		for( int index = 0; index < connerPos_.Length; index++ )
		{
			GameCamera.ConvertGlobalToCamera( connerPos_[index], point[index] );
		}
		for( int index = 0; index < 4; index++ )
		{
			int index_b = index;
			int index_a = (index+1)%4;
			g.SetColor( Graphics.GetColorOfRGB(255,0,0) );
			g.DrawLine( point[index_b][0], point[index_b][1], point[index_a][0], point[index_a][1], 1.0f );
		}
	}


	/// <summary>
	/// 使用可能なTArea.uIDを取得
	/// </summary>
	public static int GetTArea_fromUId()
	{
		// Returns the smallest uid not yet used by any area; each time a match is found the scan
		// starts again from the first area, e.g. used uids {0,1,3} give 0, then 1, then 2, which
		// is returned.
		java.util.Vector<TArea> tAreaList = SchoolManager.GetInstance().tAreaList_;
		int uid = 0;
		while( true )
		{
			bool isAlreadyUse = true;
			for( int index = 0; index < tAreaList.Size(); index++ )
			{
				TArea tArea = tAreaList.ElementAt(index);
				if( tArea.paramI_[TArea.PARAMI_UID] == uid )
				{
					uid++;
					isAlreadyUse = false;
					break;
				}
			}
			if( isAlreadyUse )
			{
				return uid;
			}
		}
	}





	/// <summary>
	/// Resetting the counter makes state-relative timing, such as the 100-frame wait in STATE_P11,
	/// start from the change.
	/// </summary>
	public void ChangeState( int state )
	{
		paramI_[ PARAMI_STATE ] = state;
		paramI_[ PARAMI_STATECNT ] = 0;
	}

	public bool IsState( int state )
	{
		return paramI_[ PARAMI_STATE ] == state;
	}

	/// <summary>
	/// With isIncludeState true the given state itself counts as under, e.g. in STATE_P21 both
	/// IsStateUnder(STATE_P22_MAIN, false) and IsStateUnder(STATE_P21_PREPARE, true) are true.
	/// </summary>
	public bool IsStateUnder( int state, bool isIncludeState )
	{
		if( isIncludeState ) return paramI_[ PARAMI_STATE ] <= state;
		return paramI_[ PARAMI_STATE ] < state;
	}

	/// <summary>
	/// Checks capacity first, then acts by state: in STATE_P00 nothing happens and false is
	/// returned; while gathering, the whole group joins playerList_ and walks to a random spot;
	/// from waiting through the main phase the player goes to standby; in STATE_P23 false is
	/// returned.
	/// </summary>
	public bool Join_practice( Player player )
	{
		if( !IsJoinAble( player ) ) return false;
		bool isJoinSuccess = false;
		if( IsStateUnder( STATE_P10_GATHER, false ) )
		{
			
		}
		else if( IsState( STATE_P10_GATHER ) )
		{
			// Members are copied out before Reorganize_group_one is called, so the players added
			// below are the group as it was on entry.
			if( joinPracticePlayerList.Size() > 0 ) joinPracticePlayerList.RemoveAllElements();
			if( player.group_ != null )
			{
				for( int index = 0; index < player.group_.sub_.Length; index++ )
				{
					if( player.group_.sub_[index] == null ) continue;
					joinPracticePlayerList.Add( player.group_.sub_[index] );
				}
			}
			
			schoolManager_.Reorganize_group_one( player );
			
			for( int index = 0; index < joinPracticePlayerList.Size(); index++ )
			{
				Player addPlayer_inPractice = joinPracticePlayerList.ElementAt(index);
				Add_playerList( addPlayer_inPractice );
				addPlayer_inPractice.ClearScript();
				// Queues a walk to a random spot inside the area followed by idle movement.
				Set_practiceInitPos( addPlayer_inPractice );
			}
			isJoinSuccess = true;
		}
		else if( IsStateUnder( STATE_P22_MAIN, false ) )
		{
			Add_standbyList( player );
			isJoinSuccess = true;
		}
		else if( IsState( STATE_P22_MAIN ) )
		{
			Add_standbyList( player );
			isJoinSuccess = true;
		}
		else
		{
			
		}

		return isJoinSuccess;
	}

	/// <summary>
	/// Called each frame of the main phase. It moves standby players into groups according to the
	/// current practice, queues their scripts, and takes them off the standby list. Swing, knock
	/// and sliding reuse the first group, which Create_tAreaGroup always creates for those
	/// practices.
	/// </summary>
	public void Join_practice_middle()
	{
		if( standbyList_.Size() == 0 ) return;
	
		// Every member of each standby player's group is added; Add_playerList ignores a player
		// already matched by paramI_[3], so members reached twice through their group mates stay
		// single in playerList_.
		if( IsPractice(TArea.PRACTICE_00_SWING) )
		{
			TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(0);
			for( int index = 0; index < standbyList_.Size(); index++ )
			{
				Player player = standbyList_.ElementAt(index);
				if( player.group_ == null ) continue;//グループ解消中ED
				for( int index_sub = 0; index_sub < player.group_.sub_.Length; index_sub++ )
				{
					Player practicePointPlayer = player.group_.sub_[index_sub];
					if( practicePointPlayer == null ) continue;
					Add_playerList( practicePointPlayer );
					tAreaGroup.Add_player( practicePointPlayer );
					tAreaGroup.Set_actionPos( practicePointPlayer );
					practicePointPlayer.ClearScript();
					practicePointPlayer.AddScript_moveGoalPos( (int)practicePointPlayer.goalPos_.x_, (int)practicePointPlayer.goalPos_.z_, true, 1.0f );
					practicePointPlayer.AddScript_practice_00_swingAdjust();
					practicePointPlayer.Regist_charaFukidashi_player( 52 );
				}
			}
			standbyList_.RemoveAllElements();
		}
		else if( IsPractice(TArea.PRACTICE_01_CATCHBALL) )
		{
			// Pairs only, e.g. five standby players make two groups of two, and the fifth stays on
			// standby for a later frame.
			int needTAreaGroupNum = standbyList_.Size()/2;//余っても大丈夫な方に数を合わせる
			
			int creatingTAreaGroupNum = tAreaGroupList_.Size();
			
			if( needTAreaGroupNum > 0 )
			{
				for( int index_need = 0; index_need < needTAreaGroupNum; index_need++ )
				{
					TAreaGroup tAreaGroup = new TAreaGroup();
					tAreaGroup.Init();
					// New group ids continue after the existing groups, so they do not repeat
					// earlier ids.
					tAreaGroup.Set_tArea( this, creatingTAreaGroupNum+index_need );
	
					int groupCapacity = PRACTICE_ONEGROUPNUM[GetPracticeId()];
					int groupNum = ( groupCapacity==-1 ) ? standbyList_.Size(): groupCapacity;
					// Either member 0 or member 1 is picked at random to start with the ball.
					int throwIndex = GameUtil.Random(2);
					for( int index_player = 0; index_player < groupNum; index_player++ )
					{
						Player player = standbyList_.ElementAt(0);
						Add_playerList( player );
						tAreaGroup.Add_player( player );
						tAreaGroup.Set_actionPos( player );
						player.ClearScript();
						player.AddScript_moveGoalPos( (int)player.goalPos_.x_, (int)player.goalPos_.z_, true, 1.0f );
						if( throwIndex == index_player ) player.AddScript_practice_ball_catch();
						if( throwIndex == index_player ) player.AddScript_practice_ball_throw();
						player.AddScript_practice_01_catchBall_standby();
						player.Regist_charaFukidashi_player( 52 );
						standbyList_.RemoveElementAt(0);
						if( standbyList_.Size() == 0 ) break;
					}
					tAreaGroupList_.Add( tAreaGroup );
				}
			}
		}
		else if( IsPractice(TArea.PRACTICE_02_BATTING) )
		{
			// One group per standby player, since batting's group size is 1.
			int needTAreaGroupNum = standbyList_.Size();
			
			int creatingTAreaGroupNum = tAreaGroupList_.Size();
			
			if( needTAreaGroupNum > 0 )
			{
				for( int index_need = 0; index_need < needTAreaGroupNum; index_need++ )
				{
					TAreaGroup tAreaGroup = new TAreaGroup();
					tAreaGroup.Init();
					tAreaGroup.Set_tArea( this, creatingTAreaGroupNum+index_need );
					
					int groupCapacity = PRACTICE_ONEGROUPNUM[GetPracticeId()];
					int groupNum = ( groupCapacity==-1 ) ? standbyList_.Size(): groupCapacity;
					for( int index_player = 0; index_player < groupNum; index_player++ )
					{
						Player player = standbyList_.ElementAt(0);
						Add_playerList( player );
						tAreaGroup.Add_player( player );
						tAreaGroup.Set_actionPos( player );
						player.ClearScript();
						player.AddScript_moveGoalPos( (int)player.goalPos_.x_, (int)player.goalPos_.z_, true, 1.0f );
						player.AddScript_practice_02_batting();
						player.Regist_charaFukidashi_player( 52 );
						standbyList_.RemoveElementAt(0);
						if( standbyList_.Size() == 0 ) break;
					}
					tAreaGroupList_.Add( tAreaGroup );
				}
			}
		}
		else if( IsPractice(TArea.PRACTICE_03_DASH) )
		{
			if( standbyList_.Size() > 0 )
			{
				// Dash players are spread over the dash groups by SetPlayer_p03_dash instead of a
				// new group each.
				for( int index = 0; index < standbyList_.Size(); index++ )
				{
					Player player = standbyList_.ElementAt(index);
					Add_playerList( player );
					SetPlayer_p03_dash( player );
					player.ClearScript();
					player.AddScript_practice_03_dash_order();
					player.Regist_charaFukidashi_player( 52 );
				}
				standbyList_.RemoveAllElements();
			}
		}
		else if( IsPractice(TArea.PRACTICE_04_KNOCK) )
		{
			if( standbyList_.Size() > 0 )
			{
				TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(0);
				int orderNum = 0;
				for( int index = 0; index < standbyList_.Size(); index++ )
				{
					Player player = standbyList_.ElementAt(index);
					Add_playerList( player );
					tAreaGroup.Add_player( player );
					player.ClearScript();
					// The order number stays 0 here, the same value SetScript_prepare gives
					// defenders.
					player.schoolParamI_[13+2] = orderNum;
					player.AddScript_practice_04_knock_deffence();
					player.Regist_charaFukidashi_player( 52 );
				}
				standbyList_.RemoveAllElements();
			}
		}
		else if( IsPractice(TArea.PRACTICE_05_BUNT) )
		{
			// Pairs like catchball, e.g. three standby players make one group and one player
			// waits.
			int needTAreaGroupNum = standbyList_.Size()/2;//余っても大丈夫な方に数を合わせる
			
			int creatingTAreaGroupNum = tAreaGroupList_.Size();
			
			if( needTAreaGroupNum > 0 )
			{
				for( int index_need = 0; index_need < needTAreaGroupNum; index_need++ )
				{
					TAreaGroup tAreaGroup = new TAreaGroup();
					tAreaGroup.Init();
					tAreaGroup.Set_tArea( this, creatingTAreaGroupNum+index_need );
	
					int groupCapacity = PRACTICE_ONEGROUPNUM[GetPracticeId()];
					int groupNum = ( groupCapacity==-1 ) ? standbyList_.Size(): groupCapacity;
					// The second member of each pair throws; the first bats.
					int throwerIndex = 1;
					for( int index_player = 0; index_player < groupNum; index_player++ )
					{
						Player player = standbyList_.ElementAt(0);
						Add_playerList( player );
						tAreaGroup.Add_player( player );
						tAreaGroup.Set_actionPos( player );
						player.ClearScript();
						player.AddScript_moveGoalPos( (int)player.goalPos_.x_, (int)player.goalPos_.z_, true, 1.0f );
						if( throwerIndex == index_player )
						{
							player.AddScript_practice_ball_catch();
							player.AddScript_practice_ball_throw();
							player.AddScript_practice_05_bunt_throw();
						}
						else
						{
							player.AddScript_practice_05_bunt_batter();
						}
						player.Regist_charaFukidashi_player( 52 );
						standbyList_.RemoveElementAt(0);
						if( standbyList_.Size() == 0 ) break;
					}
					tAreaGroupList_.Add( tAreaGroup );
				}
			}
		}
		else if( IsPractice(TArea.PRACTICE_06_SLIDING) )
		{
			// Handled like swing but with no walk script, since the sliding order script is queued
			// straight away.
			TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(0);
			for( int index = 0; index < standbyList_.Size(); index++ )
			{
				Player player = standbyList_.ElementAt(index);
				if( player.group_ == null ) continue;//グループ解消中ED
				for( int index_sub = 0; index_sub < player.group_.sub_.Length; index_sub++ )
				{
					Player practicePointPlayer = player.group_.sub_[index_sub];
					if( practicePointPlayer == null ) continue;
					Add_playerList( practicePointPlayer );
					tAreaGroup.Add_player( practicePointPlayer );
					tAreaGroup.Set_actionPos( practicePointPlayer );
					practicePointPlayer.ClearScript();
					practicePointPlayer.AddScript_practice_06_sliding_order();
					practicePointPlayer.Regist_charaFukidashi_player( 52 );
				}
			}
			standbyList_.RemoveAllElements();
		}
	}


	/// <summary>
	/// While UserData.paramI_[43] is 0, swing is chosen; Update_p10_gather increments that counter
	/// each time a practice starts. Otherwise a debug setting other than MyConfig.DATA_NG forces
	/// its id, and failing that the id is drawn from the weight row for the user's policy.
	/// </summary>
	public void Decide_practice()
	{
		if( UserData.GetInstance().paramI_[43] == 0 )
		{
			paramI_[ PARAMI_PRACTICE_ID ] = 0;
		}
		else
		{
			if( MyConfig.DEBUG_CHMODE_SCHOOL_PRACTICE_ID == MyConfig.DATA_NG )
			{
				paramI_[ PARAMI_PRACTICE_ID ] = GameUtil.GetAryRateIndex2( PRACTICE_SELECTRATE[UserData.GetInstance().Get_practice_policyId()] );
			}
			else
			{
				paramI_[ PARAMI_PRACTICE_ID ] = MyConfig.DEBUG_CHMODE_SCHOOL_PRACTICE_ID;
			}
		}
	}
	
	public bool IsPractice( int practiceId )
	{
		return paramI_[ PARAMI_PRACTICE_ID ] == practiceId;
	}
	public int GetPracticeId()
	{
		return paramI_[ PARAMI_PRACTICE_ID ];
	}
	
	//練習を開始できる最低人数を返す
	public int GetStartMinNum()
	{
		// Indexed by the decided practice id, so this must be called after Decide_practice.
		return PRACTICE_MIN_STARTNUM[paramI_[ PARAMI_PRACTICE_ID ]];
	}

	//準備処理
	public bool Update_p10_gather()
	{
		// While nobody has gathered, the counter is held at 0; the next frame raises it to 1, so
		// the practice is decided on the first frame that has players.
		if( playerList_.Size() == 0 )
		{
			paramI_[ PARAMI_STATECNT ] = 0;
			return false;
		}
		
		if( paramI_[ TArea.PARAMI_STATECNT ] == 1 )
		{
			Decide_practice();
		}
		
		if( playerList_.Size() >= GetStartMinNum() )
		{
			// Counts started practices, which Decide_practice reads to force swing on the first
			// one.
			UserData.GetInstance().paramI_[43] ++;
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// TAreaGroupを生成
	/// </summary>
	public void Create_tAreaGroup()
	{
		// Dash spreads every player over up to three or four queues. Other practices fill groups
		// in playerList_ order, and players beyond the groups go to standby while staying in
		// playerList_. E.g. five catchball players make two pairs from players 0 to 3, and player
		// 4 goes to standby.
		if( tAreaGroupList_.Size() > 0 ) tAreaGroupList_.RemoveAllElements();
		int practiceId = GetPracticeId();
		
		int needTAreaGroupNum = Get_needCreateGroupNum();
		if( practiceId == TArea.PRACTICE_03_DASH )
		{
			for( int index = 0; index < playerList_.Size(); index++ )
			{
				SetPlayer_p03_dash( playerList_.ElementAt(index) );
			}
		}
		else
		{
			int currentPlayerIndex = 0;
			for( int index_need = 0; index_need < needTAreaGroupNum; index_need++ )
			{
				TAreaGroup tAreaGroup = new TAreaGroup();
				tAreaGroup.Init();
				tAreaGroup.Set_tArea( this, index_need );

				int groupCapacity = PRACTICE_ONEGROUPNUM[practiceId];
				int groupNum = ( groupCapacity==-1 ) ? playerList_.Size(): groupCapacity;
				for( int index_player = 0; index_player < groupNum; index_player++ )
				{
					Player player = playerList_.ElementAt(currentPlayerIndex);
					tAreaGroup.Add_player( player );
					tAreaGroup.Set_actionPos( player );
					player.ClearScript();
					player.AddScript_moveGoalPos( (int)player.goalPos_.x_, (int)player.goalPos_.z_, true, 1.0f );
					currentPlayerIndex ++;
					// Stops filling once every player is placed, so later groups can be left
					// smaller than their capacity.
					if( currentPlayerIndex >= playerList_.Size() ) break;
				}
				tAreaGroupList_.Add( tAreaGroup );
			}
			
			for( int index = currentPlayerIndex; index < playerList_.Size(); index++ )
			{
				Add_standbyList( playerList_.ElementAt(index) );
			}
		}
	}

	/// <summary>
	/// TAreaGroupの生成総数を取得。
	/// pracよってグループ内の人員が異なる場合があるので、それを加味してTAreaGroupの数を取得する。
	/// </summary>
	public int Get_needCreateGroupNum()
	{
		// Group count per practice, e.g. five players give 2 groups for catchball or bunt, 5 for
		// batting, and 1 for swing, knock and sliding; an unknown id also gives 1.
		int groupNum = 1;
		if( IsPractice(TArea.PRACTICE_00_SWING) )
		{
			groupNum = 1;
		}
		else if( IsPractice(TArea.PRACTICE_01_CATCHBALL) )
		{
			groupNum = playerList_.Size()/2;
		}
		else if( IsPractice(TArea.PRACTICE_02_BATTING) )
		{
			groupNum = playerList_.Size();
		}
		else if( IsPractice(TArea.PRACTICE_03_DASH) )
		{
			groupNum = playerList_.Size();
		}
		else if( IsPractice(TArea.PRACTICE_04_KNOCK) )
		{
			groupNum = 1;
		}
		else if( IsPractice(TArea.PRACTICE_05_BUNT) )
		{
			groupNum = playerList_.Size()/2;
		}
		else if( IsPractice(TArea.PRACTICE_06_SLIDING) )
		{
			groupNum = 1;
		}
		return groupNum;
	}

	/// <summary>
	/// Skips players already present, links the player back to this area, and switches school
	/// players to body image 1.
	/// </summary>
	public void Add_playerList( Player player )
	{
		for( int index = 0; index < playerList_.Size(); index++ )
		{
			Player tmpPlayer = playerList_.ElementAt(index);
			if( tmpPlayer.paramI_[ 3 ] == player.paramI_[ 3 ] ) return;//すでに追加済みのメンバー
		}
		playerList_.Add( player );
		player.tArea_ = this;
		if( player.IsCharaTypeSchoolPlayer() )
		{
			player.GetPlayerData().Proc_changeBodyImg( 1 );
		}
	}

	public void Remove_playerList( Player player )
	{
		playerList_.RemoveElement( player );
		player.tArea_ = null;
	}

	/// <summary>
	/// The passed player's body image changes, but the players actually queued are the members of
	/// its group_; with a null group_ nobody is added.
	/// </summary>
	public void Add_standbyList( Player player )
	{
		if( player.IsCharaTypeSchoolPlayer() )
		{
			player.GetPlayerData().Proc_changeBodyImg( 1 );
		}
		
		if( addStandbyList.Size() > 0 ) addStandbyList.RemoveAllElements();
		if( player.group_ != null )
		{
			for( int index = 0; index < player.group_.sub_.Length; index++ )
			{
				if( player.group_.sub_[index] == null ) continue;
				addStandbyList.Add( player.group_.sub_[index] );
			}
		}
		
		schoolManager_.Reorganize_group_one( player );
		
		for( int index = 0; index < addStandbyList.Size(); index++ )
		{
			Player addPlayer_inStandby = addStandbyList.ElementAt(index);
			standbyList_.Add( addPlayer_inStandby );
			addPlayer_inStandby.ClearScript();
			
			// Each newcomer lines up along the bottom-right corner, 20 units further left per
			// standby player, e.g. with RB at x 1000 the first goes to x 860 and the second to x
			// 840, both 10 units past RB in z.
			float posX = connerPos_[CONNERPOS_RB].x_-(standbyList_.Size()-1)*20-40-100;
			float posZ = connerPos_[CONNERPOS_RB].z_+10;
			addPlayer_inStandby.AddScript_moveGoalPos( (int)posX, (int)posZ, true, 1.0f );
			addPlayer_inStandby.AddScript_waitStop(5);
			addPlayer_inStandby.AddScript_changeDirect8( 2 );
			addPlayer_inStandby.AddScript_changeDirect4( 2 );
		}
	}

	/// <summary>
	/// Picks a goal in the middle half of the area, 25% to 75% of the way between the corners, then
	/// jitters it by up to 50 units each way. E.g. LT.x 0 and RT.x 400 give x between 100 and 300
	/// before the jitter, so 50 to 350 after it.
	/// </summary>
	public void Set_practiceInitPos( Player player )
	{
		int ensyuu_area_subX_rate = 25;
		
		float areaLeftMaxX = GameUtil.RateConvert( 50-ensyuu_area_subX_rate, 0, 100, connerPos_[CONNERPOS_LT].x_, connerPos_[CONNERPOS_RT].x_, true );
		float areaRightMaxX = GameUtil.RateConvert( 50+ensyuu_area_subX_rate, 0, 100, connerPos_[CONNERPOS_LT].x_, connerPos_[CONNERPOS_RT].x_, true );
		float areaTopMaxZ = GameUtil.RateConvert( 50+ensyuu_area_subX_rate, 0, 100, connerPos_[CONNERPOS_LT].z_, connerPos_[CONNERPOS_LB].z_, true );
		float areaBottomMaxZ = GameUtil.RateConvert( 50-ensyuu_area_subX_rate, 0, 100, connerPos_[CONNERPOS_LT].z_, connerPos_[CONNERPOS_LB].z_, true );
		float xpos = GameUtil.RateConvert( GameUtil.Random(100), 0, 99, areaLeftMaxX, areaRightMaxX, true );
		float zpos = GameUtil.RateConvert( GameUtil.Random(100), 0, 99, areaBottomMaxZ, areaTopMaxZ, true );

		//マージン
		float margin_xpos = GameUtil.RateConvert( GameUtil.Random(100), 0, 99, -50, 50, true );
		float margin_zpos = GameUtil.RateConvert( GameUtil.Random(100), 0, 99, -50, 50, true );
		
		
		player.AddScript_moveGoalPos( (int)(xpos+margin_xpos), (int)(zpos+margin_zpos) );
		player.AddScript_practice_moveIdly();
	}
	
	public Vector3D Get_practiceMoveIdlyGoalPos( Player player )
	{
		// Candidates are the inner chips of the area block, with border rows and columns skipped,
		// that lie within Manhattan distance 2 of the player and inside the map. A 3-wide area has
		// only one inner chip, at anchor x-1 and y+1, while a 4-wide area has four.
		if( practiceMoveIdlyAddressList.Size() > 0 ) practiceMoveIdlyAddressList.RemoveAllElements();
		int tAreaDrawAreaSize = ( paramI_[PARAMI_PRACTICE_GROUNDTYPE] == PRACTICEGROUNDTYPE_3_3 ) ? 3: 4;//エリアDraw上の最大幅。全エリア計算は面倒なので.
		int addMapchip_x=0, addMapchip_y=0;
		for( int index_y = 0; index_y < tAreaDrawAreaSize; index_y++ )
		{
			if( index_y == 0 ) continue;
			if( index_y == tAreaDrawAreaSize-1 ) continue;
			for( int index_x = 0; index_x < tAreaDrawAreaSize; index_x++ )
			{
				if( index_x == 0 ) continue;
				if( index_x == tAreaDrawAreaSize-1 ) continue;
				addMapchip_x = address_[0]-(tAreaDrawAreaSize-1)+index_x;
				addMapchip_y = address_[1]+index_y;
				int distance = java.lang.JMath.Abs(player.address_[0]-addMapchip_x) + java.lang.JMath.Abs(player.address_[1]-addMapchip_y);
				if( distance > 2 ) continue;
				if( !game.MapMain.IsInMap( addMapchip_x, addMapchip_y ) ) continue;
				practiceMoveIdlyAddressList.Add( AppData.GetInstance().mapchipMain_[addMapchip_y][addMapchip_x].address_ );
			}
		}
		// With no candidate, the chip at the block's middle is used, which for a 3-wide area is
		// the same single inner chip.
		if( practiceMoveIdlyAddressList.Size() == 0 )
		{
			addMapchip_x = address_[0]-(tAreaDrawAreaSize/2);
			addMapchip_y = address_[1]+(tAreaDrawAreaSize/2);
			practiceMoveIdlyAddressList.Add( AppData.GetInstance().mapchipMain_[addMapchip_y][addMapchip_x].address_ );
		}
		int[] selectedAddress = (int[])practiceMoveIdlyAddressList.ElementAt(GameUtil.Random(practiceMoveIdlyAddressList.Size()));
		// A chip spans 100 world units, so chip x 7 gives a goal x between 700 and 800.
		practiceMoveIdlyGoalPos.x_ = GameUtil.RateConvert( GameUtil.Random(100), 0, 99, selectedAddress[0]*100, (selectedAddress[0]+1)*100, true );
		practiceMoveIdlyGoalPos.z_ = GameUtil.RateConvert( GameUtil.Random(100), 0, 99, selectedAddress[1]*100, (selectedAddress[1]+1)*100, true );
		
		
		return practiceMoveIdlyGoalPos;
	}
	
	
	
	//練習会話時の定員を返す
	public int Get_practice_capacity()
	{
		// Total number of people allowed in the practice; -1 means unlimited, and the smaller
		// value applies to the 3x3 ground.
		int capacity = 1;
		if( IsPractice(TArea.PRACTICE_00_SWING) )
		{
			if( paramI_[ PARAMI_PRACTICE_GROUNDTYPE ] == PRACTICEGROUNDTYPE_3_3 ) capacity = 6;
			else capacity = 10;
		}
		else if( IsPractice(TArea.PRACTICE_01_CATCHBALL) )
		{
			if( paramI_[ PARAMI_PRACTICE_GROUNDTYPE ] == PRACTICEGROUNDTYPE_3_3 ) capacity = 6;
			else capacity = 10;
		}
		else if( IsPractice(TArea.PRACTICE_02_BATTING) )
		{
			if( paramI_[ PARAMI_PRACTICE_GROUNDTYPE ] == PRACTICEGROUNDTYPE_3_3 ) capacity = 3;
			else capacity = 5;
		}
		else if( IsPractice(TArea.PRACTICE_03_DASH) )
		{
			capacity = -1;
		}
		else if( IsPractice(TArea.PRACTICE_04_KNOCK) )
		{
			capacity = -1;
		}
		else if( IsPractice(TArea.PRACTICE_05_BUNT) )
		{
			if( paramI_[ PARAMI_PRACTICE_GROUNDTYPE ] == PRACTICEGROUNDTYPE_3_3 ) capacity = 6;
			else capacity = 8;
		}
		else if( IsPractice(TArea.PRACTICE_06_SLIDING) )
		{
			capacity = -1;
		}
		return capacity;
	}
	
	public int Get_practice_groupCapacity()
	{
		// Only dash uses this, as the number of dash queues SetPlayer_p03_dash creates: 3 on a 3x3
		// ground and 4 otherwise.
		int capacity = 1;
		if( IsPractice(TArea.PRACTICE_03_DASH) )
		{
			if( paramI_[ PARAMI_PRACTICE_GROUNDTYPE ] == PRACTICEGROUNDTYPE_3_3 ) capacity =3;
			else capacity = 4;
		}
		return capacity;
	}
	
	public bool IsJoinAble( Player player )
	{
		// Whole groups join, so the group size is counted, e.g. capacity 6 with four already
		// present rejects a group of three. With a limited capacity, a player without a group is
		// refused.
		int capacity = Get_practice_capacity();
		if( capacity == -1 ) return true;//無制限
		
		int playerNum = playerList_.Size()+standbyList_.Size();
		
		if( player.group_ == null ) return false;
		if( playerNum+player.group_.sub_.Length <= capacity ) return true;
			
		return false;
	}
	
	
	
	/// <summary>
	/// 各pracで2人以上で行うものをやっているプレイヤーの場合、所属TAreaGroupのBallオブジェクトを返す。
	/// </summary>
	public Ball GetBall( Player player )
	{
		// The player's group is found through schoolParamI_[13] as its group id; swing, dash and
		// sliding return null.
		if( IsPractice(TArea.PRACTICE_01_CATCHBALL) )
		{
			int tAreaGroupUid = player.schoolParamI_[13];
			TAreaGroup tAreaGroup = GetTAreaGroup( tAreaGroupUid );
			return tAreaGroup.GetBall();
		}
		else if( IsPractice(TArea.PRACTICE_02_BATTING) )
		{
			int tAreaGroupUid = player.schoolParamI_[13];
			TAreaGroup tAreaGroup = GetTAreaGroup( tAreaGroupUid );
			return tAreaGroup.GetBall();
		}
		else if( IsPractice(TArea.PRACTICE_04_KNOCK) )
		{
			int tAreaGroupUid = player.schoolParamI_[13];
			TAreaGroup tAreaGroup = GetTAreaGroup( tAreaGroupUid );
			return tAreaGroup.GetBall();
		}
		else if( IsPractice(TArea.PRACTICE_05_BUNT) )
		{
			int tAreaGroupUid = player.schoolParamI_[13];
			TAreaGroup tAreaGroup = GetTAreaGroup( tAreaGroupUid );
			return tAreaGroup.GetBall();
		}
		return null;
	}

	/// <summary>
	/// 指定した uid のTAreaGroup を返す
	/// </summary>
	public TAreaGroup GetTAreaGroup( int tAreaGroupId )
	{
		// Linear search that returns the first group whose id matches, or null.
		for( int index = 0; index < tAreaGroupList_.Size(); index++ )
		{
			TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(index);
			if( tAreaGroup.paramI_[TAreaGroup.PARAMI_GROUPID] == tAreaGroupId )
			{
				return tAreaGroup;
			}
		}
		return null;
	}

	/// <summary>
	/// 練習準備スクリプトを追加
	/// </summary>
	public void SetScript_prepare()
	{
		// Scripts are appended to the walk already queued; only knock clears scripts first.
		if( IsPractice(TArea.PRACTICE_00_SWING) )
		{
			for( int index_tAreaGroup = 0; index_tAreaGroup < tAreaGroupList_.Size(); index_tAreaGroup++ )
			{
				TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(index_tAreaGroup);
				for( int index_player = 0; index_player < tAreaGroup.playerList_.Size(); index_player++ )
				{
					Player player = tAreaGroup.playerList_.ElementAt(index_player);
					player.AddScript_practice_00_swing();
				}
			}
		}
		else if( IsPractice(TArea.PRACTICE_01_CATCHBALL) )
		{
			for( int index_tAreaGroup = 0; index_tAreaGroup < tAreaGroupList_.Size(); index_tAreaGroup++ )
			{
				TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(index_tAreaGroup);
				// As in Join_practice_middle, member 0 or 1 is picked at random to begin with the
				// ball.
				int throwIndex = GameUtil.Random(2);
				for( int index_player = 0; index_player < tAreaGroup.playerList_.Size(); index_player++ )
				{
					Player player = tAreaGroup.playerList_.ElementAt(index_player);
					if( throwIndex == index_player ) player.AddScript_practice_ball_catch();
					if( throwIndex == index_player ) player.AddScript_practice_ball_throw();
					player.AddScript_practice_01_catchBall_standby();
				}
			}
		}
		else if( IsPractice(TArea.PRACTICE_02_BATTING) )
		{
			for( int index_tAreaGroup = 0; index_tAreaGroup < tAreaGroupList_.Size(); index_tAreaGroup++ )
			{
				TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(index_tAreaGroup);
				for( int index_player = 0; index_player < tAreaGroup.playerList_.Size(); index_player++ )
				{
					Player player = tAreaGroup.playerList_.ElementAt(index_player);
					player.AddScript_practice_02_batting();
				}
			}
		}
		else if( IsPractice(TArea.PRACTICE_03_DASH) )
		{
			for( int index_tAreaGroup = 0; index_tAreaGroup < tAreaGroupList_.Size(); index_tAreaGroup++ )
			{
				TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(index_tAreaGroup);
				for( int index_player = 0; index_player < tAreaGroup.playerList_.Size(); index_player++ )
				{
					Player player = tAreaGroup.playerList_.ElementAt(index_player);
					player.AddScript_practice_03_dash_order();
				}
			}
		}
		else if( IsPractice(TArea.PRACTICE_04_KNOCK) )
		{
			//先頭のプレイヤーがノッカー、それ以外は守備
			int playerIndex = 0;
			// playerIndex is not reset between groups, so only the very first player of the first
			// group becomes the knocker.
			for( int index_tAreaGroup = 0; index_tAreaGroup < tAreaGroupList_.Size(); index_tAreaGroup++ )
			{
				TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(index_tAreaGroup);
				for( int index_player = 0; index_player < tAreaGroup.playerList_.Size(); index_player++ )
				{
					Player player = tAreaGroup.playerList_.ElementAt(index_player);
					player.ClearScript();
					if( playerIndex == 0 )
					{
						player.AddScript_practice_04_knock_knocker();
					}
					else
					{
						player.schoolParamI_[13+2] = 0;
						player.AddScript_practice_04_knock_deffence();
					}
					playerIndex ++;
				}
			}
		}
		else if( IsPractice(TArea.PRACTICE_05_BUNT) )
		{
			for( int index_tAreaGroup = 0; index_tAreaGroup < tAreaGroupList_.Size(); index_tAreaGroup++ )
			{
				TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(index_tAreaGroup);
				// Member 1 throws and every other member bats.
				int throwIndex = 1;
				for( int index_player = 0; index_player < tAreaGroup.playerList_.Size(); index_player++ )
				{
					Player player = tAreaGroup.playerList_.ElementAt(index_player);
					if( throwIndex == index_player )
					{
						player.AddScript_practice_ball_catch();
						player.AddScript_practice_ball_throw();
						player.AddScript_practice_05_bunt_throw();
					}
					else
					{
						player.AddScript_practice_05_bunt_batter();
					}
				}
			}
		}
		else if( IsPractice(TArea.PRACTICE_06_SLIDING) )
		{
			for( int index_tAreaGroup = 0; index_tAreaGroup < tAreaGroupList_.Size(); index_tAreaGroup++ )
			{
				TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(index_tAreaGroup);
				for( int index_player = 0; index_player < tAreaGroup.playerList_.Size(); index_player++ )
				{
					Player player = tAreaGroup.playerList_.ElementAt(index_player);
					player.AddScript_practice_06_sliding_order();
				}
			}
		}
	}
	
	/// <summary>
	/// While fewer dash queues exist than the queue limit, each player opens a new queue at order
	/// slot 0. After that, the player joins the smallest queue, the first one on ties, at the slot
	/// after its last member. E.g. on a 3x3 ground, players four and five go to the first and
	/// second queues at slot 1.
	/// </summary>
	public void SetPlayer_p03_dash( Player player )
	{
		int maxGroupCapacity = Get_practice_groupCapacity();
		int maxGroupNum = tAreaGroupList_.Size();
		if( maxGroupNum < maxGroupCapacity )
		{
			TAreaGroup tAreaGroup = new TAreaGroup();
			tAreaGroup.Init();
			tAreaGroup.Set_tArea( this, tAreaGroupList_.Size() );
			tAreaGroup.Add_player( player );
			Vector3D orderPos = tAreaGroup.Get_practice_dashOrderPos(0);
			
			player.ClearScript();
			player.AddScript_moveGoalPos( (int)orderPos.x_, (int)orderPos.z_, true, 1.0f );
			tAreaGroupList_.Add( tAreaGroup );
		}
		else
		{
			int minGroupSize = int.MaxValue;
			int selectedTAreaGroupIndex = 0;
			for( int index = 0; index < tAreaGroupList_.Size(); index++ )
			{
				TAreaGroup test_tAreaGroup = tAreaGroupList_.ElementAt(index);
				if( test_tAreaGroup.playerList_.Size() < minGroupSize )
				{
					minGroupSize = test_tAreaGroup.playerList_.Size();
					selectedTAreaGroupIndex = index;
				}
			}
			
			TAreaGroup tAreaGroup = tAreaGroupList_.ElementAt(selectedTAreaGroupIndex);
			tAreaGroup.Add_player( player );
			Vector3D orderPos = tAreaGroup.Get_practice_dashOrderPos( tAreaGroup.playerList_.Size()-1 );
			
			player.ClearScript();
			player.AddScript_moveGoalPos( (int)orderPos.x_, (int)orderPos.z_, true, 1.0f );
		}
	}
	
	/// <summary>
	/// 練習終了後に所属メンバーを整理
	/// </summary>
	public void Reorganize_group_finishPractice()
	{
		// Every player is first sent to place 4, then players are regrouped separately by whether
		// paramI_[22] is 3, with a different final flag for each set.
		for( int index = 0; index < playerList_.Size(); index++ )
		{
			Player player = playerList_.ElementAt(index);
			player.Set_nextGoPlace( 4, true );
		}
		
		if( playerList_dormitory_.Size() > 0 ) playerList_dormitory_.RemoveAllElements();
		if( playerList_else_.Size() > 0 ) playerList_else_.RemoveAllElements();
		for( int index = 0; index < playerList_.Size(); index++ )//寮所属かそれ以外で分離
		{
			Player player = playerList_.ElementAt(index);
			if( player.paramI_[ 22 ] == 3 )
			{
				playerList_dormitory_.Add( player );
			}
			else
			{
				playerList_else_.Add( player );
			}
		}
		
		schoolManager_.Reorganize_group( playerList_dormitory_, false, true );
		schoolManager_.Reorganize_group( playerList_else_, false, false );
	}

	/// <summary>
	/// Expects tenant_ to be set. The tenant's efficiency for the stored amount level maps linearly
	/// from 10..500 to 1.0..5.0, e.g. 255 gives 3.0, and a random factor of 0.95 to 1.05 then gives
	/// 2.85 to 3.15.
	/// </summary>
	public float Get_addExp_multiRate()
	{
		Tenant tenant = tenant_;
		float retRate = 1.0f;
		int eff = tenant.Get_practiceEffValue( Get_practicePolicy_amountLv() );
		retRate = GameUtil.RateConvert( eff, 10, 500, 1.0f, 5.0f, false );//effが10のとき1.0のレートになる。500のとき5.0。
		retRate *= GameUtil.RateConvert( GameUtil.Random(100), 0, 99, 0.95f, 1.05f, true );

		return retRate;
	}

	public void Debug_logout()
	{
	}





	/// <summary>
	/// Finishes with experience granted.
	/// </summary>
	public void Proc_finish()
	{
		Proc_finish( true );
	}





	/// <summary>
	/// 練習終了処理
	/// </summary>
	public void Proc_finish( bool addExp )
	{
		// Standby players join playerList_ first; the Contains check matters because
		// Create_tAreaGroup can leave a player in both lists.
		if( standbyList_.Size() > 0 )
		{
			for( int index = 0; index < standbyList_.Size(); index++ )
			{
				if( !playerList_.Contains( standbyList_.ElementAt(index) ) ) playerList_.Add( standbyList_.ElementAt(index) );
			}
			standbyList_.RemoveAllElements();
		}
		for( int index = 0; index < playerList_.Size(); index++ )
		{
			Player player = playerList_.ElementAt(index);
			player.ClearScript();
			player.ChangeSeb( Player.SEB_00_STANBY );
			player.tArea_ = null;
			player.ReleaseBall();
			
			// The rate is recomputed for each player, so each one gets its own random factor; with
			// addExp false the multiplier is 0.
			float expMulti = Get_addExp_multiRate();
			if( !addExp ) expMulti = 0;
			// The player's index and the total count are passed along with the multiplier and the
			// chosen stat index.
			player.Start_addExp(      expMulti,     Get_addExp_lvParamIndex( player ), index,   playerList_.Size() );
		}

		// Regrouping happens before the leader loop, so the leaders checked below are those of the
		// new groups.
		Reorganize_group_finishPractice();
		
		int currentQuitGroupNum = 0;
		for( int index = 0; index < playerList_.Size(); index++ )
		{
			Player player = playerList_.ElementAt(index);
			if( player.IsGroupLeader() )
			{
				player.Set_nextGoPlace( 4, false );
				
				currentQuitGroupNum += player.group_.sub_.Length;
			}
		}

		// Event 169 runs only the first time any practice finishes.
		if( !apdat_.CheckAlreadyEvent(169) )
		{
			apdat_.ExecEvent( 169, null, null );
		}
		
		// Lists are not cleared here; STATE_P00 clears them on the next Update.
		ChangeState( TArea.STATE_P00_INIT );
	}





	/// <summary>
	/// The stored policy values are set in STATE_P21 and read while the practice runs and when it
	/// finishes.
	/// </summary>
	public void Set_practicePolicy_amountLv( int amountLv )
	{
		paramI_[ TArea.PARAMI_PRACTICEPOLICY_AMOUNTLV ] = amountLv;
	}
	public int Get_practicePolicy_amountLv()
	{
		return paramI_[ TArea.PARAMI_PRACTICEPOLICY_AMOUNTLV ];
	}
	public void Set_practicePolicy_policy( int policy )
	{
		paramI_[ TArea.PARAMI_PRACTICEPOLICY_POLICY ] = policy;
	}
	public int Get_practicePolicy_policy()
	{
		return paramI_[ TArea.PARAMI_PRACTICEPOLICY_POLICY ];
	}







	/// <summary>
	/// A roll below defensePSelectRate returns stat index 0; otherwise the player's own
	/// Get_addExp_deffenceId is used. So comprehensive always gives 0, normal always gives the
	/// player's id, hitter and pitcher split 50/50, and any other policy gives the player's id.
	/// </summary>
	public int Get_addExp_lvParamIndex( Player player )
	{
		int defensePSelectRate = 0;	//防御パラメータ選択率
		int practicePolicy = Get_practicePolicy_policy();	//選手獲得パラメータ方針
		if( practicePolicy == cfg.page_playerList_01.POLICY_00_COMPREHENSIVE )
		{
			defensePSelectRate = 100;
		}
		else if( practicePolicy == cfg.page_playerList_01.POLICY_01_NORMAL )
		{
			defensePSelectRate = 0;
		}
		else if( practicePolicy == cfg.page_playerList_01.POLICY_02_HITTER )
		{
			defensePSelectRate = 50;
		}
		else if( practicePolicy == cfg.page_playerList_01.POLICY_03_PITCHER )
		{
			defensePSelectRate = 50;
		}

		int retLvStatusId = 0;
		if( GameUtil.Random(100) < defensePSelectRate ) retLvStatusId = 0;
		else
		{
			retLvStatusId = player.GetPlayerData().Get_addExp_deffenceId();
		}
		
		return retLvStatusId;
	}
}
}
