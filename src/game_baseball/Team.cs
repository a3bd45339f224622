/*
 * Runs one side of a baseball match: the nine Player objects, their batting order, a
 * position-indexed fielding array, the batter-and-runner list, a per-team int parameter block,
 * per-position role bitmasks and a list of pending out records. Each frame Update takes one of two
 * paths: while batting it plans running for every runner, and while fielding it rebuilds the out
 * records, the role bitmasks and the estimated ball arrival time at each base. The two teams share
 * state through GameManager.teams_: running decisions read the opposing team's arrival times and
 * out records, and the fielding team's out records are built from the batting team's runner list.
 * Setting and Init must run before StartMatch, and StartMatch must fill playerList_ before the
 * match data can be deserialized.
 */
using System;
using java.io;
using java.util;
using data;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.util;
using game_soccer;
using bririlin.unity.ui;
using main;
using game;
using cfg;

namespace game_baseball
{
	public class Team{
		
		/// <summary>
		/// Static, so shared by both Team instances; filled by Setting(). StartMatch, GetTeamData
		/// and Init_battingOrder_and_deffence dereference them, so Setting must run first.
		/// </summary>
		public static AppData apdat_;
		public static UserData udat_;
		
		/// <summary>
		/// Slot indices into paramI_; PARAMI_MAX sizes that array, and SerializeMatchData writes
		/// every slot in this order.
		/// </summary>
		public const int PARAMI_TEAMID = 0;
		public const int PARAMI_DATAID = 1;
		public const int PARAMI_FLYOUTGET = 2;
		public const int PARAMI_BATTERCALL_INDEX = 3;
		/// <summary>
		/// The four arrival-time slots are consecutive, so PARAMI_ARRIVETIME_BASE_H + baseId
		/// selects one base's slot. Update_baseArriveTime writes them and the opposing team's
		/// Update_runningPlan reads them.
		/// </summary>
		public const int PARAMI_ARRIVETIME_BASE_H = 4;
		public const int PARAMI_ARRIVETIME_BASE_1 = 5;
		public const int PARAMI_ARRIVETIME_BASE_2 = 6;
		public const int PARAMI_ARRIVETIME_BASE_3 = 7;
		public const int PARAMI_MATCH_HITNUM = 8;
		public const int PARAMI_MATCH_ERRORNUM = 9;
		public const int PARAMI_MATCH_HITNUM_DISP = 10;
		public const int PARAMI_MATCH_ERRORNUM_DISP = 11;
		/// <summary>
		/// CONTINUEHITNUM is the current hit streak and CONTINUEHITNUM_RECORD the longest streak so
		/// far; Add_matchHitNum keeps RECORD at or above CONTINUEHITNUM.
		/// </summary>
		public const int PARAMI_MATCH_CONTINUEHITNUM = 12;
		public const int PARAMI_MATCH_CONTINUEHITNUM_DISPCNT = 13;
		public const int PARAMI_MATCH_CONTINUEHITNUM_RECORD = 14;
		public const int PARAMI_STEALBASE_SUCCESS_NUM = 15;
		public const int PARAMI_STEALBASE_FAIL_NUM = 16;
		public const int PARAMI_MAX = 17;
		
		/// <summary>
		/// Cached by Init; every turn check and step test in this class goes through it.
		/// </summary>
		public GameManager gameManager_; 
		/// <summary>
		/// The nine players built by StartMatch, in creation order. Index i becomes batting slot i
		/// in Init_battingOrder_and_deffence.
		/// </summary>
		public Vector<Player> playerList_;
		/// <summary>
		/// Fixed at nine slots. BATTERCALL_INDEX selects the next batter from this array.
		/// </summary>
		public Player[] battingOrderPlayerAry_;
		/// <summary>
		/// Indexed by position id. A slot can be null after SetDeffencePosition clears it; some
		/// loops skip null slots and others assume all nine are filled.
		/// </summary>
		public Player[] deffencePlayerAry_;
		/// <summary>
		/// Batter and runners. SetBatter inserts the new batter at index 0, so GetBatter reads
		/// index 0 and the other entries sit behind it.
		/// </summary>
		public Vector<Player> offencePlayerList_;
		/// <summary>
		/// Snapshot taken by Start_batting_reMatch; it holds the same Player references as the live
		/// list.
		/// </summary>
		public Vector<Player> offencePlayerList_save_;
		public Vector<PlayerData> joinPitcherDataList_;
		public Vector<PlayerData> joinBatterDataList_;
		/// <summary>
		/// Team parameters addressed by the PARAMI_* constants.
		/// </summary>
		public int[] paramI_;
		/// <summary>
		/// One bitmask of DEFFENCEROLEFLAG_* values per position id. It is cleared and rebuilt on
		/// each defensive Update_deffenceRole.
		/// </summary>
		public int[] deffenceRoleFlag_;
		/// <summary>
		/// Untyped list; every entry is object[]{int[2], Player}, laid out by the OUTINFOIDX_*
		/// constants.
		/// </summary>
		public Vector outInfoList_;
		/// <summary>
		/// Batters who have come to the plate, newest first and without duplicates. SetBatter makes
		/// the extra manager call only while this list holds exactly one batter.
		/// </summary>
		public Vector<Player> digestBatterList_;
		
		// 1 メイン守備役
		// 2 一塁ベースカバー役
		// 4 二塁ベースカバー役
		// 8 三塁ベースカバー役
		// 16 ホームベースカバー役
		// 32 捕球支援役
		// 64 返球中継役
		// 128 次の試合の交代選手待機
		// 256 打者の応援中
		// 512 後に続く交代候補1
		// 1024 後に続く交代候補1（応援状況）
		public const int INSTRUCTION_NONE = 0;
		/// <summary>
		/// Results of GetTeamInstruction; INSTRUCTION_NONE is also returned outside the main game
		/// step.
		/// </summary>
		public const int INSTRUCTION_BALL_CATCH = 1;
		public const int INSTRUCTION_BALL_CATCH_PITCHERTHROW = 2;
		public const int INSTRUCTION_BALLHOLDER_DECIDE = 3;
		public const int INSTRUCTION_BATTER = 4;
		public const int INSTRUCTION_RUNNER = 5;
		public const int INSTRUCTION_OUT = 6;
		public const int INSTRUCTION_HOMEIN = 7;
		public const int INSTRUCTION_DEFFENCE = 8;
		public const int INSTRUCTION_TERNCAHNGE = 9;
		
		/// <summary>
		/// Single-bit values, so one position can hold several roles at once. NUMMAX is the count
		/// of flags, which matches the eleven entries of DEFFENCEROLECOLOR.
		/// </summary>
		public const int DEFFENCEROLEFLAG_MAIN = 1;
		public const int DEFFENCEROLEFLAG_BASECOVER_1 = 2;
		public const int DEFFENCEROLEFLAG_BASECOVER_2 = 4;
		public const int DEFFENCEROLEFLAG_BASECOVER_3 = 8;
		public const int DEFFENCEROLEFLAG_BASECOVER_H = 16;
		public const int DEFFENCEROLEFLAG_SUPORT = 32;
		public const int DEFFENCEROLEFLAG_RELAY = 64;
		public const int DEFFENCEROLEFLAG_WAITING = 128;
		public const int DEFFENCEROLEFLAG_CHEER = 256;
		public const int DEFFENCEROLEFLAG_MAINSUB = 512;
		public const int DEFFENCEROLEFLAG_MAINSUB_SUPORT = 1024;
		public const int DEFFENCEROLEFLAG_NUMMAX = 11;
		
		/// <summary>
		/// Out record layout: slot 0 of the object[] is the int[] and slot 1 the Player; inside the
		/// int[], slot 0 is the out type and slot 1 the base. _99_MAX is the int[] length.
		/// </summary>
		public const int OUTINFOIDX_INTARY = 0;
		public const int OUTINFOIDX_PLAYER = 1;
		public const int OUTINFOIDXINTARY_00_OUTTYPE = 0;
		public const int OUTINFOIDXINTARY_01_BASE = 1;
		public const int OUTINFOIDXINTARY_99_MAX = 2;
		
		/// <summary>
		/// Same two-part layout for touch-out records: an int[] holding a type and a type value,
		/// paired with a Player.
		/// </summary>
		public const int TOUCHOUTINFOIDX_INTARY = 0;
		public const int TOUCHOUTINFOIDX_PLAYER = 1;
		public const int TOUCHOUTINFOIDXINTARY_00_TYPE = 0;
		public const int TOUCHOUTINFOIDXINTARY_01_TYPEVALUE = 1;
		public const int TOUCHOUTINFOIDXINTARY_99_MAX = 2;
		
		/// <summary>
		/// Out types passed to AddOutInfo and Proc_out. Proc_out gives each type its own branch of
		/// referee, message and speech-bubble calls.
		/// </summary>
		public const int OUTYPE_FLYOUT = 0;
		public const int OUTYPE_FORCEOUT_BASE_GROUNDER = 1;
		public const int OUTYPE_FORCEOUT_BASE_FLY = 2;
		public const int OUTYPE_TOUCHOUT = 3;
		public const int OUTYPE_BUNT_FAILE = 4;
		public const int OUTYPE_STRIKEOUT = 5;
		
		/// <summary>
		/// Formation modes that Update_deffenceRole picks and SetTeamDeffenceRole expands into
		/// per-position role bits.
		/// </summary>
		public const int TEAMDEFFENCEROLE_FLY = 0;
		public const int TEAMDEFFENCEROLE_GROUNDER = 1;
		public const int TEAMDEFFENCEROLE_CATCH = 2;
		public const int TEAMDEFFENCEROLE_NOPLAY = 3;
		
		/// <summary>
		/// One colour per role flag, in bit order: entry n belongs to the flag whose value is 1
		/// &lt;&lt; n.
		/// </summary>
		public static int[] DEFFENCEROLECOLOR = new int[]{
			Graphics.GetColorOfRGB(255, 38, 0),//メイン守備役
			Graphics.GetColorOfRGB(0, 255, 128),//一塁ベースカバー役
			Graphics.GetColorOfRGB(31, 255, 143),//二塁ベースカバー役
			Graphics.GetColorOfRGB(63, 255, 159),//三塁ベースカバー役
			Graphics.GetColorOfRGB(95, 255, 175),//ホームベースカバー役
			Graphics.GetColorOfRGB(0, 128, 255),//捕球支援役
			Graphics.GetColorOfRGB(128, 0, 255),//返球中継役
			Graphics.GetColorOfRGB(192, 220, 192),//次の試合の交代選手待機
			Graphics.GetColorOfRGB(192, 220, 192),//打者の応援中
			Graphics.GetColorOfRGB(255, 164, 0),//後に続く交代候補1
			Graphics.GetColorOfRGB(140, 255, 255),//後に続く交代候補1（応援状況）
		};
		
		/// <summary>
		/// A single Vector3D shared by every Team and returned by GetDeffencePositionPos. Each call
		/// overwrites its contents.
		/// </summary>
		private static Vector3D deffencePositionPos = new Vector3D();
		
		/// <summary>
		/// Per-instance scratch list returned by both GetGrounderBall_NearPlayer_ver2_field and
		/// GetNearPlayerListFromPos. Each call clears it, so a returned list is valid only until
		/// the next call to either method.
		/// </summary>
		private Vector<Player> nearPlayerList = new Vector<Player>();
		
		/// <summary>
		/// Must run before any other instance member, because every container is allocated here.
		/// teamId is compared against the inning turn, used as an index into gameManager_.teams_,
		/// and treated by IsUserTeam as the user's side when it is 0.
		/// </summary>
		public void Init(int teamId, int teamDataId){
			gameManager_ = GameManager.GetInstance();
			playerList_ = new Vector<Player>();
			battingOrderPlayerAry_ = new Player[9];
			deffencePlayerAry_ = new Player[9];
			offencePlayerList_ = new Vector<Player>();
			offencePlayerList_save_ = new Vector<Player>();
			joinPitcherDataList_ = new Vector<PlayerData>();
			joinBatterDataList_ = new Vector<PlayerData>();
			paramI_ = new int[PARAMI_MAX];
			deffenceRoleFlag_ = new int[9];
			
			outInfoList_ = new Vector();
			digestBatterList_ = new Vector<Player>();
			
			paramI_[PARAMI_TEAMID] = teamId;
			paramI_[PARAMI_DATAID] = teamDataId;
		}
		
		/// <summary>
		/// Static, so one call serves both teams.
		/// </summary>
		public static void Setting(){
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();
		}
		
		/// <summary>
		/// Batting side: Update_runningPlan runs before Update_allRunnerGoTime, so the planner
		/// reads the per-base arrival times written on the previous frame and computes any missing
		/// ones itself. Fielding side: out records are built before roles, because
		/// SetTeamDeffenceRole and the running planner consult outInfoList_.
		/// </summary>
		public void Update(){
			if(IsOffenceTern()){
				Update_runningPlan();
				Update_allRunnerGoTime();
			}else{
				Update_outInfo();
				Update_deffenceRole();
				Update_baseArriveTime();
			}
			
			// IsOffenceTern and IsDeffenceTern compare the team id with the turn value and with 1
			// minus it, so only one of them is true while the turn value is 0 or 1.
			bool instructionGet_offence = IsOffenceTern();
			bool instructionGet_deffence = IsDeffenceTern();
			
			//試合終了ステップでの得点時は守備側だけ更新する
			if(IsOffenceTern() && gameManager_.IsStep(20) && gameManager_.paramI_[4] == 1){
				// In the step 20 case this batting team neither updates nor prunes its offence
				// list; its deffencePlayerAry_ players run Update instead.
				instructionGet_offence = false;
				instructionGet_deffence = true;
			}
			
			//--------------------------
			//--------------------------
			if(instructionGet_offence){
				// The loop walks backwards so that RemoveElementAt(i) does not skip the next
				// entry. The argument 0 + i passes the list slot, while fielders receive 100 +
				// position id.
				for(int i=offencePlayerList_.Size() - 1;i >= 0;i--){
					Player player = offencePlayerList_.ElementAt(i);
					player.Update(0 + i);
					// A player with flag 16 leaves the offence list and is put back on the bench.
					// Team 0 faces direction 0 and team 1 faces direction 2, the same rule
					// StartMatch uses.
					if(player.CheckFlag(16)){
						offencePlayerList_.RemoveElementAt(i);
						player.pos_.Set(player.GetMyBenchPos());
						player.SetSebF(0);
						player.ChangeDirect8(paramI_[PARAMI_TEAMID] == 0 ? 0 : 2);
						
						//--フキダシ
						if(player.fukidashiList_.Size() > 0){
							player.fukidashiList_.RemoveAllElements();
						}
					}
				}
				
				//攻撃リストにいない打順の選手はベンチで応援させる
				for(int i=0;i < battingOrderPlayerAry_.Length;i++){
					Player player = battingOrderPlayerAry_[i];
					bool isInOffenceList = false;
					// Players are matched by paramI_[2], the id that GetPlayerFormPlayerId
					// searches, not by reference.
					for(int j=0;j<offencePlayerList_.Size();j++){
						Player p = offencePlayerList_.ElementAt(j);
						if(player.paramI_[2] == p.paramI_[2]){
							isInOffenceList = true;
							break;
						}
					}
					// Batting-order players who are not on the field have their glove hidden and
					// are shown cheering from the bench.
					if(isInOffenceList == false){
						player.OnFlag(Player.FLAG_NOTDISP_GLOVE);
						// The state change happens only when the player is not already in it, so
						// the animation is not restarted every frame.
						if(player.IsSeb(Player.SEB_02_GENTLEMOVE) == false){
							player.ChangeSeb(Player.SEB_02_GENTLEMOVE);
						}
						player.ChangeDirect8(paramI_[PARAMI_TEAMID] == 0 ? 0 : 2);
					}
				}
			}
			
			//--------------------------
			//--------------------------
			if(instructionGet_deffence){
				// Empty position slots are skipped.
				for(int i=0;i < deffencePlayerAry_.Length;i++){
					if(deffencePlayerAry_[i] == null){
						continue;
					}
					// 100 + i lets Player.Update tell a fielder's position id apart from an
					// offence list slot.
					deffencePlayerAry_[i].Update(100 + i);
				}
			}
			
			//画面アドレスの計算
			for(int i=0;i < playerList_.Size();i++){
				Player player = playerList_.ElementAt(i);
				// Every player, on the field or on the bench, gets fresh map-address and screen
				// coordinates each frame.
				GameCamera.ConvertGlobalToAddress(player.pos_, player.address_);
				GameCamera.ConvertGlobalToScreen(player.pos_, player.screen_pos);
			}
		}
		
		/// <summary>
		/// Draws the offence list first and then the fielders, skipping empty slots. Players who
		/// are in neither collection are not drawn here.
		/// </summary>
		public void Draw(Graphics g){
			for(int i=0;i < offencePlayerList_.Size();i++){
				Player player = offencePlayerList_.ElementAt(i);
				player.Draw_insert(g, false);
			}
			for(int i=0;i < deffencePlayerAry_.Length;i++){
				if(deffencePlayerAry_[i] == null){
					continue;
				}
				deffencePlayerAry_[i].Draw_insert(g, false);
			}
		}
		
		//試合開始
		public void StartMatch(){
			// Rebuilds the nine players from scratch. The user team takes defensive ids from the
			// saved start-member order. The CPU team takes entry i of PlayerData.cpuDataList and
			// rebuilds its pitch list and records from TeamData.
			if(playerList_.Size() > 0){
				playerList_.RemoveAllElements();
			}
			// The team id decides which branch builds each player.
			bool isMyTeam = IsUserTeam();
			for(int i=0;i < 9;i++){
				Player player = new Player();
				
				int defId = 0;//守備位置
				int battingId = 0;//打順
				if(isMyTeam){
					// The id comes from the user's saved start-member order.
					defId = udat_.startMemberData_order_[i].id_;
				}else{
					PlayerData pdat = PlayerData.cpuDataList.ElementAt(i);
					defId = pdat.id_;
					TeamData tdat = GetTeamData();
					// CPU player data only becomes fixed at match start: status is loaded from the
					// team's war potential and the pitch list is rebuilt. The pitch list holds the
					// base pitch data plus each pitch whose index is in learnThrowBallData_. Match
					// and all-time record slots are then seeded from row i of cpu_batter_ and from
					// cpu_pitcher_.
					pdat.Load_paramStatus_warPotential(tdat);
					
					//データに投球データ入れる（これは試合を始める直前にやった方がいいかな）
					//乱数要素として投球コースがある。
					//cpuの選手データは試合が始まるまで確定しない。
					if(pdat.throwBallAryList_.Size() > 0){pdat.throwBallAryList_.RemoveAllElements();}
					pdat.Add_throwBallData(ThrowBallData.data_throwBallData);
					for(int j=0;j < tdat.learnThrowBallData_.Length;j++){
						ThrowBallData tbdat = apdat_.throwBallData_[tdat.learnThrowBallData_[j]];
						pdat.Add_throwBallData(tbdat);
					}
					
					//得点力が使うデータ
					pdat.SetMatchRecord(0, tdat.cpu_batter_[i][1]);
					pdat.SetMatchRecord(1, tdat.cpu_batter_[i][1]);
					pdat.SetMatchRecord(2, tdat.cpu_batter_[i][2]);
					pdat.SetMatchRecord(3, tdat.cpu_batter_[i][3]);
					pdat.SetMatchRecord(5, tdat.cpu_batter_[i][4]);
					pdat.SetMatchRecord(8, tdat.cpu_pitcher_[2]);
					pdat.SetMatchRecord(9, tdat.cpu_pitcher_[3]);
					
					pdat.Set_allRecord(7, tdat.cpu_batter_[i][1]);
					pdat.Set_allRecord(8, tdat.cpu_batter_[i][2]);
					pdat.Set_allRecord(10, tdat.cpu_batter_[i][3]);
					pdat.Set_allRecord(9, tdat.cpu_batter_[i][4]);
				}
				battingId = (i >= 9) ? -1 : i;
				// Creation index i is passed as both the list slot and the batting slot.
				player.SetPlayerId(defId, paramI_[PARAMI_TEAMID], i, battingId);
				player.Set_moveSpeedAry();
				playerList_.Add(player);
				player.pos_.Set(player.GetMyBenchPos());
				player.ChangeDirect8(paramI_[PARAMI_TEAMID] == 0 ? 0 : 2);
				PlayerData playerData = player.GetPlayerData();
				// Each starter's match physical state is set here; the user branch below does the
				// same for the whole roster.
				playerData.Set_matchPhysical();
				// Join_batterData ignores a PlayerData that is already listed, so calling
				// StartMatch again does not add duplicates.
				if(i < 9){Join_batterData(playerData);}
			}
			
			// For the user team every roster PlayerData gets Set_matchPhysical, not only the nine
			// starters.
			if(isMyTeam){
				foreach(PlayerData p in udat_.playerDataList_){
					p.Set_matchPhysical();
				}
			}
			
			// Must come after the loop, because it reads playerList_ elements 0 to 8.
			Init_battingOrder_and_deffence(isMyTeam);
		}
		
		//攻撃ターン切り替え
		public void InitOffenceTern(){
			// Clears the batter and runner list when this team's offence is reset; players are not
			// moved.
			if(offencePlayerList_.Size() > 0){
				offencePlayerList_.RemoveAllElements();
			}
		}
		
		//プレイ開始時や交代した際に参加したかどうかを登録する
		public void Init_battingOrder_and_deffence(bool isMyTeam){
			//ユーザーチームでメンバー選手以外が登録済みな時は一旦登録解除をしておく。
			if(isMyTeam){
				// User team only: match-join is cleared for every PlayerData in apdat_ and then
				// registered again for the current nine, so players who were in an earlier lineup
				// stop counting as joined.
				for(int i=0;i < apdat_.playerData_.Length;i++){
					PlayerData pdat = apdat_.playerData_[i];
					pdat.Clear_matchJoin();
				}
			}
			// The batting order is exactly playerList_ order.
			for(int i=0;i < battingOrderPlayerAry_.Length;i++){
				Player player = playerList_.ElementAt(i);
				battingOrderPlayerAry_[i] = player;
			}
			// All slots are cleared first, so no position keeps a player from the previous lineup.
			// The pitcher registration after this loop then needs position 0 to be filled.
			for(int i=0;i < deffencePlayerAry_.Length;i++){
				deffencePlayerAry_[i] = null;
			}
			// User players go to the position their PlayerData reports. CPU player i always plays
			// position i.
			for(int i=0;i < deffencePlayerAry_.Length;i++){
				Player player = playerList_.ElementAt(i);
				PlayerData pdat = player.GetPlayerData();
				if(isMyTeam){
					//ユーザーチームのみ守備書きかえする
					SetDeffencePosition(player, pdat.Get_deffenceId());
				}else{
					SetDeffencePosition(player, i);
				}
				
				//試合参加判定	
				if(isMyTeam){pdat.Regist_matchJoin();}
			}
			
			//投手の打者リストに入らなくなった選手は、投手リストからremoveすることはないので、とりあえずの暫定として試合開始時だけ投手リストは更新している。
			Join_pitcherData(deffencePlayerAry_[0].GetPlayerData());
		}
		
		//守備位置の指定
		public void SetDeffencePosition(Player player, int positionId){
			// Out-of-range ids are ignored. The current occupant is evicted and its paramI_[12]
			// set to -1, and a null player simply leaves the slot empty.
			if(positionId < 0 || positionId >= deffencePlayerAry_.Length){return;}
			// Together with the next lines this keeps the rule that
			// deffencePlayerAry_[p].paramI_[12] == p; role code reads a player's position back
			// through paramI_[12].
			if(deffencePlayerAry_[positionId] != null){
				deffencePlayerAry_[positionId].paramI_[12] = -1;
				deffencePlayerAry_[positionId] = null;
			}
			if(player == null){return;}
			deffencePlayerAry_[positionId] = player;
			player.paramI_[12] = positionId;
		}
		
		/// <summary>
		/// Moves each fielder straight to the standard coordinates for its slot; nothing happens
		/// while batting.
		/// </summary>
		public void Test_setPositionPos(){
			if(IsOffenceTern()){
			}else{
				//守備位置
				for(int i=0;i < deffencePlayerAry_.Length;i++){
					if(deffencePlayerAry_[i] == null){continue;}
					SetPositionPos(deffencePlayerAry_[i], i);
				}
			}
		}
		
		//守備位置の指定
		public void SetPositionPos(Player player, int positionId){
			// Copies the coordinates with Set, so the Map table itself is not shared. positionId
			// must be a valid index into Map.POSITION_POS.
			player.pos_.Set(Map.POSITION_POS[positionId]);
		}
		
		/// <summary>
		/// True when the team id equals the current turn value.
		/// </summary>
		public bool IsOffenceTern(){
			return paramI_[PARAMI_TEAMID] == gameManager_.Get_inningTern();
		}
		
		/// <summary>
		/// True when the team id equals 1 minus the turn value.
		/// </summary>
		public bool IsDeffenceTern(){
			return paramI_[PARAMI_TEAMID] == (1 - gameManager_.Get_inningTern());
		}
		
		//デバッグチャンス用の、試合開始時以外で途中で守備位置を変更した時用の初期状態指定処理
		public void Test_setInitParam_sebAndDirect(){
			// Gives each of the nine fielders a fixed state and 8- and 4-way facing for its slot.
			// Slot 4 and slot 5 match Map's SS and 3B position ids, and every slot must hold a
			// player.
			if(IsOffenceTern()){
			}else{
				//守備位置
				for(int i=0;i < deffencePlayerAry_.Length;i++){
					Player player = deffencePlayerAry_[i];
					int seb = 0;
					int direct8 = 0;
					int direct4 = 0;
					if(i == 0){
						//投手
						seb = 17;
						direct8 = 6;
						direct4 = 1;
					}else if(i == 1){
						//捕手
						seb = 35;
						direct8 = 7;
						direct4 = 0;
					}else if(i == 2){
						//一塁手
						seb = 0;
						direct8 = 3;
						direct4 = 3;
					}else if(i == 3){
						//二塁手
						seb = 0;
						direct8 = 6;
						direct4 = 1;
					}else if(i == 5){
						//三塁手
						seb = 0;
						direct8 = 6;
						direct4 = 1;
					}else if(i == 4){
						//遊撃手
						seb = 0;
						direct8 = 1;
						direct4 = 1;
					}else if(i == 6){
						//左翼手
						seb = 0;
						direct8 = 1;
						direct4 = 1;
					}else if(i == 7){
						//中堅手
						seb = 0;
						direct8 = 6;
						direct4 = 1;
					}else if(i == 8){
						//右翼手
						seb = 0;
						direct8 = 3;
						direct4 = 1;
					}
					// The state, 8-way direction and 4-way direction are applied even when no slot
					// branch matched, in which case all three are 0.
					player.ChangeSeb(seb);
					player.ChangeDirect8(direct8);
					player.ChangeDirect4(direct4);
				}
			}
		}
		
		//チーム指示
		public int GetTeamInstruction(Player player){
			// The result stays INSTRUCTION_NONE (0) outside GAMESTEP_06_MAIN and for a batting
			// player whose at-state is not 0 to 3.
			int instruction = 0;
			Ball ball = gameManager_.GetBall();
			// The step checks below come before the ball-holder check. In step 20, for example,
			// every player including the one holding the ball gets TERNCAHNGE.
			if(gameManager_.paramI_[0] == GameManager.GAMESTEP_06_MAIN){
				if(gameManager_.IsStep(20)){
					//終了ステップ
					return INSTRUCTION_TERNCAHNGE;
				}else if(IsDeffenceTern() && gameManager_.IsStep(15)){
					//盗塁成功ステップ中は動かないでいいです。
					return INSTRUCTION_DEFFENCE;
				}else if(IsDeffenceTern() && (gameManager_.IsStep(12) || gameManager_.IsStep(13))){
					// Steps 12 and 13 freeze the fielders. In step 16 they stay frozen until the
					// step counter reaches 30, and steps 15 and 17 give them normal defence.
					return INSTRUCTION_NONE;
				}else if(IsDeffenceTern() && gameManager_.IsStep(16)){
					//盗塁パターン分析中
					if(gameManager_.paramI_[GameManager.PARAMI_03_STEPCOUNTER] >= 30){
						return INSTRUCTION_DEFFENCE;
					}else{
						return INSTRUCTION_NONE;
					}
				}else if(IsDeffenceTern() && gameManager_.IsStep(17)){
					return INSTRUCTION_DEFFENCE;
				}
				
				// The ball holder is matched by team and player id (paramI_[1] and paramI_[2]),
				// not by reference.
				if(ball.havePlayer_ != null && ball.havePlayer_.paramI_[1] == player.paramI_[1] && ball.havePlayer_.paramI_[2] == player.paramI_[2]){
					instruction = INSTRUCTION_BALLHOLDER_DECIDE;
				}else if(IsDeffenceTern()){
					//投手 捕手の送球判定の前フレームでボールを持っていない、持ってる選手が二人以上になる。
					if(ball.havePlayer_ == null && ball.paramI_[2] == paramI_[Team.PARAMI_TEAMID] && ball.paramI_[5] == player.paramI_[12]){
						//現在保持者の投手指示にあわせて補球できる行動をする。
						if(gameManager_.paramI_[GameManager.PARAMI_02_MATCHSTEP] == GameManager.MATCHSTEP_08_FLYCATCH_PITCHERTHROW){
							// With no holder, the fielder whose position id equals
							// ball.paramI_[5], on the team recorded in ball.paramI_[2], is told to
							// catch. During the pitcher-throw fly step it gets the variant
							// instruction.
							instruction = INSTRUCTION_BALL_CATCH_PITCHERTHROW;
						}else{
							instruction = INSTRUCTION_BALL_CATCH;
						}
					}else{											
						instruction = INSTRUCTION_DEFFENCE;
					}
				}else if(IsOffenceTern()){
					//走者もしくは打者
					if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] == 0){
						// At-state values 0, 1, 2 and 3 map to batter, runner, out and home-in
						// instructions.
						instruction = INSTRUCTION_BATTER;
					}else if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] == 1){
						instruction = INSTRUCTION_RUNNER;
					}else if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] == 2){
						instruction = INSTRUCTION_OUT;
					}else if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] == 3){
						instruction = INSTRUCTION_HOMEIN;
					}
				}
			}
			return instruction;
		}
		
		//守備陣形を更新する処理
		public void Update_deffenceRole(){
			// From the 60th counter frame of step 16 the previous role flags are kept untouched;
			// Update_baseArriveTime uses the same guard.
			if(gameManager_.IsStep(16) && gameManager_.paramI_[GameManager.PARAMI_03_STEPCOUNTER] >= 60){
				//連続するより本来のものを維持したいんだ
				return;
			}
			// From here on the roles are rebuilt from scratch, so no role survives from the
			// previous frame.
			Ball ball = gameManager_.GetBall();
			//フラグのリセット
			for(int i=0;i < deffenceRoleFlag_.Length;i++){
				deffenceRoleFlag_[i] = 0;
			}
			
			// When the designated fly catcher cannot reach the catch point in time, the grounder
			// formation is used even while READY_01 is active.
			bool isFlyToGrounder = IsCatchMode_FlyToGrounder();
			// mode starts at 0, which equals TEAMDEFFENCEROLE_FLY, so when no branch below
			// matches, the fly formation is applied.
			int mode = 0;
			// Grounder mode is also chosen in READY_04 when bit 1 of ball.paramI_[18] is set;
			// READY_04 without that bit gives the catch formation.
			if(isFlyToGrounder == false && gameManager_.IsDeffenceStep(GameManager.READY_01_BATTERINVIEW)){
				//飛球守備待ち
				mode = TEAMDEFFENCEROLE_FLY;
			}else if(isFlyToGrounder || gameManager_.IsDeffenceStep(GameManager.READY_02_FLYCATCHWAITING) || gameManager_.IsDeffenceStep(GameManager.READY_03_GROUNDERCATCHWAITING) || (gameManager_.IsDeffenceStep(GameManager.READY_04_FLYTHROWWAITING) && BitUtil.Check(ball.paramI_[18], 1))){
				//フライ捕球待ち　グラウンダー捕球待ち
				mode = TEAMDEFFENCEROLE_GROUNDER;
			}else if(gameManager_.IsDeffenceStep(GameManager.READY_04_FLYTHROWWAITING)){
				//返球待ち
				object[] outInfo = GetThrowOutTarget_outInfo();
				mode = TEAMDEFFENCEROLE_CATCH;
			}
			// Role assignment always follows the reset above, so SetTeamDeffenceRole only ever
			// adds bits.
			SetTeamDeffenceRole(mode);
		}
		
		//守備位置の座標を取る
		public Vector3D GetDeffencePositionPos(int positionId){
			// Writes into the shared static vector and returns it, so the caller must read the
			// value before the next call.
			deffencePositionPos.Set(Map.POSITION_POS[positionId]);
			return deffencePositionPos;
		}
		
		//二つの守備位置で近い方の守備位置を取る
		public int GetNearPositionFrom2Pos(Vector3D pos, int positionId1, int positionId2){
			// Both calls return the same shared vector; see GetDeffencePositionPos.
			Vector3D pos1 = GetDeffencePositionPos(positionId1);
			Vector3D pos2 = GetDeffencePositionPos(positionId2);
			// Squared distances on the x/z plane only; height is ignored, and squaring is enough
			// to compare two lengths.
			float len1 = (pos.x_ - pos1.x_) * (pos.x_ - pos1.x_) + (pos.z_ - pos1.z_) * (pos.z_ - pos1.z_);
			float len2 = (pos.x_ - pos2.x_) * (pos.x_ - pos2.x_) + (pos.z_ - pos2.z_) * (pos.z_ - pos2.z_);
			// A tie returns positionId2.
			return (len1 < len2) ? positionId1 : positionId2;
		}
		
		//二つの守備位置で遠い方の守備位置を取る
		public int GetFarPositionFrom2Pos(Vector3D pos, int positionId1, int positionId2){
			// Same squared x/z comparison as GetNearPositionFrom2Pos, with the larger distance
			// winning.
			Vector3D pos1 = GetDeffencePositionPos(positionId1);
			Vector3D pos2 = GetDeffencePositionPos(positionId2);
			float len1 = (pos.x_ - pos1.x_) * (pos.x_ - pos1.x_) + (pos.z_ - pos1.z_) * (pos.z_ - pos1.z_);
			float len2 = (pos.x_ - pos2.x_) * (pos.x_ - pos2.x_) + (pos.z_ - pos2.z_) * (pos.z_ - pos2.z_);
			// A tie returns positionId2.
			return (len1 > len2) ? positionId1 : positionId2;
		}
		
		//ポジションの中で一番近いもの（isBasePositionがfalseならば選手の座標をとる処理も含む）
		public int GetNearPosition(Vector3D pos, bool isBasePosition){
			// Searches all nine positions; a strict < means the lowest position id wins a tie.
			float nearLen = float.MaxValue;
			int neared = 0;
			for(int i=0;i < 9;i++){
				// With isBasePosition false the fielders' current coordinates are used, so all
				// nine slots must be filled.
				Vector3D positionPos = isBasePosition ? GetDeffencePositionPos(i) : deffencePlayerAry_[i].pos_;
				float len = GameUtil.GetLenFrom2Pos(pos, positionPos);
				if(len < nearLen){
					neared = i;
					nearLen = len;
				}
			}
			return neared;
		}
		
		/// <summary>
		/// Compares the four bases from Map.GetPosFromBase; the lowest base id wins a tie.
		/// </summary>
		public int GetNearBase(Vector3D pos){
			float nearLen = float.MaxValue;
			int neared = 0;
			for(int i=0;i < 4;i++){
				Vector3D positionPos = Map.GetPosFromBase(i);
				float len = GameUtil.GetLenFrom2Pos(pos, positionPos);
				if(len < nearLen){
					neared = i;
					nearLen = len;
				}
			}
			return neared;
		}
		
		//二つの守備位置にいるプレイヤーで近い方の位置を取る
		public int GetNearCharaPosFrom2Pos(Vector3D pos, int positionId1, int positionId2){
			// Uses where the two fielders are now, not their nominal spots, so both slots must
			// hold a player. A tie returns positionId2.
			Vector3D pos1 = deffencePlayerAry_[positionId1].pos_;
			Vector3D pos2 = deffencePlayerAry_[positionId2].pos_;
			float len1 = (pos.x_ - pos1.x_) * (pos.x_ - pos1.x_) + (pos.z_ - pos1.z_) * (pos.z_ - pos1.z_);
			float len2 = (pos.x_ - pos2.x_) * (pos.x_ - pos2.x_) + (pos.z_ - pos2.z_) * (pos.z_ - pos2.z_);
			return (len1 < len2) ? positionId1 : positionId2;
		}
		
		/// <summary>
		/// True when the landing point is within 200 units of the base tied to positionId in
		/// Map.POSITION_BASEPOS; the fly formation uses this to decide whether the catcher can also
		/// cover his own base.
		/// </summary>
		public bool IsFlyCatchAndBaseCover(Vector3D ballFallPos, int positionId){
			Vector3D flyCatchPos = Map.POSITION_BASEPOS[positionId];
			float len = GameUtil.GetLenFrom2Pos(ballFallPos, flyCatchPos);
			return len < 200f;
		}
		
		/// <summary>
		/// Same 200-unit test for a grounder's catch point.
		/// </summary>
		public bool IsGrounderCatchAndBaseCover(Vector3D ballCatchPos, int positionId){
			Vector3D flyCatchPos = Map.POSITION_BASEPOS[positionId];
			float len = GameUtil.GetLenFrom2Pos(ballCatchPos, flyCatchPos);
			return len < 200f;
		}
		
		/// <summary>
		/// Gives every fielder a start delay. It starts from PlayerData's wait for the slot; the
		/// catcher gets +5, a fly halves the value, and it is then always halved again. Skill 218
		/// scales the result by its percentage. Example: catcher base wait 20 becomes 25, a fly
		/// makes it 25*50/100 = 12, and the unconditional halving makes it 6, with integer division
		/// truncating.
		/// </summary>
		public void SetDeffenceMainStartWait(){
			Ball ball = gameManager_.GetBall();
			bool isFly = ball.paramI_[27] == 1;
			for(int i=0;i < deffencePlayerAry_.Length;i++){
				Player player = deffencePlayerAry_[i];
				if(player == null){continue;}
				// Empty slots are skipped before this call.
				int waitValue = player.GetPlayerData().GetDeffenceStartWait(i);
				if(i == Map.POSITION_01_C){
					waitValue += 5;
				}
				if(isFly){
					//フライの場合は更に50％にする
					waitValue = waitValue * 50 / 100;
				}
				// This halving applies to every ball, fly or not.
				waitValue = waitValue * 50 / 100;
				// The skill value is treated as a percentage of the current wait.
				if(player.GetPlayerData().Is_equipSkill(218)){
					waitValue = waitValue * SkillData.Get_skillValue(218) / 100;
				}
				player.AddScript_waitStop(waitValue);
			}
		}
		
		//走塁計画推定（フィールドプレイヤーにはこの処理は見せてはいけません。）
		//ここで塁に滞在可能か、次の塁まで進めるか、次の次の塁まで進めるか調べます
		public void Update_runningPlan(){
			// team is the fielding side. Its fielders, arrival-time parameters and outInfoList_
			// drive the decisions below.
			Team team = GetEnemyTeam();
			Ball ball = gameManager_.GetBall();
			//毎回やっておかないといけない走者待機所
			for(int i=offencePlayerList_.Size() - 1;i >= 0;i--){
				// Base bookkeeping runs for every entry each frame, before either early return
				// below.
				Player player = offencePlayerList_.ElementAt(i);
				player.Update_baseProcess();
			}
			
			//四球の時は押し出しのみ
			if(gameManager_.IsStep(GameManager.PROCSTEP_11_FOURBALL) || gameManager_.IsStep(13)){
				// During a walk, or in step 13, runners only take forced advances.
				Update_runningPlan_fourBall();
				return;
			}
			
			//走者人数
			int runnerNum = 0;
			// Counts entries in at-state 1; the count later raises the multiplier on the fielders'
			// time estimate.
			for(int i=offencePlayerList_.Size() - 1;i >= 0;i--){
				Player player = offencePlayerList_.ElementAt(i);
				if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] == 1){
					runnerNum++;
				}
			}
			
			// Each entry heads for the base after RUNPARAMI_04_BASE. -1 means the batter, who
			// heads for first, and any other value leaves goalBase at 0.
			for(int i=offencePlayerList_.Size() - 1;i >= 0;i--){
				Player player = offencePlayerList_.ElementAt(i);
				int startBase = player.runP_[GameManager.RUNPARAMI_04_BASE];
				int goalBase = 0;
				if(player.runP_[GameManager.RUNPARAMI_04_BASE] == -1){
					goalBase = GameManager.BASEID_01_1BASE;
				}else if(player.runP_[GameManager.RUNPARAMI_04_BASE] == GameManager.BASEID_01_1BASE){
					goalBase = GameManager.BASEID_02_2BASE;
				}else if(player.runP_[GameManager.RUNPARAMI_04_BASE] == GameManager.BASEID_02_2BASE){
					goalBase = GameManager.BASEID_03_3BASE;
				}else if(player.runP_[GameManager.RUNPARAMI_04_BASE] == GameManager.BASEID_03_3BASE){
					goalBase = GameManager.BASEID_00_HOME;
				}
				bool isHit = (player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == 2);
				
				int flyArriveTime = 400;
				if(i < offencePlayerList_.Size() - 1){
					Player nextRunner = offencePlayerList_.ElementAt(i + 1);
					//次の次にいる人よりちょっとだけ遅く遷移開始する。
					flyArriveTime = nextRunner.runP_[GameManager.RUNPARAMI_06_BATPROCESSVALUE] - 20;
				}
				//0になると、やめちゃいそうだから80以上にしておく
				flyArriveTime = AppData.ClampMin(flyArriveTime, 80);
				
				//ここから条件分岐
				if(gameManager_.IsUnderStep(7, true)){
					//フォースプレイ移動中
					int SUCCESS_BEHINDULT = 15;
					// The branches below are checked in order and the first match wins. While step
					// 7 is under way every runner is sent on with a third argument of 15, or 20
					// for a stealing runner heading for third.
					if(player.Is_stealBaseAct()){
						SUCCESS_BEHINDULT = goalBase == GameManager.BASEID_03_3BASE ? 20 : 15;
					}
					player.SetRunningNextBase(goalBase, startBase, SUCCESS_BEHINDULT);
				}else if(gameManager_.IsStep(8)){
					//ホームイン
					if(player.Is_stealBaseAct()){
						// A stealing runner waits until the step counter reaches the wait that
						// Update_stealBaseAct stored, then runs at full progress.
						int FORCEOUT_WAIT = player.runP_[GameManager.RUNPARAMI_27_CLASHINGBEHIND];
						if(gameManager_.paramI_[GameManager.PARAMI_03_STEPCOUNTER] >= FORCEOUT_WAIT){
							player.SetRunningNextBase(goalBase, startBase, 100);
							// The bubble is registered only on the frame where the counter exactly
							// equals the wait, so it appears once.
							if(gameManager_.paramI_[GameManager.PARAMI_03_STEPCOUNTER] == FORCEOUT_WAIT){
								player.Regist_charaFukidashi_player(25);
							}
						}
					}
				}else if(gameManager_.IsUnderStep(14, false) || gameManager_.IsStep(18)){
					//打者結果発表中とかはバックさせないようにしておく。
					if(player.Is_stealBaseAct()){
						// The first argument of SetRunningNextBase is the base to head for.
						// Stealing runners keep advancing, and everyone else is held at the start
						// base.
						player.SetRunningNextBase(goalBase, startBase, 100);
					}else{
						// Swapping the two bases holds the runner at startBase instead of moving
						// him forward.
						player.SetRunningNextBase(startBase, goalBase, 100);
					}
				}else if(MyConfig.DEBUG_CHMODE_MATCH_TEST_RUNNER && offencePlayerList_.Size() >= 2){
					//足速い方の今の選手はテストの為に前に進める
					player.SetRunningNextBase(goalBase, startBase, 100);
				}else if(gameManager_.IsDeffenceStep(GameManager.READY_01_BATTERINVIEW) && player.runP_[GameManager.RUNPARAMI_03_BASERESULT] != -1 && player.runP_[GameManager.RUNPARAMI_04_BASE] != -1 && ball.paramI_[13] >= 10){
					//野手側にボールを取られる確率自体はあります。
					//野手がボールの位置に到着する時間
					int myselffallPointCatchPos = team.GetNearPosition(ball.catchPos_, false);
					// READY_01 with the runner already on a base: the lead depends on whether the
					// nearest fielder, judged by current coordinates, can reach the ball's landing
					// point before it comes down.
					Player myselfPlayer = team.deffencePlayerAry_[myselffallPointCatchPos];
					// The fielder's travel is measured from his current position to ball.fallPos_,
					// while he was chosen by distance to ball.catchPos_.
					int myselfFlyCatchTime = myselfPlayer.GetMoveArriveTime(GameUtil.GetLenFrom2Pos(ball.fallPos_, myselfPlayer.pos_));
					//ボールが落下するまでの時間
					int ballToGoalPos_dis = 5 + (ball.paramI_[13] - ball.paramI_[9]);
					
					// Example: the fielder needs 40 steps and the ball gives 5 + (60 - 20) = 45,
					// so isCanRun is true and a full lead is not taken.
					bool isCanRun = (myselfFlyCatchTime < ballToGoalPos_dis);
					int runProcessValue = 0;//進行度
					// With two outs, or when the fielder cannot get there, the runner takes full
					// progress, except that a runner from third stops at 90.
					if(isCanRun == false || gameManager_.GetCount(GameManager.PARAMI_02_OUTCOUNTER) >= 2){
						runProcessValue = 100;
						if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == 3){
							runProcessValue = 90;
						}
					}else if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == 3 && gameManager_.GetCount(GameManager.PARAMI_02_OUTCOUNTER) < 2){
						// A runner from third keeps a 5 lead while the ball can still be caught.
						runProcessValue = 5;
					}else if(gameManager_.IsFoul(ball.pos_, ball.paramI_[11])){
						//ボールがファールならば離塁しない
						runProcessValue = 5;
					}else{
						//ボールの落下地点と塁の距離で離塁の大きさを決める
						int runningNearWeaveBaseId = player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == -1 ? 0 : player.runP_[GameManager.RUNPARAMI_03_BASERESULT];
						// The runner's base result is mapped to a position id through
						// BASE_TO_POSITION_ID to get that base's coordinates.
						float lenBistance = GameUtil.GetLenFrom2Pos(ball.fallPos_, Map.POSITION_BASEPOS[GameManager.BASE_TO_POSITION_ID[runningNearWeaveBaseId]]);
						// GameUtil.RateConvert is given the landing distance with an input range
						// of one to five base-to-base distances and an output range of 20 to 80.
						runProcessValue = (int)GameUtil.RateConvert(lenBistance, Map.BASE_TO_BASE_DIS * 1f, Map.BASE_TO_BASE_DIS * 5f, 20f, 80f, true);
					}
					if(MyConfig.DEBUG_CHMODE_MATCH_RUNNER_LEADLARGE){
						runProcessValue = 90;
					}
					// Debug configuration can force a lead of 90 before it is applied.
					player.SetRunningNextBase(goalBase, startBase, runProcessValue);
				}else{
					//強制アウトされる場合は、進行度100
					int forceOutBase = team.GetForceOutBase(player);
					// A force-out record in the fielding team's outInfoList_ sends this runner on
					// to the forced base at full progress, skipping the timing analysis.
					if(forceOutBase != -1){
						player.SetRunningNextBase(forceOutBase, startBase, 100);
					}else{
						bool isRun = false;
						//走る側の値
						int myToPosTime = player.runP_[17 + goalBase];
						// runP_[17 + base] holds arrival times from the previous frame's
						// Update_allRunnerGoTime. A -1 means that base was not filled, and the
						// time is then computed here from the current position.
						int myStartPosTime = player.runP_[17 + startBase];
						if(myToPosTime == -1){myToPosTime = player.GetMoveArriveTime(GameUtil.GetLenFrom2Pos(player.pos_, Map.POSITION_BASEPOS[GameManager.BASE_TO_POSITION_ID[goalBase]]));}
						if(myStartPosTime == -1){myStartPosTime = player.GetMoveArriveTime(GameUtil.GetLenFrom2Pos(player.pos_, Map.POSITION_BASEPOS[GameManager.BASE_TO_POSITION_ID[startBase]]));}
						//守る側の値
						int near_basePosId = team.GetNearPosition(ball.pos_, true);
						// The fielder is chosen by nominal position nearest the ball, and his
						// release time is added to the fielding team's ball arrival estimates for
						// both bases.
						Player near_player = team.deffencePlayerAry_[near_basePosId];
						int near_returntime = near_player.GetThrowBallReleaseTime();
						int myToPosTime_cpulook = GetEnemyTeam().paramI_[Team.PARAMI_ARRIVETIME_BASE_H + goalBase] + near_returntime;
						int myStartPosTime_cpulook = GetEnemyTeam().paramI_[Team.PARAMI_ARRIVETIME_BASE_H + startBase] + near_returntime;
						//守る側の到着時間の補正（走者人数、向かう塁）
						float myRunTime_ball_fixedValue = 1f;
						// The multiplier grows with the runner count (1.1, 1.15 or 1.2) and then
						// with the target base (×1.1, ×1.15 or ×1.2). Example: three runners
						// heading home give 1.15 × 1.2 = 1.38, so an estimate of 50 becomes 69.
						if(runnerNum == 2){
							myRunTime_ball_fixedValue = 1.1f;
						}else if(runnerNum == 3){
							myRunTime_ball_fixedValue = 1.15f;
						}else if(runnerNum == 4){
							myRunTime_ball_fixedValue = 1.2f;
						}
						if(goalBase == GameManager.BASEID_02_2BASE){
							myRunTime_ball_fixedValue *= 1.1f;
						}else if(goalBase == GameManager.BASEID_03_3BASE){
							myRunTime_ball_fixedValue *= 1.15f;
						}else if(goalBase == GameManager.BASEID_00_HOME){
							myRunTime_ball_fixedValue *= 1.2f;
						}
						// The entry at index 0 is also scaled by ball distance, from 1.15 at 2000
						// units to 1.0 at 500.
						if(i == 0){
							//先頭の走者はボールとの距離でも補正する
							float lenBall = GameUtil.GetLenFrom2Pos(player.pos_, ball.pos_);
							myRunTime_ball_fixedValue *= GameUtil.RateConvert(lenBall, 2000f, 500f, 1.15f, 1f, true);
							// When batterResultP_[12] is above 0 and the target is second or
							// third, every earlier factor is dropped and the multiplier becomes 1.
							if(gameManager_.batterResultP_[12] > 0){
								if(goalBase == GameManager.BASEID_02_2BASE || goalBase == GameManager.BASEID_03_3BASE){
									myRunTime_ball_fixedValue = 1f;
								}
							}
						}
						// Only the goal-base estimate is scaled. A larger multiplier makes the
						// fielders look slower and makes running more likely.
						myToPosTime_cpulook = (int)(myToPosTime_cpulook * myRunTime_ball_fixedValue);
						
						//前の走者との進行度の差
						int flyCheckTime = -1;
						// The progress gap to the entry in front (i - 1); it stays -1 for index 0.
						if(i > 0){
							Player frontPlayer = offencePlayerList_.ElementAt(i - 1);
							flyCheckTime = player.runP_[GameManager.RUNPARAMI_06_BATPROCESSVALUE] - frontPlayer.runP_[GameManager.RUNPARAMI_06_BATPROCESSVALUE];
						}
						
						//タッチアウトのみの状況
						bool isTouchOut = false;
						//向かっている塁にだけ行ける状態
						if(((player.runP_[GameManager.RUNPARAMI_04_BASE] == GameManager.BASEID_01_1BASE && player.IsOnBase(GameManager.BASEID_01_1BASE))
						|| (player.runP_[GameManager.RUNPARAMI_04_BASE] == GameManager.BASEID_02_2BASE && player.IsOnBase(GameManager.BASEID_02_2BASE))
						|| (player.runP_[GameManager.RUNPARAMI_04_BASE] == GameManager.BASEID_03_3BASE && player.IsOnBase(GameManager.BASEID_03_3BASE)))
						&& player.IsOnBase(GameManager.BASEID_00_HOME) == false){
							// This branch covers a runner standing on a base who can only be
							// tagged. If the relay bit is set on the ball, or the ball is within
							// 500 units during READY_04, he holds and isTouchOut locks that choice
							// against the filters below.
							float lenFallPoint = GameUtil.GetLenFrom2Pos(player.pos_, ball.pos_);
							if(BitUtil.Check(ball.paramI_[18], Team.DEFFENCEROLEFLAG_RELAY)){
								//既に返球が中継へ飛んでいる時は走らない。
								isRun = false;
								isTouchOut = true;
							}else if(gameManager_.IsDeffenceStep(GameManager.READY_04_FLYTHROWWAITING) && lenFallPoint < 500f){
								//既に返球されていて、かつ直近にボールがある場合は走らない。
								isRun = false;
								isTouchOut = true;
							}else if(myToPosTime <= myToPosTime_cpulook){
								//向かう塁までの到達予想が守備側の到達予想よりも前なら
								isRun = true;
							}
							// Even when the runner could beat the throw, runP_[15] at 20 or more
							// holds him while batterResultP_[12] is 0; this check runs in the
							// touch-out branch as well.
							if(player.runP_[15] >= 20 && gameManager_.batterResultP_[12] == 0){
								isRun = false;
							}
						}else{
							// Off the base the runner runs if he beats the fielders to the next
							// base.
							if(myToPosTime <= myToPosTime_cpulook){
								isRun = true;
							}
							// He also runs when his margin toward the next base is larger than his
							// margin back. Example: fielders 60 against runner 50 gives 10, which
							// beats 30 against 25 giving 5, so he runs.
							if(myToPosTime_cpulook - myToPosTime > myStartPosTime_cpulook - myStartPosTime){
								//戻るより進む方が余裕があるなら走る
								isRun = true;
							}
							// Being within 50 progress of the entry in front also forces a run, so
							// two runners do not end up on one base.
							if(flyCheckTime != -1 && flyCheckTime < 50){
								//前の選手に近すぎたら走る
								isRun = true;
							}
						}
						
						// The filters below apply in order: a touch-out choice stands, a runner
						// whose front runner is waiting on base holds, and a stealing runner still
						// on his start base runs.
						if(isTouchOut){
							//タッチアウトの状況では判定を変えない
						}else if(player.IsExistFrontRunnerOnBaseWait()){
							isRun = false;
						}else if(gameManager_.Is_deffence_from_stealBase() && player.Is_stealBaseAct() && player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == startBase){
							// The steal override applies only while the fielders are responding to
							// a steal.
							isRun = true;
						}else if(player.runP_[GameManager.RUNPARAMI_23_DECIDEISRUN] == -1){
							//走行・帰塁の判断の記録
							player.runP_[GameManager.RUNPARAMI_23_DECIDEISRUN] = isRun ? 1 : 0;
							// The first decision is recorded in RUNPARAMI_23; RUNPARAMI_24 counts
							// the frames it has held.
							player.runP_[GameManager.RUNPARAMI_24_DECIDEISRUN_STEP] = 0;
						}else if(player.runP_[GameManager.RUNPARAMI_23_DECIDEISRUN] != (isRun ? 1 : 0)){
							// A decision may flip only once. After RUNPARAMI_25 reaches 1, a
							// disagreeing result is replaced by the stored one. Example: run is
							// stored, then hold flips it and sets the counter to 1, and a later
							// run result is overridden back to hold.
							if(player.runP_[GameManager.RUNPARAMI_25_DECIDEISRUN_CHANGE] >= 1){
								isRun = player.runP_[GameManager.RUNPARAMI_23_DECIDEISRUN] == 1;
							}else{
								player.runP_[GameManager.RUNPARAMI_23_DECIDEISRUN] = isRun ? 1 : 0;
								player.runP_[GameManager.RUNPARAMI_24_DECIDEISRUN_STEP] = 0;
								player.runP_[GameManager.RUNPARAMI_25_DECIDEISRUN_CHANGE]++;
							}
						}else{
							// When the decision agrees with the stored one, only the stability
							// counter advances.
							player.runP_[GameManager.RUNPARAMI_24_DECIDEISRUN_STEP]++;
						}
						
						// The outcome always becomes a full-progress move, either to the next base
						// or back to the start base.
						if(isRun){
							player.SetRunningNextBase(goalBase, startBase, 100);
							// In step 14, outside READY_01, a runner heading home while the ball
							// is outside the field gets bubble 26. RUNPARAMI_28 latches so this
							// happens once.
							if(gameManager_.IsStep(14) && gameManager_.IsDeffenceStep(GameManager.READY_01_BATTERINVIEW) == false && goalBase == GameManager.BASEID_00_HOME && player.runP_[GameManager.RUNPARAMI_28_BDASH] == 0 && player.runP_[GameManager.RUNPARAMI_00_ATSTATE] == 1 && gameManager_.IsInField(ball.pos_) == false){
								player.runP_[GameManager.RUNPARAMI_28_BDASH] = 1;
								player.Regist_charaFukidashi_player(26);
							}
						}else{
							player.SetRunningNextBase(startBase, goalBase, 100);
						}
					}
				}
			}
			
			//ダブルプレー関連の処理
			for(int i=offencePlayerList_.Size() - 1 - 1;i >= 0;i--){
				// The loop starts at Size() - 2 so that i + 1 is always a valid index. It runs
				// after the main decisions and can overwrite them in the same frame.
				Player player = offencePlayerList_.ElementAt(i);
				// Only runners are checked; the entry behind is compared through runP_[8] and its
				// current base.
				if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] != 1){continue;}
				Player nextPlayer = offencePlayerList_.ElementAt(i + 1);
				int nowBase = player.runP_[GameManager.RUNPARAMI_04_BASE];
				int goalBase = 0;
				if(player.runP_[GameManager.RUNPARAMI_04_BASE] == -1){
					goalBase = GameManager.BASEID_01_1BASE;
				}else if(player.runP_[GameManager.RUNPARAMI_04_BASE] == GameManager.BASEID_01_1BASE){
					goalBase = GameManager.BASEID_02_2BASE;
				}else if(player.runP_[GameManager.RUNPARAMI_04_BASE] == GameManager.BASEID_02_2BASE){
					goalBase = GameManager.BASEID_03_3BASE;
				}else if(player.runP_[GameManager.RUNPARAMI_04_BASE] == GameManager.BASEID_03_3BASE){
					goalBase = GameManager.BASEID_00_HOME;
				}
				int nextBase = nextPlayer.runP_[GameManager.RUNPARAMI_04_BASE];
				// When the runner behind is also running, shares runP_[8] with this one, and
				// already stands on that base, this runner is sent back to his own base.
				if(nextPlayer.runP_[GameManager.RUNPARAMI_00_ATSTATE] == 1 && player.runP_[8] == nextPlayer.runP_[8] && player.runP_[8] == nextBase){
					player.SetRunningNextBase(nowBase, goalBase, 100);
				}
				
				// An entry still at base -1 is always sent on toward first.
				if(player.runP_[GameManager.RUNPARAMI_04_BASE] == -1){
					player.SetRunningNextBase(goalBase, nowBase, 100);
				}
			}
		}
		
		//打者走者が四球にした時の走塁処理
		public void Update_runningPlan_fourBall(){
			// Advances come from the base result at the start of the play, not from where runners
			// stand now.
			for(int i=0;i < offencePlayerList_.Size();i++){
				Player player = offencePlayerList_.ElementAt(i);
				//基本情報
				//・次の塁が空いているか
				//・手前の塁から順に進んでいく
				bool run = false;//塁を進むか否か
				// The batter and a runner from first always advance.
				if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == -1){
					//打者は絶対に次の塁に
					run = true;
				}else if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == GameManager.BASEID_01_1BASE){
					//一塁走者は二塁ベース
					run = true;
				}else if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == GameManager.BASEID_02_2BASE){
					//二塁走者は一塁走者がいれば三塁ベース
					for(int j=0;j < offencePlayerList_.Size();j++){
						Player jp = offencePlayerList_.ElementAt(j);
						// A runner from second advances only when some entry started on first.
						if(jp.runP_[GameManager.RUNPARAMI_03_BASERESULT] == GameManager.BASEID_01_1BASE){
							run = true;
							break;
						}
					}
				}else if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == GameManager.BASEID_03_3BASE){
					//三塁走者は満塁ならホーム
					int baseValue = 0;
					// First and second occupancy are collected into baseValue.
					for(int j=0;j < offencePlayerList_.Size();j++){
						Player jp = offencePlayerList_.ElementAt(j);
						if(jp.runP_[GameManager.RUNPARAMI_03_BASERESULT] == GameManager.BASEID_01_1BASE){
							baseValue = BitUtil.On(baseValue, GameManager.BASEID_01_1BASE);
						}else if(jp.runP_[GameManager.RUNPARAMI_03_BASERESULT] == GameManager.BASEID_02_2BASE){
							baseValue = BitUtil.On(baseValue, GameManager.BASEID_02_2BASE);
						}
					}
					// A runner from third scores only with first and second both occupied.
					// Example: with runners on first and third, the batter and the first-base
					// runner move up and the third-base runner stays.
					if(BitUtil.Check(baseValue, GameManager.BASEID_01_1BASE) && BitUtil.Check(baseValue, GameManager.BASEID_02_2BASE)){
						run = true;
					}
				}
				// Runners who advance go to the next base; the base after third is home.
				int goalBase = 0;
				if(run){
					if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == -1){
						goalBase = GameManager.BASEID_01_1BASE;
					}else if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == GameManager.BASEID_01_1BASE){
						goalBase = GameManager.BASEID_02_2BASE;
					}else if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == GameManager.BASEID_02_2BASE){
						goalBase = GameManager.BASEID_03_3BASE;
					}else if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == GameManager.BASEID_03_3BASE){
						goalBase = GameManager.BASEID_00_HOME;
					}
					player.SetRunningNextBase(goalBase, player.runP_[GameManager.RUNPARAMI_03_BASERESULT], 100);
				}else{
					// Runners who do not advance are given their own base as both target and
					// origin.
					player.SetRunningNextBase(player.runP_[GameManager.RUNPARAMI_03_BASERESULT], player.runP_[GameManager.RUNPARAMI_03_BASERESULT], 100);
				}
			}
		}
		
		//四球にする演出の場合に、もれなく全ての走者が、選択停止塁と同IDの塁に到着すれば整理フェイズ終了
		public bool IsFinishFourBallRun(){
			// An empty list counts as finished.
			bool ret = true;
			for(int i=0;i < offencePlayerList_.Size();i++){
				Player player = offencePlayerList_.ElementAt(i);
				// Every entry must stand on the base stored in RUNPARAMI_11.
				if(player.runP_[GameManager.RUNPARAMI_04_BASE] != player.runP_[GameManager.RUNPARAMI_11_BASE_FORFULLBASE_STARTWAIT]){
					ret = false;
					break;
				}
			}
			return ret;
		}
		
		//setMoveBasEの塁遷移値計算
		public int GetProcessValue(int goBaseId, int startBaseId, int baseProcess){
			// Returns a progress value with 100 units per base. A completed move gives 100 per
			// base id, with home counted as 400. A partial move counts from the base being left,
			// and -1 (the batter) counts as base 0.
			int ret = 0;
			// Example for a full move to second: 2 * 100 = 200.
			if(baseProcess == 100){
				if(goBaseId == 0){
					ret = 400;
				}else{
					ret = goBaseId * 100;
				}
			}else{
				// The batter's -1 start is treated as base 0 and a home goal as base 4, so the
				// arithmetic stays linear.
				if(startBaseId == -1){
					startBaseId = 0;
				}
				if(goBaseId == 0){
					goBaseId = 4;
				}
				
				// Going back, the progress is measured from the lower base. Example: second to
				// first at 30 gives 1*100 + 70 = 170, which is 30 percent of the way back from
				// second.
				if(startBaseId > goBaseId){
					//後ろの塁に戻る時
					baseProcess = 100 - baseProcess;
					ret = goBaseId * 100 + baseProcess;
				}else{
					// Example: first to second at 30 gives 100 + 30 = 130.
					ret = startBaseId * 100 + baseProcess;
				}
			}
			return ret;
		}
		
		//フォースプレーでアウトを取る際の情報の登録処理
		public void Update_outInfo(){
			// The list is rebuilt every defensive frame, so records last only one frame; entries
			// exist only in step 14 and never during a steal play.
			if(outInfoList_.Size() > 0){
				outInfoList_.RemoveAllElements();
			}
			
			if(gameManager_.IsStep(14) == false){
				return;
			}
			//盗塁時はスルーです。
			if(gameManager_.Is_deffence_from_stealBase()){
				return;
			}
			
			//打者と、見ている塁に走者間に存在する走者をアウトにする
			Team team = GetEnemyTeam();
			// While READY_01 is active the batter gets a fly-out record with base -1.
			if(gameManager_.IsDeffenceStep(GameManager.READY_01_BATTERINVIEW)){
				Player batter = team.GetBatter();
				if(batter != null){
					// team here is the batting side, so these records point at that team's
					// players.
					AddOutInfo(Team.OUTYPE_FLYOUT, -1, batter);
				}
			}
			
			// Once PARAMI_FLYOUTGET is set, runners who have not come back (runP_[13] == 0) become
			// liable at the base they started from, recorded as FORCEOUT_BASE_FLY.
			if(IsFlyOutGet()){
				//フライアウト時に帰塁していない走者
				for(int i=0;i < team.offencePlayerList_.Size();i++){
					Player runner = team.offencePlayerList_.ElementAt(i);
					if(runner.runP_[GameManager.RUNPARAMI_00_ATSTATE] != 1){continue;}
					// The recorded base is the runner's start base, which is where he has to
					// return.
					if(runner.runP_[13] == 0){
						AddOutInfo(Team.OUTYPE_FORCEOUT_BASE_FLY, runner.runP_[GameManager.RUNPARAMI_03_BASERESULT], runner);
					}
				}
			}
			
			//押し出される走者の強制アウト情報
			if(IsFlyOutGet() == false){
				// When no fly out has been taken, the usual force chain applies. A runner is
				// forced only if every base behind him is occupied and he has not yet reached the
				// next base.
				if(team.IsExistStartBaseRunner(-1) && team.ChArriveBase(-1, GameManager.BASEID_01_1BASE) == false){
					AddOutInfo(Team.OUTYPE_FORCEOUT_BASE_GROUNDER, GameManager.BASEID_01_1BASE, team.GetStartBaseRunner(-1));
				}
			}
			if(IsFlyOutGet() == false){
				// The runner from first is forced at second.
				if(team.IsExistStartBaseRunner(GameManager.BASEID_01_1BASE) && team.ChArriveBase(GameManager.BASEID_01_1BASE, GameManager.BASEID_02_2BASE) == false){
					AddOutInfo(Team.OUTYPE_FORCEOUT_BASE_GROUNDER, GameManager.BASEID_02_2BASE, team.GetStartBaseRunner(GameManager.BASEID_01_1BASE));
				}
			}
			if(IsFlyOutGet() == false){
				// The runner from second is forced at third only when first is also occupied.
				if(team.IsExistStartBaseRunner(GameManager.BASEID_01_1BASE) && team.IsExistStartBaseRunner(GameManager.BASEID_02_2BASE) && team.ChArriveBase(GameManager.BASEID_02_2BASE, GameManager.BASEID_03_3BASE) == false){
					AddOutInfo(Team.OUTYPE_FORCEOUT_BASE_GROUNDER, GameManager.BASEID_03_3BASE, team.GetStartBaseRunner(GameManager.BASEID_02_2BASE));
				}
			}
			if(IsFlyOutGet() == false){
				// The runner from third is forced at home only with the bases loaded; ChArriveBase
				// checks home as base 4.
				if(team.IsExistStartBaseRunner(GameManager.BASEID_01_1BASE) && team.IsExistStartBaseRunner(GameManager.BASEID_02_2BASE) && team.IsExistStartBaseRunner(GameManager.BASEID_03_3BASE) && team.ChArriveBase(GameManager.BASEID_03_3BASE, GameManager.BASEID_00_HOME) == false){
					AddOutInfo(Team.OUTYPE_FORCEOUT_BASE_GROUNDER, GameManager.BASEID_00_HOME, team.GetStartBaseRunner(GameManager.BASEID_03_3BASE));
				}
			}
		}
		
		//アウト情報の登録
		public void AddOutInfo(int outType, int baseId, Player player){
			// The int[] has exactly OUTINFOIDXINTARY_99_MAX slots. Duplicates are not checked, but
			// the list is cleared every frame.
			int[] intary = new int[2];
			intary[OUTINFOIDXINTARY_00_OUTTYPE] = outType;
			intary[OUTINFOIDXINTARY_01_BASE] = baseId;
			// Entries hold the Player reference, so later lookups can compare by reference or by
			// runP_[14].
			outInfoList_.Add(new object[]{intary, player});
		}
		
		//開始塁を指定した走者がいるか否かを調べる処理
		public bool IsExistStartBaseRunner(int startBase){
			// Counts only live runners: entries flagged out or not in at-state 1 are skipped.
			for(int i=0;i < offencePlayerList_.Size();i++){
				Player player = offencePlayerList_.ElementAt(i);
				// Skipping flagged players stops a runner who is already out from creating a
				// force.
				if(player.CheckFlag(Player.FLAG_RUNNER_OUT)){continue;}
				if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] != 1){continue;}
				if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == startBase){
					return true;
				}
			}
			return false;
		}
		
		//開始塁を指定した走者を取る処理
		public Player GetStartBaseRunner(int startBase){
			// Returns the first runner in list order with that start base, or null.
			for(int i=0;i < offencePlayerList_.Size();i++){
				Player player = offencePlayerList_.ElementAt(i);
				if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] != 1){continue;}
				if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == startBase){
					return player;
				}
			}
			return null;
		}
		
		//開始塁を指定した走者が目的の塁に到達しているかどうか
		public bool ChArriveBase(int startBase, int goalBase){
			// Returns false when no runner has that start base.
			Player player = null;
			for(int i=0;i < offencePlayerList_.Size();i++){
				Player p = offencePlayerList_.ElementAt(i);
				if(p.runP_[GameManager.RUNPARAMI_00_ATSTATE] != 1){continue;}
				if(p.runP_[GameManager.RUNPARAMI_03_BASERESULT] == startBase){
					player = p;
					break;
				}
			}
			if(player == null){return false;}
			int goalBase_changed = goalBase;
			// Home as a goal is compared as 4, so it ranks above third.
			if(goalBase_changed == 0){goalBase_changed = 4;}
			
			//到達しているかどうか
			if(player.runP_[GameManager.RUNPARAMI_04_BASE] >= goalBase_changed){
				return true;
			}else{
				return false;
			}
		}
		
		/// <summary>
		/// Assumes team ids 0 and 1, which index gameManager_.teams_.
		/// </summary>
		public Team GetEnemyTeam(){
			return gameManager_.teams_[1 - paramI_[PARAMI_TEAMID]];
		}
		
		//打者を取る（登場しない場合はnull）
		public Player GetBatter(){
			// Before any batter is set, the player is looked up through the two batter-result
			// slots. Otherwise index 0 is returned, because SetBatter always inserts at the front.
			if(offencePlayerList_.Size() == 0){
				return gameManager_.GetPlayer(gameManager_.batterResultP_[1], gameManager_.batterResultP_[0]);
			}
			return offencePlayerList_.ElementAt(0);
		}
		
		//最初に見つかった走者を取る
		public Player GetFirstRunner(){
			// First entry in list order whose at-state is 1, or null.
			for(int i=0;i < offencePlayerList_.Size();i++){
				Player player = offencePlayerList_.ElementAt(i);
				if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] == 1){
					return player;
				}
			}
			return null;
		}
		
		//指定した塁の走者を取る
		public Player GetRunner(int baseId){
			// Matches the start-of-play base, not the current one; -1 finds a batter who has
			// become a runner.
			for(int i=0;i < offencePlayerList_.Size();i++){
				Player player = offencePlayerList_.ElementAt(i);
				if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] != 1){continue;}
				if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == baseId){
					return player;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Set only by Proc_out for a fly out; Update_outInfo switches to fly-return records once
		/// it is set.
		/// </summary>
		public bool IsFlyOutGet(){
			return paramI_[PARAMI_FLYOUTGET] == 1;
		}
		
		//アウトの処理
		public void Proc_out(int outType, int baseId, Player player){
			// Ignored during the step-7 moves. This method consumes this team's outInfoList_, so
			// it is meant to run on the fielding team.
			if(gameManager_.IsUnderStep(7, true)){
				return;
			}
			Ball ball = gameManager_.GetBall();
			int batterResult = -1;
			// A failed bunt is counted as type 3 and every other out as type 2.
			int countType = outType == OUTYPE_BUNT_FAILE ? 3 : 2;
			gameManager_.Proc_count(countType);
			// Bit 32 of ball.paramI_[18] is cleared on every out.
			ball.paramI_[18] = BitUtil.Off(ball.paramI_[18], 32);
			// A fly out sets PARAMI_FLYOUTGET, which makes the next Update_outInfo build
			// fly-return records instead of the grounder force chain.
			if(outType == OUTYPE_FLYOUT){
				paramI_[PARAMI_FLYOUTGET] = 1;
				int outNum = 0;
				// Walks backwards so each matching record can be removed in place, and processes
				// every FLYOUT record at once.
				for(int i=outInfoList_.Size() - 1;i >= 0;i--){
					object[] outInfo = (object[])outInfoList_.ElementAt(i);
					int[] intary = (int[])outInfo[OUTINFOIDX_INTARY];
					Player outPlayer = (Player)outInfo[OUTINFOIDX_PLAYER];
					int type = intary[OUTINFOIDXINTARY_00_OUTTYPE];
					if(type == OUTYPE_FLYOUT){
						Proc_outPlayer(outPlayer);
						outInfoList_.RemoveElementAt(i);
						outNum++;
						gameManager_.Call_referee(0, ball.pos_);
						// player is the catcher here. A liner gives message 2 and any other fly
						// message 1; a catch by position 6, 7 or 8 also updates batter result slot
						// 5.
						if(player != null){
							int positionId = player.paramI_[12];
							int nearBase = GetNearBase(player.pos_);
							gameManager_.Regist_digestResultMsg(ball.IsLinerMove() ? 2 : 1, positionId, nearBase, outPlayer);
							if(positionId == 6 || positionId == 7 || positionId == 8){
								gameManager_.Set_batterResult_update(5, 0);
							}
							outPlayer.Regist_charaFukidashi_player(22);
						}
					}
				}
			}else if(outType == OUTYPE_FORCEOUT_BASE_GROUNDER || outType == OUTYPE_FORCEOUT_BASE_FLY){
				int outNum = 0;
				// Only force records on the base where the out was made are applied; records for
				// other bases stay for later throws.
				for(int i=outInfoList_.Size() - 1;i >= 0;i--){
					object[] outInfo = (object[])outInfoList_.ElementAt(i);
					int[] intary = (int[])outInfo[OUTINFOIDX_INTARY];
					Player outPlayer = (Player)outInfo[OUTINFOIDX_PLAYER];
					int type = intary[OUTINFOIDXINTARY_00_OUTTYPE];
					int outBase = intary[OUTINFOIDXINTARY_01_BASE];
					if(type == OUTYPE_FORCEOUT_BASE_GROUNDER || type == OUTYPE_FORCEOUT_BASE_FLY){
						if(outBase == baseId){
							Proc_outPlayer(outPlayer);
							outInfoList_.RemoveElementAt(i);
							outNum++;
							gameManager_.Call_referee(0, gameManager_.GetBall().pos_);
							if(type == OUTYPE_FORCEOUT_BASE_GROUNDER){
								// The message names the thrower, taken from the release player or
								// else the holder. batterResultP_[12] == 2 gives message 11;
								// otherwise a bunt gives 5 and anything else 3.
								if(ball.releasePlayer_ != null || ball.havePlayer_ != null){
									Player throwPlayer = ball.releasePlayer_ != null ? ball.releasePlayer_ : ball.havePlayer_;
									int positionId = throwPlayer.paramI_[12];
									int nearBase = GetNearBase(throwPlayer.pos_);
									if(gameManager_.batterResultP_[12] == 2){
										gameManager_.Regist_digestResultMsg(11, 0, 0, outPlayer);
									}else{
										gameManager_.Regist_digestResultMsg(gameManager_.IsBuntOut(outPlayer) ? 5 : 3, positionId, nearBase, outPlayer);
									}
								}
							}else if(type == OUTYPE_FORCEOUT_BASE_FLY && ball.havePlayer_ != null){
								// A fly-return out is credited to the fielder holding the ball,
								// with message 4.
								int positionId = ball.havePlayer_.paramI_[12];
								int nearBase = GetNearBase(ball.havePlayer_.pos_);
								gameManager_.Regist_digestResultMsg(4, positionId, nearBase, outPlayer);
							}
							outPlayer.Regist_charaFukidashi_player(22);
						}
					}
				}
			}else if(outType == OUTYPE_TOUCHOUT){
				// Touch outs are applied directly to the passed player, with no out record needed.
				// The message is 5 for a bunt, 7 for a steal and 0 otherwise.
				Proc_outPlayer(player);
				gameManager_.Call_referee(0, gameManager_.GetBall().pos_);
				if(ball.havePlayer_ != null){
					int positionId = ball.havePlayer_.paramI_[12];
					int nearBase = GetNearBase(ball.havePlayer_.pos_);
					int msgType = 0;
					if(gameManager_.IsBuntOut(player)){
						msgType = 5;
					}else if(player.Is_stealBaseAct()){
						msgType = 7;
					}else{
						msgType = 0;
					}
					gameManager_.Regist_digestResultMsg(msgType, positionId, nearBase, player);
				}
				player.Regist_charaFukidashi_player(22);
			}else if(outType == OUTYPE_BUNT_FAILE){
				// A failed bunt uses message 6, with no fielder or base attached.
				Proc_outPlayer(player);
				gameManager_.Call_referee(0, gameManager_.GetBall().pos_);
				gameManager_.Regist_digestResultMsg(6, 0, 0, player);
				player.Regist_charaFukidashi_player(22);
			}else if(outType == OUTYPE_STRIKEOUT){
				Proc_outPlayer(player);
				// In digest shortcut mode the strikeout skips the referee call but still posts
				// message 10.
				if(gameManager_.IsDigest_shortCut() == false){
					gameManager_.Call_referee(0, gameManager_.GetBall().pos_);
				}
				gameManager_.Regist_digestResultMsg(10, 0, 0, player);
				player.Regist_charaFukidashi_player(19);
				// The pitcher's bubble is 33, or 37 while his team's Is_pinch is true.
				int fukidashiId = gameManager_.GetDeffenceTeam().Is_pinch() == false ? 33 : 37;
				gameManager_.GetDeffenceTeam().GetPitcher().Regist_charaFukidashi_player(fukidashiId);
				batterResult = 4;
			}
			// The batter result becomes 4 only for a strikeout; every other out passes -1.
			gameManager_.Set_batterResult_update(3, batterResult);
		}
		
		//選手をアウトにする
		public void Proc_outPlayer(Player player){
			// The state change is queued as a script, while the out flag is set at once, so
			// IsExistStartBaseRunner and Proc_homeIn ignore the player from this frame on.
			player.AddScript_changeRunPState(2);
			player.OnFlag(Player.FLAG_RUNNER_OUT);
		}
		
		//ホームインの処理
		public void Proc_homeIn(Player player){
			// Only a runner in at-state 1 who is not flagged out scores, and exactly one run is
			// stocked.
			if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] == 1 && player.CheckFlag(Player.FLAG_RUNNER_OUT) == false){
				gameManager_.Stock_score(1);
				// The bubble and the user's assist cheer appear only when Is_addScoreAble allows
				// the run to show.
				if(gameManager_.Is_addScoreAble()){
					player.Regist_charaFukidashi_player(27);
					if(IsUserTeam()){
						gameManager_.Regist_assistCheer(2, 3);
					}
				}
				// Manager call 2 for the user team and 3 for the CPU team.
				int managerType = IsUserTeam() ? 2 : 3;
				gameManager_.Call_manager(managerType, null);
				// Run state 3 is the home-in state that GetTeamInstruction reads.
				player.ChangeRunState(3);
			}
		}
		
		//打者を打席に向かわせる
		public Player SetBatter(bool call){
			// Reads the slot at BATTERCALL_INDEX without advancing it; Proc_setNextBatterIndex
			// moves it on separately.
			Player batter = Get_batterCallPlayer();
			PlayerData pdat = batter.GetPlayerData();
			// Inserted at index 0, and only once, which is where GetBatter looks.
			if(offencePlayerList_.IndexOf(batter) == -1){
				offencePlayerList_.InsertElementAt(batter, 0);
			}
			// Every running parameter is zeroed, which also clears the steal, decision and dash
			// latches from the batter's last trip round the bases.
			for(int i=0;i < batter.runP_.Length;i++){
				batter.runP_[i] = 0;
			}
			batter.ChangeRunState(0);
			// Flag 16 makes Update send a player back to the bench, so it is cleared before the
			// batter enters the list.
			batter.OffFlag(16);
			// Left-handed batters walk to Map.POSITION_POS[10] and others to POSITION_POS[9].
			if(batter.IsLeftHandPlayer()){
				batter.AddScript_moveGoalPos((int)Map.POSITION_POS[10].x_, (int)Map.POSITION_POS[10].z_, true, 2f);
			}else{
				batter.AddScript_moveGoalPos((int)Map.POSITION_POS[9].x_, (int)Map.POSITION_POS[9].z_, true, 2f);
			}
			// Chance and pinch both give the bigger cheer (4 instead of 2) and bubble 29 instead
			// of 28.
			bool isChance = gameManager_.IsUserChance() || gameManager_.IsUserPinch();
			batter.Regist_charaFukidashi_player(isChance ? 29 : 28);
			if(IsUserTeam()){
				int cheerValue = isChance ? 4 : 2;
				gameManager_.Regist_assistCheer(3, cheerValue, 15);
			}
			batter.AddScript_changeDirect8(7);
			// The 10-frame pause is skipped in digest shortcut mode.
			if(gameManager_.IsDigest_shortCut() == false){
				batter.AddScript_waitStop(10);
			}
			batter.AddScript_setUpBatting();
			// The out flag and flag 65536 are cleared, then 65536 is set again only when
			// PlayerData says this at-bat is a bunt.
			batter.OffFlag(Player.FLAG_RUNNER_OUT);
			batter.OffFlag(65536);
			if(batter.GetPlayerData().IsBuntAtBat(batter.paramI_[4])){
				batter.OnFlag(65536);
			}
			// New batters go to the front; a repeat batter keeps his old place.
			if(digestBatterList_.IndexOf(batter) == -1){
				digestBatterList_.InsertElementAt(batter, 0);
			}
			pdat.Update_digestParam();
			gameManager_.Change_effResultSlideState(0, 0, 0);
			if(call){
				// The extra manager call 1 happens only while exactly one batter has come up.
				if(digestBatterList_.Size() == 1){
					gameManager_.Call_manager(1, batter);
				}
				gameManager_.Call_manager(0, batter);
			}
			return batter;
		}
		
		//打順から呼ばれる選手を取る
		public Player Get_batterCallPlayer(){
			AppData.LogOut("■Team.cs Get_batterCallPlayer() ★★★★★ バッターコールの選手を取得します index = " + paramI_[PARAMI_BATTERCALL_INDEX]);
			// The index stays between 0 and 8 through Proc_setNextBatterIndex, so it always
			// addresses a filled slot.
			return battingOrderPlayerAry_[paramI_[PARAMI_BATTERCALL_INDEX]];
		}
		
		//守備役の選手を取る
		public Player GetDeffenceRolePlayer(int deffenceRoleFlag){
			// Returns the lowest position id whose mask has the flag, or null when no position has
			// it.
			for(int i=0;i < deffenceRoleFlag_.Length;i++){
				int positionValue = deffenceRoleFlag_[i];
				if(BitUtil.Check(positionValue, deffenceRoleFlag)){
					return deffencePlayerAry_[i];
				}
			}
			return null;
		}
		
		//打球を拾う役
		public Player GetGrounderBall_NearPlayer(){
			// A fielder already holding the ball is returned straight away.
			Ball ball = gameManager_.GetBall();
			if(ball.havePlayer_ != null){
				return ball.havePlayer_;
			}
			
			// Scans at most 50 trajectory steps from ball.paramI_[9], and only points at height 25
			// or below, since higher points are not treated as fieldable.
			int maxTime = 50;//ステップ
			for(int i=ball.paramI_[9]; i < ball.paramI_[10]; i++){
				int fieldStep = i - ball.paramI_[9];
				if(fieldStep >= maxTime){
					break;
				}
				Vector3D move_pos = ball.movePosData_[i];
				if(move_pos.y_ > 25f){
					continue;
				}
				int arriveStep = i - ball.paramI_[9];
				//ボールに間に合う守備選手の中で最も余裕の無い選手
				int fieldPositionId = -1;
				// At each point the fielder who arrives in time with the least spare time wins,
				// and the earliest point that has any such fielder ends the search. Example: at
				// step 12 one fielder needs 10 (spare 2) and another needs 5 (spare 7), so the
				// first is chosen.
				int min_time = int.MaxValue;//最小時間
				for(int j=0; j < 9; j++){
					Player basePlayer = deffencePlayerAry_[j];
					float lenBetwendTarget = GameUtil.GetLenFrom2Pos(move_pos, basePlayer.pos_);
					int relative_time = arriveStep - basePlayer.GetMoveArriveTime(lenBetwendTarget);
					if(relative_time >= 0 && relative_time < min_time){
						fieldPositionId = j;
						min_time = relative_time;
					}
				}
				if(fieldPositionId != -1){
					// The chosen point is stored in the fielder's grounderCatchPos_ as a side
					// effect; SetTeamDeffenceRole reads it later.
					deffencePlayerAry_[fieldPositionId].grounderCatchPos_.Set(move_pos);
					return deffencePlayerAry_[fieldPositionId];
				}
			}
			
			// When nobody can reach the ball in time, the fielder nearest to the ball's current
			// position is returned; all nine slots must be filled.
			float near_lenMax = float.MaxValue;
			int near_basePosId = 0;
			for(int i=0;i < 9;i++){
				Player basePlayer = deffencePlayerAry_[i];
				float len = GameUtil.GetLenFrom2Pos(ball.pos_, basePlayer.pos_);
				if(len < near_lenMax){
					near_basePosId = i;
					near_lenMax = len;
				}
			}
			return deffencePlayerAry_[near_basePosId];
		}
		
		//打球を拾う役と中継役のリスト
		public Vector<Player> GetGrounderBall_NearPlayer_ver2_field(){
			// Returns the fielding player first and an optional second player.
			Ball ball = gameManager_.GetBall();
			//リストは毎回リセットする。
			if(nearPlayerList.Size() > 0){
				// Reuses nearPlayerList, so an earlier returned list is emptied.
				nearPlayerList.RemoveAllElements();
			}
			
			// A holder is returned alone, with no second player.
			if(ball.havePlayer_ != null){
				nearPlayerList.Add(ball.havePlayer_);
				return nearPlayerList;
			}
			
			// With the ball inside the field, the first pass considers only positions 0 to 5 and
			// the second pass only 6 to 8. Outside the field there is one pass over all nine,
			// unless it picks an outfielder.
			bool isInField = gameManager_.IsInField(ball.pos_);//ボールがフィールドにあるのどうか
			int maxTime = 50;//ステップ
			// Each pass stops at the first trajectory point where some fielder qualifies.
			for(int kadanCnt=0;kadanCnt < 2;kadanCnt++){
				//フィールド内かそうじゃないかでループの周回数が変わる
				if(kadanCnt == 1 && isInField == false){break;}
				for(int i=ball.paramI_[9]; i < ball.paramI_[10]; i++){
					int fieldStep = i - ball.paramI_[9];
					if (fieldStep >= maxTime) {
						//探し当てる時間リミットを設ける
						break;
					}
					Vector3D move_pos = ball.movePosData_[i];
					if (move_pos.y_ > 25f) {
						//判定するボールは低いボールのみ。
						continue;
					}
					
					//ボールに間に合う守備選手の中で最も余裕のある選手
					int fieldPositionId = -1;
					// Unlike GetGrounderBall_NearPlayer, this picks the fielder with the most
					// spare time.
					int max_time = -int.MaxValue;//最大時間
					for (int j=0; j < deffencePlayerAry_.Length; j++) {
						if(isInField){
							if(j == 6 || j == 7 || j == 8){
								//1周目は外野選手は取らない
								if(kadanCnt == 0){continue;}
							}else{
								if(kadanCnt == 1){continue;}
							}
						}
						Player basePlayer = deffencePlayerAry_[j];
						float lenBetwendTarget = GameUtil.GetLenFrom2Pos(move_pos, basePlayer.pos_);
						int relative_time = fieldStep - basePlayer.GetMoveArriveTime(lenBetwendTarget);
						// A fielder up to 10 steps late still counts. Example: needing 18 steps at
						// step 10 gives -8, which qualifies.
						if (relative_time >= -10 && relative_time > max_time) {
							//幅 -10 付けることで前方至近に野手がいる場合も捕球対象にする
							fieldPositionId = j;
							max_time = relative_time;
						}
					}
					if (fieldPositionId != -1) {
						deffencePlayerAry_[fieldPositionId].grounderCatchPos_.Set(move_pos);
						nearPlayerList.Add(deffencePlayerAry_[fieldPositionId]);
						// Choosing an outfielder turns isInField on, so an outside-field ball then
						// gets a second, outfielder-only pass.
						if(fieldPositionId == 6 || fieldPositionId == 7 || fieldPositionId == 8){
							isInField = true;
						}
						break;
					}
				}
			}
			
			// When no trajectory point produced a fielder, the fallback is the fielder nearest the
			// ball.
			if(nearPlayerList.Size() == 0){
				//見つからないケースは、ボールに一番近い選手にする。
				float lenMax = float.MaxValue;
				int basePosId = 0;
				for(int i=0;i < deffencePlayerAry_.Length;i++){
					Player player = deffencePlayerAry_[i];
					float len = GameUtil.GetLenFrom2Pos(ball.pos_, player.pos_);
					if(len < lenMax){
						basePosId = i;
						lenMax = len;
					}
				}
				nearPlayerList.Add(deffencePlayerAry_[basePosId]);
				
				// If that nearest fielder is an infielder, the nearest outfielder is added as the
				// second entry.
				if(basePosId != 6 && basePosId != 7 && basePosId != 8){
					//内野選手が一番近い場合は外野選手からも一人選ぶ
					lenMax = float.MaxValue;
					basePosId = 0;
					for(int i=0;i < deffencePlayerAry_.Length;i++){
						if(i != 6 && i != 7 && i != 8){continue;}
						Player player = deffencePlayerAry_[i];
						float len = GameUtil.GetLenFrom2Pos(ball.pos_, player.pos_);
						if(len < lenMax){
							basePosId = i;
							lenMax = len;
						}
					}
					nearPlayerList.Add(deffencePlayerAry_[basePosId]);
				}
			}
			return nearPlayerList;
		}
		
		//指定座標に近い二人の野手を取る
		public Vector<Player> GetNearPlayerListFromPos(Vector3D pos){
			// Distance-only version of the list above, measured from pos to each fielder's current
			// coordinates.
			Ball ball = gameManager_.GetBall();
			//リストは毎回リセットする。
			if(nearPlayerList.Size() > 0){
				nearPlayerList.RemoveAllElements();
			}
			
			// A holder short-circuits the search and is returned alone.
			if(ball.havePlayer_ != null){
				nearPlayerList.Add(ball.havePlayer_);
				return nearPlayerList;
			}
			
			// Inside the field the first pick is the nearest infielder and the second the nearest
			// outfielder.
			bool isInField = gameManager_.IsInField(pos);//ボールがフィールドにあるのどうか
			for(int kadanCnt=0;kadanCnt < 2;kadanCnt++){
				//フィールド内かそうじゃないかでループの周回数が変わる
				if(kadanCnt == 1 && isInField == false){break;}
				{
					float lenMax = float.MaxValue;
					int basePosId = 0;
					// Strict < keeps the lowest slot id on ties.
					for(int i=0;i < deffencePlayerAry_.Length;i++){
						if(isInField){
							if(i == 6 || i == 7 || i == 8){
								//1周目は外野選手は取らない
								if(kadanCnt == 0){continue;}
							}else{
								if(kadanCnt == 1){continue;}
							}
						}
						Player player = deffencePlayerAry_[i];
						float len = GameUtil.GetLenFrom2Pos(pos, player.pos_);
						if(len < lenMax){
							basePosId = i;
							lenMax = len;
						}
					}
					nearPlayerList.Add(deffencePlayerAry_[basePosId]);
					// Outside the field, a nearest pick who is an infielder turns on the second
					// pass, which adds the nearest outfielder. A nearest outfielder is returned
					// alone.
					if(kadanCnt == 0 && basePosId != 6 && basePosId != 7 && basePosId != 8){
						isInField = true;
					}
				}
			}
			return nearPlayerList;
		}
		
		
		//フライ状態で捕球指定用の野手をグランダー捕球状態に書き換える処理判定
		public bool IsCatchMode_FlyToGrounder(){
			// Only READY_01 can switch a fly catch to grounder handling; every other step returns
			// false.
			Ball ball = gameManager_.GetBall();
			if(gameManager_.IsDeffenceStep(GameManager.READY_01_BATTERINVIEW)){
				// The catcher is the fielder currently nearest to ball.catchPos_.
				int needCatchPostion = GetNearPosition(ball.catchPos_, false);
				Player catchPositionPlayer = deffencePlayerAry_[needCatchPostion];
				float needCatchedPositionLenToMe = GameUtil.GetLenFrom2Pos(catchPositionPlayer.pos_, ball.catchPos_);
				//ボールから近すぎる野手はそのまま
				if(needCatchedPositionLenToMe < 5f){
					// A fielder within 5 units of the catch point keeps the fly catch.
					return false;
				}
				int needCatchedTime = catchPositionPlayer.GetMoveArriveTime(needCatchedPositionLenToMe);
				
				// The ball's remaining time is the difference between ball.paramI_[14] and
				// ball.paramI_[9].
				int tuiseki_fallreg_ver2 = ball.paramI_[14] - ball.paramI_[9];
				//捕球に間に合わない場合はグランダー捕球に切り替える
				if(tuiseki_fallreg_ver2 < needCatchedTime + 3){
					// It switches when the ball arrives sooner than the fielder's time plus 3.
					// Example: needing 30 against a ball time of 32 gives 32 < 33, so the grounder
					// formation is used.
					return true;
				}
			}
			return false;
		}
		
		
		//返球が必要な強制アウト対象の情報を取る。
		public object[] GetThrowOutTarget_outInfo(){
			// Returns the first record of either force type in list order, or null; fly-out
			// records are skipped.
			object[] ret = null;
			for(int i=0;i < outInfoList_.Size();i++){
				object[] outInfo = (object[])outInfoList_.ElementAt(i);
				int[] intery = (int[])outInfo[Team.OUTINFOIDX_INTARY];
				Player playerer = (Player)outInfo[Team.OUTINFOIDX_PLAYER];
				int type = intery[OUTINFOIDXINTARY_00_OUTTYPE];
				int baseID = intery[OUTINFOIDXINTARY_01_BASE];
				if(type == OUTYPE_FORCEOUT_BASE_GROUNDER || type == OUTYPE_FORCEOUT_BASE_FLY){
					ret = outInfo;
					break;
				}
			}
			if(ret == null){
				return null;
			}
			return ret;
		}
		
		//強制アウトになるべき塁かどうか判定する
		public bool IsForceOut(int baseId, Player player){
			// Players are matched through runP_[14] rather than by reference, so any record on
			// that base for the same runner counts, whatever its type.
			for(int i=0;i < outInfoList_.Size();i++){
				object[] outInfo = (object[])outInfoList_.ElementAt(i);
				int[] intery = (int[])outInfo[Team.OUTINFOIDX_INTARY];
				Player playerer = (Player)outInfo[Team.OUTINFOIDX_PLAYER];
				int type = intery[OUTINFOIDXINTARY_00_OUTTYPE];
				int baseID = intery[OUTINFOIDXINTARY_01_BASE];
				if(baseID == baseId && playerer.runP_[14] == player.runP_[14]){
					return true;
				}
			}
			return false;
		}
		
		//アウトにしてしまうべき人物はフォースプレーで送球命令された人です。
		public Player GetForceOutPlayer(int baseId){
			// Matches on base only and accepts any record type; the batter's fly-out record has
			// base -1.
			for(int i=0;i < outInfoList_.Size();i++){
				object[] outInfo = (object[])outInfoList_.ElementAt(i);
				int[] intery = (int[])outInfo[Team.OUTINFOIDX_INTARY];
				Player playerer = (Player)outInfo[Team.OUTINFOIDX_PLAYER];
				int type = intery[OUTINFOIDXINTARY_00_OUTTYPE];
				int baseID = intery[OUTINFOIDXINTARY_01_BASE];
				if(baseID == baseId){
					return playerer;
				}
			}
			return null;
		}
		
		//強制アウトにするべき塁が行動対象塁ならば取る。
		public int GetForceOutBase(Player player){
			// Returns the base of the first record whose player matches runP_[14], or -1. A
			// batter's fly-out record stores base -1 as well, so it reads the same as no record.
			for(int i=0;i < outInfoList_.Size();i++){
				object[] outInfo = (object[])outInfoList_.ElementAt(i);
				int[] intery = (int[])outInfo[Team.OUTINFOIDX_INTARY];
				Player playerer = (Player)outInfo[Team.OUTINFOIDX_PLAYER];
				int type = intery[OUTINFOIDXINTARY_00_OUTTYPE];
				int baseID = intery[OUTINFOIDXINTARY_01_BASE];
				if(playerer.runP_[14] == player.runP_[14]){
					return baseID;
				}
			}
			return -1;
		}
		
		//指定した塁をカバーする役の人を取る
		public Player GetBaseCoverPlayer(int baseId){
			// A base id other than the four listed leaves the flag at 0.
			int deffenceRoleFlag = 0;
			if(baseId == GameManager.BASEID_01_1BASE){
				deffenceRoleFlag = DEFFENCEROLEFLAG_BASECOVER_1;
			}else if(baseId == GameManager.BASEID_02_2BASE){
				deffenceRoleFlag = DEFFENCEROLEFLAG_BASECOVER_2;
			}else if(baseId == GameManager.BASEID_03_3BASE){
				deffenceRoleFlag = DEFFENCEROLEFLAG_BASECOVER_3;
			}else if(baseId == GameManager.BASEID_00_HOME){
				deffenceRoleFlag = DEFFENCEROLEFLAG_BASECOVER_H;
			}
			// The lowest position id holding the cover bit wins.
			for(int i=0;i < deffenceRoleFlag_.Length;i++){
				int positionValue = deffenceRoleFlag_[i];
				if(BitUtil.Check(positionValue, deffenceRoleFlag)){
					return deffencePlayerAry_[i];
				}
			}
			return null;
		}
		
		/// <summary>
		/// Static scratch lists shared by both teams; each call clears them, so a returned list
		/// lasts only until the next call.
		/// </summary>
		private static Vector<Player> baseNearList = new Vector<Player>();
		private static Vector<object[]> baseNearList_objList = new Vector<object[]>();
		//塁から近い順を求める
		public Vector<Player> GetBaseNearList(int baseId){
			// Returns all nine fielders ordered by distance to the base; every slot must be
			// filled.
			if(baseNearList.Size() > 0){
				baseNearList.RemoveAllElements();
			}
			if(baseNearList_objList.Size() > 0){
				baseNearList_objList.RemoveAllElements();
			}
			// The base id is mapped to a position id, which selects the base coordinates.
			Vector3D baseVec = Map.POSITION_BASEPOS[GameManager.BASE_TO_POSITION_ID[baseId]];
			for(int i=0;i < deffencePlayerAry_.Length;i++){
				float len = GameUtil.GetLenFrom2Pos(deffencePlayerAry_[i].pos_, baseVec);
				baseNearList_objList.Add(new object[]{len, deffencePlayerAry_[i]});
			}
			// Exchange sort that swaps whenever a later entry is closer. With nine fielders that
			// is 36 comparisons, and equal distances may end up in either order.
			for(int i=0;i < baseNearList_objList.Size() - 1;i++){
				for(int j=baseNearList_objList.Size() - 1;j > i;j--){
					object[] objI = baseNearList_objList.ElementAt(i);
					object[] objJ = baseNearList_objList.ElementAt(j);
					float lenI = (float)objI[0];
					float lenJ = (float)objJ[0];
					// Distances are boxed into object[] and unboxed as float here.
					if(lenJ < lenI){
						baseNearList_objList.SetElementAt(objJ, i);
						baseNearList_objList.SetElementAt(objI, j);
					}
				}
			}
			for(int i=0;i < baseNearList_objList.Size();i++){
				object[] entry = baseNearList_objList.ElementAt(i);
				Player player = (Player)entry[1];
				baseNearList.Add(player);
			}
			return baseNearList;
		}
		
		
		
		//守備陣形の種類から各守備位置の役割を決める
		public void SetTeamDeffenceRole(int SetTeamDeffecneRoleType){
			// Only adds bits, so the caller must clear deffenceRoleFlag_ first, as
			// Update_deffenceRole does. Position ids follow Map: 0 P, 1 C, 2 1B, 3 2B, 4 SS, 5 3B,
			// 6 LF, 7 CF, 8 RF.
			Ball ball = gameManager_.GetBall();
			// In fly mode the catcher is the fielder nearest ball.fallPos_, as chosen by
			// GetNearPlayerListFromPos.
			if(SetTeamDeffecneRoleType == TEAMDEFFENCEROLE_FLY){
				//フライのキャッチパターン
				Vector<Player> playerList = GetNearPlayerListFromPos(ball.fallPos_);
				// Element 0 always exists, because GetNearPlayerListFromPos adds at least one
				// player.
				Player catchPlayer = playerList.ElementAt(0);
				Player relayPlayer = null;
				if(playerList.Size() > 1){
					relayPlayer = playerList.ElementAt(1);
				}
				// The position is read back through paramI_[12], which SetDeffencePosition keeps
				// equal to the slot id.
				int catchPositionId = catchPlayer.paramI_[12];
				// Role bits stack, so the catcher can also receive a base-cover bit below.
				OnDeffenceRoleFlag(catchPositionId, DEFFENCEROLEFLAG_MAIN);
				if(catchPositionId == Map.POSITION_00_P){
					//捕球者が投手
					int runBase1 = GetNearPositionFrom2Pos(ball.fallPos_, Map.POSITION_03_2B, Map.POSITION_05_3B);
					// With the pitcher catching, second is covered by 2B or 3B according to
					// GetNearPositionFrom2Pos.
					OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
					OnDeffenceRoleFlag(runBase1, DEFFENCEROLEFLAG_BASECOVER_2);
					OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
					OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
				}else if(catchPositionId == Map.POSITION_01_C){
					//捕球者が捕手で、ホームから離れたら投手がベースカバー
					int roleFlag1 = IsFlyCatchAndBaseCover(ball.fallPos_, Map.POSITION_01_C) ? Map.POSITION_01_C : Map.POSITION_00_P;
					// The catcher keeps home only when the ball lands within 200 units of home's
					// position; otherwise the pitcher covers home.
					OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
					OnDeffenceRoleFlag(Map.POSITION_03_2B, DEFFENCEROLEFLAG_BASECOVER_2);
					OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
					OnDeffenceRoleFlag(roleFlag1, DEFFENCEROLEFLAG_BASECOVER_H);
				}else if(catchPositionId == Map.POSITION_02_1B){
					//一塁手が一塁から離れたら二塁手が一塁ベースカバー
					int roleFlag1 = IsFlyCatchAndBaseCover(ball.fallPos_, Map.POSITION_02_1B) ? Map.POSITION_02_1B : Map.POSITION_03_2B;
					// The first baseman keeps first only when he catches near it; otherwise 2B
					// covers first.
					OnDeffenceRoleFlag(roleFlag1, DEFFENCEROLEFLAG_BASECOVER_1);
					OnDeffenceRoleFlag(Map.POSITION_05_3B, DEFFENCEROLEFLAG_BASECOVER_2);
					OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
					OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
				}else if(catchPositionId == Map.POSITION_03_2B){
					// When 2B catches, 3B takes second.
					OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
					OnDeffenceRoleFlag(Map.POSITION_05_3B, DEFFENCEROLEFLAG_BASECOVER_2);
					OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
					OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
				}else if(catchPositionId == Map.POSITION_05_3B){
					OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
					OnDeffenceRoleFlag(Map.POSITION_03_2B, DEFFENCEROLEFLAG_BASECOVER_2);
					OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
					OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
				}else if(catchPositionId == Map.POSITION_04_SS){
					// SS keeps third when he catches near it; otherwise 3B does.
					int runBase1 = IsFlyCatchAndBaseCover(ball.fallPos_, Map.POSITION_04_SS) ? Map.POSITION_04_SS : Map.POSITION_05_3B;
					OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
					OnDeffenceRoleFlag(Map.POSITION_03_2B, DEFFENCEROLEFLAG_BASECOVER_2);
					OnDeffenceRoleFlag(runBase1, DEFFENCEROLEFLAG_BASECOVER_3);
					OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
				}else if(catchPositionId == Map.POSITION_06_LF){
					// An outfield catch puts the other two outfielders in support and one
					// infielder in the relay, here 3B for left field.
					OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
					OnDeffenceRoleFlag(Map.POSITION_03_2B, DEFFENCEROLEFLAG_BASECOVER_2);
					OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
					OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
					OnDeffenceRoleFlag(Map.POSITION_07_CF, DEFFENCEROLEFLAG_SUPORT);
					OnDeffenceRoleFlag(Map.POSITION_08_RF, DEFFENCEROLEFLAG_SUPORT);
					OnDeffenceRoleFlag(Map.POSITION_05_3B, DEFFENCEROLEFLAG_RELAY);
				}else if(catchPositionId == Map.POSITION_07_CF){
					// For center field, whichever of 2B and 3B the position test picks covers
					// second and the other relays.
					int runBase1 = GetNearPositionFrom2Pos(ball.fallPos_, Map.POSITION_03_2B, Map.POSITION_05_3B);
					int retnPos = (runBase1 == Map.POSITION_03_2B) ? Map.POSITION_05_3B : Map.POSITION_03_2B;
					OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
					OnDeffenceRoleFlag(runBase1, DEFFENCEROLEFLAG_BASECOVER_2);
					OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
					OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
					OnDeffenceRoleFlag(Map.POSITION_06_LF, DEFFENCEROLEFLAG_SUPORT);
					OnDeffenceRoleFlag(Map.POSITION_08_RF, DEFFENCEROLEFLAG_SUPORT);
					OnDeffenceRoleFlag(retnPos, DEFFENCEROLEFLAG_RELAY);
				}else if(catchPositionId == Map.POSITION_08_RF){
					// For right field, 3B covers second and 2B relays.
					OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
					OnDeffenceRoleFlag(Map.POSITION_05_3B, DEFFENCEROLEFLAG_BASECOVER_2);
					OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
					OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
					OnDeffenceRoleFlag(Map.POSITION_06_LF, DEFFENCEROLEFLAG_SUPORT);
					OnDeffenceRoleFlag(Map.POSITION_07_CF, DEFFENCEROLEFLAG_SUPORT);
					OnDeffenceRoleFlag(Map.POSITION_03_2B, DEFFENCEROLEFLAG_RELAY);
				}
				// The second player in the list supports the catch, and the remaining outfielders
				// get MAINSUB_SUPORT.
				if(relayPlayer != null){
					//二番目に近い選手は捕球支援役
					int relayPos = relayPlayer.paramI_[12];
					OnDeffenceRoleFlag(relayPos, DEFFENCEROLEFLAG_SUPORT);
					//他の外野手は交代候補の支援役にする。
					for(int j=0;j < 3;j++){
						// Positions 6, 7 and 8 are reached by offset from POSITION_06_LF.
						int tp = Map.POSITION_06_LF + j;
						if(tp == relayPos){continue;}
						OnDeffenceRoleFlag(tp, DEFFENCEROLEFLAG_MAINSUB_SUPORT);
					}
				}
			}else if(SetTeamDeffecneRoleType == TEAMDEFFENCEROLE_GROUNDER){
				//グラウンダーのキャッチ
				Vector<Player> playerList = GetGrounderBall_NearPlayer_ver2_field();
				// In grounder mode a holder is the catcher and there is no second player;
				// otherwise the list from GetGrounderBall_NearPlayer_ver2_field is used.
				Player catchPlayer = null;
				Player relayPlayer = null;
				bool catchPlayerIsHave = false;
				if(ball.havePlayer_ != null){
					catchPlayer = ball.havePlayer_;
					catchPlayerIsHave = true;
				}else{
					catchPlayer = playerList.ElementAt(0);
					if(playerList.Size() > 1){
						relayPlayer = playerList.ElementAt(1);
					}
				}
				
				// Same slot-id read-back as in fly mode.
				int catchPositionId = catchPlayer.paramI_[12];
				OnDeffenceRoleFlag(catchPositionId, Team.DEFFENCEROLEFLAG_MAIN);
				// Infield catches use the infield cover table and then mark the second player as
				// MAINSUB.
				if(catchPlayer.IsInFieldPlayer()){
					if(catchPositionId == Map.POSITION_00_P){
						//捕球者が投手だったら
						int runBase1 = GetNearPositionFrom2Pos(catchPlayer.pos_, Map.POSITION_03_2B, Map.POSITION_05_3B);
						// With the pitcher fielding, one of 2B and 3B supports and the other
						// covers second.
						int retnPos = (runBase1 == Map.POSITION_03_2B) ? Map.POSITION_05_3B : Map.POSITION_03_2B;
						OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
						OnDeffenceRoleFlag(retnPos, DEFFENCEROLEFLAG_BASECOVER_2);
						OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
						OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
						OnDeffenceRoleFlag(runBase1, DEFFENCEROLEFLAG_SUPORT);
					}else if(catchPositionId == Map.POSITION_01_C){
						//捕球者が捕手で、ホームから離れたら投手がベースカバー
						int runBase1 = GetFarPositionFrom2Pos(catchPlayer.pos_, Map.POSITION_03_2B, Map.POSITION_05_3B);
						// When the ball is held, the catcher's base test uses where he is;
						// otherwise it uses grounderCatchPos_ set by the trajectory search. The
						// catcher keeps home when within 200 units, or else the pitcher covers.
						int roleFlag1 = IsGrounderCatchAndBaseCover(catchPlayerIsHave ? catchPlayer.pos_ : catchPlayer.grounderCatchPos_, Map.POSITION_01_C) ? Map.POSITION_01_C : Map.POSITION_00_P;
						OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
						OnDeffenceRoleFlag(runBase1, DEFFENCEROLEFLAG_BASECOVER_2);
						OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
						OnDeffenceRoleFlag(roleFlag1, DEFFENCEROLEFLAG_BASECOVER_H);
					}else if(catchPositionId == Map.POSITION_02_1B){
						//一塁手が一塁から離れたら投手が一塁ベースカバー
						int roleHome = 0;
						// The first baseman keeps first when the catch point is near it; otherwise
						// the pitcher covers first, and 2B supports.
						if(catchPlayerIsHave){
							roleHome = IsGrounderCatchAndBaseCover(catchPlayer.pos_, Map.POSITION_02_1B) ? Map.POSITION_02_1B : Map.POSITION_00_P;
						}else{
							roleHome = IsGrounderCatchAndBaseCover(catchPlayer.grounderCatchPos_, Map.POSITION_02_1B) ? Map.POSITION_02_1B : Map.POSITION_00_P;
						}
						OnDeffenceRoleFlag(roleHome, DEFFENCEROLEFLAG_BASECOVER_1);
						OnDeffenceRoleFlag(Map.POSITION_05_3B, DEFFENCEROLEFLAG_BASECOVER_2);
						OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
						OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
						OnDeffenceRoleFlag(Map.POSITION_03_2B, DEFFENCEROLEFLAG_SUPORT);
					}else if(catchPositionId == Map.POSITION_03_2B){
						// When 2B fields, 3B covers second.
						OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
						OnDeffenceRoleFlag(Map.POSITION_05_3B, DEFFENCEROLEFLAG_BASECOVER_2);
						OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
						OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
					}else if(catchPositionId == Map.POSITION_05_3B){
						OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
						OnDeffenceRoleFlag(Map.POSITION_03_2B, DEFFENCEROLEFLAG_BASECOVER_2);
						OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
						OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
					}else if(catchPositionId == Map.POSITION_04_SS){
						// SS keeps third when near it; otherwise the pitcher covers third.
						int runBase1 = 0;
						if(catchPlayerIsHave){
							runBase1 = IsGrounderCatchAndBaseCover(catchPlayer.pos_, Map.POSITION_04_SS) ? Map.POSITION_04_SS : Map.POSITION_00_P;
						}else{
							runBase1 = IsGrounderCatchAndBaseCover(catchPlayer.grounderCatchPos_, Map.POSITION_04_SS) ? Map.POSITION_04_SS : Map.POSITION_00_P;
						}
						OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
						OnDeffenceRoleFlag(Map.POSITION_03_2B, DEFFENCEROLEFLAG_BASECOVER_2);
						OnDeffenceRoleFlag(runBase1, DEFFENCEROLEFLAG_BASECOVER_3);
						OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
					}
					
					// The second player becomes MAINSUB, and the other outfielders support him.
					if(relayPlayer != null){
						//二番目に近い選手は交代候補
						int relayPos = relayPlayer.paramI_[12];
						// Unlike fly mode, the second player here gets MAINSUB rather than SUPORT.
						OnDeffenceRoleFlag(relayPos, DEFFENCEROLEFLAG_MAINSUB);
						//他の外野手は交代候補の支援役にする。
						for(int j=0;j < 3;j++){
							int tp = Map.POSITION_06_LF + j;
							if(tp == relayPos){continue;}
							OnDeffenceRoleFlag(tp, DEFFENCEROLEFLAG_MAINSUB_SUPORT);
						}
					}
				}else if(catchPositionId == Map.POSITION_06_LF){
					// Outfield grounders reuse the fly-mode outfield tables, with no second-player
					// marking.
					OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
					OnDeffenceRoleFlag(Map.POSITION_03_2B, DEFFENCEROLEFLAG_BASECOVER_2);
					OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
					OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
					OnDeffenceRoleFlag(Map.POSITION_07_CF, DEFFENCEROLEFLAG_SUPORT);
					OnDeffenceRoleFlag(Map.POSITION_08_RF, DEFFENCEROLEFLAG_SUPORT);
					OnDeffenceRoleFlag(Map.POSITION_05_3B, DEFFENCEROLEFLAG_RELAY);
				}else if(catchPositionId == Map.POSITION_07_CF){
					// Center field picks between 2B and 3B by distance to his grounderCatchPos_.
					int runBase1 = GetNearPositionFrom2Pos(catchPlayer.grounderCatchPos_, Map.POSITION_03_2B, Map.POSITION_05_3B);
					int retnPos = (runBase1 == Map.POSITION_03_2B) ? Map.POSITION_05_3B : Map.POSITION_03_2B;
					OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
					OnDeffenceRoleFlag(runBase1, DEFFENCEROLEFLAG_BASECOVER_2);
					OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
					OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
					OnDeffenceRoleFlag(Map.POSITION_06_LF, DEFFENCEROLEFLAG_SUPORT);
					OnDeffenceRoleFlag(Map.POSITION_08_RF, DEFFENCEROLEFLAG_SUPORT);
					OnDeffenceRoleFlag(retnPos, DEFFENCEROLEFLAG_RELAY);
				}else if(catchPositionId == Map.POSITION_08_RF){
					// Right field uses the same table as the fly case.
					OnDeffenceRoleFlag(Map.POSITION_02_1B, DEFFENCEROLEFLAG_BASECOVER_1);
					OnDeffenceRoleFlag(Map.POSITION_05_3B, DEFFENCEROLEFLAG_BASECOVER_2);
					OnDeffenceRoleFlag(Map.POSITION_04_SS, DEFFENCEROLEFLAG_BASECOVER_3);
					OnDeffenceRoleFlag(Map.POSITION_01_C, DEFFENCEROLEFLAG_BASECOVER_H);
					OnDeffenceRoleFlag(Map.POSITION_06_LF, DEFFENCEROLEFLAG_SUPORT);
					OnDeffenceRoleFlag(Map.POSITION_07_CF, DEFFENCEROLEFLAG_SUPORT);
					OnDeffenceRoleFlag(Map.POSITION_03_2B, DEFFENCEROLEFLAG_RELAY);
				}
			}else if(SetTeamDeffecneRoleType == TEAMDEFFENCEROLE_CATCH){
				//--
				int assignedPositionBits = 0;
				// Catch mode gives out base covers in the order home, third, second, first. Each
				// base takes its nearest fielder who does not already cover a base, so home gets
				// first choice.
				for(int i=0;i < 4;i++){
					// baseId and coverRoleFlag are set together by the four-way branch below.
					int baseId = 0;//カバーする塁（ホーム、三塁、二塁、一塁の順）
					int coverRoleFlag = 0;
					if(i == 0){
						baseId = GameManager.BASEID_00_HOME;
						coverRoleFlag = DEFFENCEROLEFLAG_BASECOVER_H;
					}else if(i == 1){
						baseId = GameManager.BASEID_03_3BASE;
						coverRoleFlag = DEFFENCEROLEFLAG_BASECOVER_3;
					}else if(i == 2){
						baseId = GameManager.BASEID_02_2BASE;
						coverRoleFlag = DEFFENCEROLEFLAG_BASECOVER_2;
					}else if(i == 3){
						baseId = GameManager.BASEID_01_1BASE;
						coverRoleFlag = DEFFENCEROLEFLAG_BASECOVER_1;
					}
					// This call returns the static list, which the next iteration refreshes.
					Vector<Player> playerList = GetBaseNearList(baseId);
					Player baseCovercatchPlayer = null;
					for(int j=0;j < playerList.Size();j++){
						Player baseCovercatchPlayerTemp = playerList.ElementAt(j);
						//既にベースカバーになった人はカバー対象から外す。
						if(BitUtil.Check(assignedPositionBits, 1 << baseCovercatchPlayerTemp.paramI_[12])){continue;}
						// assignedPositionBits marks a used fielder with bit 1 << position id.
						// Example: if the catcher is nearest both home and first, he covers home
						// and first goes to the next nearest.
						baseCovercatchPlayer = baseCovercatchPlayerTemp;
						// Four bases against nine fielders means a fielder is always found when
						// all slots are filled.
						assignedPositionBits = BitUtil.On(assignedPositionBits, 1 << baseCovercatchPlayerTemp.paramI_[12]);
						break;
					}
					// The cover bit is added to the chosen fielder's own slot.
					int positionId = baseCovercatchPlayer.paramI_[12];
					OnDeffenceRoleFlag(positionId, coverRoleFlag);
					//--
				}
				// With the ball in the outfield, one infielder also relays: position 3, or
				// position 5 if position 3 was given the second-base cover.
				if(gameManager_.IsOutField(ball.pos_)){
					//ボールが外野にある時は、内野の一人を中継に入れる
					int outField = 3;
					// This reads the cover bits set just above.
					if(BitUtil.Check(deffenceRoleFlag_[Map.POSITION_03_2B], DEFFENCEROLEFLAG_BASECOVER_2)){
						outField = 5;
					}
					// The relay bit adds to whatever cover bit that position already has.
					OnDeffenceRoleFlag(outField, DEFFENCEROLEFLAG_RELAY);
				}
			}
		}
		
		
		//走者が全員塁につく
		public bool IsRunnerAllOnBase(){
			// Checks only at-state 1 entries, so an empty list or one with no runners returns
			// true.
			for(int i=0;i < offencePlayerList_.Size();i++){
				Player player = offencePlayerList_.ElementAt(i);
				if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] != 1){continue;}
				if(player.IsOnBase() == false){
					return false;
				}
			}
			return true;
		}
		
		//各走者が何ステップ後にその塁につくか
		public void Update_allRunnerGoTime(){
			// Every entry has slots 17 to 20 reset to -1 first, so non-runners never keep stale
			// arrival times.
			for(int i=0;i < offencePlayerList_.Size();i++){
				Player player = offencePlayerList_.ElementAt(i);
				//初期化
				for(int j=0;j < 4;j++){
					// Slot 17 + baseId holds the arrival time at that base.
					player.runP_[17 + j] = -1;
				}
				//走者のみ
				if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] != 1){continue;}
				// Each base is filled except bases behind the runner's start: a runner from second
				// skips first, and a runner from third skips first and second.
				for(int j=0;j < 4;j++){
					// Home is always filled, since no start base excludes it.
					bool isOShinkou = true;//記入する塁かどうか
					if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == -1){
						//打者は全部の塁
					}else if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == GameManager.BASEID_01_1BASE){
						//一塁走者は全部の塁
					}else if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == GameManager.BASEID_02_2BASE){
						//二塁走者は一塁を記入しない
						if(j == GameManager.BASEID_01_1BASE){isOShinkou = false;}
					}else if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == GameManager.BASEID_03_3BASE){
						//三塁走者は一塁、二塁を記入しない
						if(j == GameManager.BASEID_01_1BASE || j == GameManager.BASEID_02_2BASE){isOShinkou = false;}
					}
					//記入しちゃ駄目って塁はスキップ
					if(isOShinkou == false){continue;}
					//塁到着時刻算出
					float lenBaseComm = GameUtil.GetLenFrom2Pos(player.pos_, Map.POSITION_BASEPOS[GameManager.BASE_TO_POSITION_ID[j]]);
					// The time comes from straight-line distance to the base coordinates,
					// converted by the player's movement speed.
					int needTime = player.GetMoveArriveTime(lenBaseComm);
					// Update_runningPlan reads these slots on the next frame and computes any -1
					// slot itself.
					player.runP_[17 + j] = needTime;
				}
			}
		}
		
		//各塁情報の更新
		public void Update_baseArriveTime(){
			// Same hold as Update_deffenceRole: the values stay frozen from the 60th counter frame
			// of step 16.
			if(gameManager_.IsStep(16) && gameManager_.paramI_[GameManager.PARAMI_03_STEPCOUNTER] >= 60){
				//連続するより本来のものを維持したいんだ
				return;
			}
			
			// Estimates, for each base, how many steps until the ball can get there.
			Ball ball = gameManager_.GetBall();
			//守備側のボールが各塁に到着するまでの時間
			for(int i=0;i < 4;i++){
				// Defaults to 100, although the loop below overwrites every slot in the same call.
				paramI_[Team.PARAMI_ARRIVETIME_BASE_H + i] = 100;
			}
			// lenIchi holds the distance for the current base.
			float lenIchi = 0f;
			for(int i=0;i < 4;i++){
				int valueTime = 0;
				// When held, the estimate is only the throw distance divided by throw speed.
				// Example: 600 units at speed 20 gives 30.
				if(ball.havePlayer_ != null){
					lenIchi = GameUtil.GetLenFrom2Pos(ball.havePlayer_.pos_, Map.POSITION_BASEPOS[GameManager.BASE_TO_POSITION_ID[i]]);
					valueTime = (int)(lenIchi / ball.havePlayer_.GetThrowSpeed());
				}else{
					// This call can also set the chosen fielder's grounderCatchPos_.
					Player nearPlayer = GetGrounderBall_NearPlayer();
					// During READY_04 the estimate is the rest of the ball's flight plus a throw
					// from ball.goalPos_ plus release time.
					if(gameManager_.IsDeffenceStep(GameManager.READY_04_FLYTHROWWAITING)){
						//返球予測は簡易化しています。
						valueTime = (int)(ball.paramI_[15] - ball.paramI_[9]
											+ (GameUtil.GetLenFrom2Pos(Map.POSITION_BASEPOS[GameManager.BASE_TO_POSITION_ID[i]], ball.goalPos_) / nearPlayer.GetThrowSpeed() + nearPlayer.GetThrowBallReleaseTime()) 
										);
					}else{
						//打球守り
						int appropriateTime = 0;
						// The fielder's run time to the ball is used as an index into the
						// trajectory.
						appropriateTime = nearPlayer.GetMoveArriveTime(GameUtil.GetLenFrom2Pos(ball.pos_, nearPlayer.pos_));
						// Clamping to ball.paramI_[13]..paramI_[10] keeps the index inside the
						// stored move positions.
						appropriateTime = AppData.Clamp(appropriateTime, ball.paramI_[13], ball.paramI_[10]);
						Vector3D appropriatePos = ball.movePosData_[appropriateTime];
						// The total adds the fielding step, the throw from that point to the base,
						// the catch time and the release time.
						valueTime = appropriateTime 
									+ (int)(GameUtil.GetLenFrom2Pos(appropriatePos, Map.POSITION_BASEPOS[GameManager.BASE_TO_POSITION_ID[i]]) / nearPlayer.GetThrowSpeed())
									+ nearPlayer.GetCatchBallTime()
									+ nearPlayer.GetThrowBallReleaseTime();
					}
				}
				// The opposing team's running planner adds a release time to this value and scales
				// it.
				paramI_[Team.PARAMI_ARRIVETIME_BASE_H + i] = valueTime;
			}
		}
		
		//打席開始
		public void Start_batting(){
			// SetBatter(true) places the batter and fires the manager calls before each entry, the
			// new batter included, resets itself.
			SetBatter(true);
			//各塁の走者も元に戻してしまいます。
			for(int i=0;i < offencePlayerList_.Size();i++){
				// Player.Start_batting runs for every entry in the list.
				Player player = offencePlayerList_.ElementAt(i);
				player.Start_batting();
			}
		}
		
		//仕切りなおし時の状態処理
		public void Start_batting_reMatch(){
			//現走者リストの保存
			if(offencePlayerList_save_.Size() > 0){
				// The snapshot holds the same Player references as the live list, taken before
				// each player resets.
				offencePlayerList_save_.RemoveAllElements();
			}
			// Order is kept, so the batter stays first in the copy.
			for(int i=0;i < offencePlayerList_.Size();i++){
				offencePlayerList_save_.Add(offencePlayerList_.ElementAt(i));
			}
			// Each entry resets for the restarted at-bat.
			for(int i=0;i < offencePlayerList_.Size();i++){
				Player player = offencePlayerList_.ElementAt(i);
				player.Start_batting_reMatch();
			}
			// GetBatter must return a player here, and the batter's run state goes back to 0.
			GetBatter().ChangeRunState(0);
		}
		
		//中継役が入る位置を取る
		private static Vector3D relayPos = new Vector3D();
		/// <summary>
		/// Returns the shared static relayPos, which the next call overwrites. 2B relays on the
		/// line between Map.POSITION_BASEPOS[2] and [3], and every other position on the line
		/// between [3] and [4].
		/// </summary>
		public Vector3D GetRelayPos(int relayPositionId, Vector3D ballPos){
			Vector3D diamondAnker1;
			Vector3D diamondAnker2;
			// Only position 3 uses the first pair of base coordinates.
			if(relayPositionId == Map.POSITION_03_2B){
				diamondAnker1 = Map.POSITION_BASEPOS[2];
				diamondAnker2 = Map.POSITION_BASEPOS[3];
			}else{
				diamondAnker1 = Map.POSITION_BASEPOS[3];
				diamondAnker2 = Map.POSITION_BASEPOS[4];
			}
			// The crossing point of that line with the line from Map.POSITION_BASEPOS[1] to the
			// ball.
			Vector3D nearDiamondAnker = GameUtil.GetCrossPoint(diamondAnker1, diamondAnker2, Map.POSITION_BASEPOS[1], ballPos);
			//ボール側にマージンを残した地点
			int throwLenMargin = 20;
			// Moves 20 percent of the way from the crossing point toward the ball. Example:
			// crossing (100, 200) and ball (600, 1200) give (200, 400).
			relayPos.x_ = nearDiamondAnker.x_ + (ballPos.x_ - nearDiamondAnker.x_) * throwLenMargin / 100f;
			// Height is forced to 0.
			relayPos.y_ = 0f;
			relayPos.z_ = nearDiamondAnker.z_ + (ballPos.z_ - nearDiamondAnker.z_) * throwLenMargin / 100f;
			return relayPos;
		}
		
		//デバッグ機能：走者を指定した塁に送る
		public void Test_setRunner(int baseId){
			// SetBatter(false) skips the manager calls. Clearing the scripts then cancels the walk
			// to the plate, so the player can be put straight on the base.
			Player player = SetBatter(false);
			
			// Any scripts left on the player are removed before he is made a runner.
			if(player.script_.Size() > 0){player.script_.RemoveAllElements();}//打席になるスクリプトを消してしまおう。
			player.ChangeRunState(1);
			player.StartRunning();
			// The base is recorded both as the start base and as the current base.
			player.Set_baseStart(baseId);
			player.runP_[GameManager.RUNPARAMI_04_BASE] = baseId;
			player.pos_.Set(Map.GetPosFromBase(baseId));
			// Advances the order so the next batter is a different player.
			Proc_setNextBatterIndex();
		}
		
		//攻守交代移動スクリプトが完了しているかどうか
		public bool IsFinish_ternChangeMove(int stepValue){
			// Returns true only when every checked player has finished his move; an empty offence
			// list also returns true.
			bool stand_by_state = false;
			// A fielding team checks all nine fielders, so every slot must be filled.
			if(IsDeffenceTern()){
				for(int i=0;i < deffencePlayerAry_.Length;i++){
					if(deffencePlayerAry_[i].IsFinish_ternChangeMove(stepValue) == false){
						stand_by_state = true;
						break;
					}
				}
			}else{
				// A batting team checks its offence list when stepValue is 0 and its fielders for
				// any other value.
				if(stepValue == 0){
					for(int i=0;i < offencePlayerList_.Size();i++){
						Player player = offencePlayerList_.ElementAt(i);
						if(player.IsFinish_ternChangeMove(stepValue) == false){
							stand_by_state = true;
							break;
						}
					}
				}else{
					for(int i=0;i < deffencePlayerAry_.Length;i++){
						if(deffencePlayerAry_[i].IsFinish_ternChangeMove(stepValue) == false){
							stand_by_state = true;
							break;
						}
					}
				}
			}
			// The flag records "still moving", so its negation is returned.
			return !stand_by_state;
		}
		
		//ターンが切り替わる際の処理
		public void ChangeInningTern(){
			// Acts only while this team is batting, so the result depends on the turn value at the
			// time of the call.
			if(IsOffenceTern()){
				if(offencePlayerList_.Size() > 0){
					offencePlayerList_.RemoveAllElements();
				}
			}
		}
		
		/// <summary>
		/// Adds a role bit to one position id; positionId must be 0 to 8.
		/// </summary>
		public void OnDeffenceRoleFlag(int positionId, int flag){
			deffenceRoleFlag_[positionId] = BitUtil.On(deffenceRoleFlag_[positionId], flag);
		}
		
		/// <summary>
		/// Removes a role bit from one position.
		/// </summary>
		public void OffDeffenceRoleFlag(int positionId, int flag){
			deffenceRoleFlag_[positionId] = BitUtil.Off(deffenceRoleFlag_[positionId], flag);
		}
		
		/// <summary>
		/// Tests one role bit for a position.
		/// </summary>
		public bool CheckDeffenceRoleFlag(int positionId, int flag){
			return BitUtil.Check(deffenceRoleFlag_[positionId], flag);
		}

		/// <summary>
		/// PARAMI_DATAID indexes apdat_.teamData_, so Setting must have run.
		/// </summary>
		public TeamData GetTeamData(){
			return apdat_.teamData_[paramI_[PARAMI_DATAID]];
		}
		
		//安打カウント加算
		public void Add_matchHitNum(){
			// Each hit raises the total and the streak and resets the streak's display counter.
			paramI_[PARAMI_MATCH_HITNUM] ++;
			paramI_[PARAMI_MATCH_CONTINUEHITNUM] ++;
			paramI_[PARAMI_MATCH_CONTINUEHITNUM_DISPCNT] = 0;
			// Example: streak 2 with record 2 becomes streak 3, and the record becomes 3.
			if(paramI_[PARAMI_MATCH_CONTINUEHITNUM] > paramI_[PARAMI_MATCH_CONTINUEHITNUM_RECORD]){
				paramI_[PARAMI_MATCH_CONTINUEHITNUM_RECORD] = paramI_[PARAMI_MATCH_CONTINUEHITNUM];
			}
			// The hit is also credited to the fielding team's pitcher in match record slot 10.
			Player pitcherPlayer = gameManager_.GetDeffenceTeam().GetPitcher();
			pitcherPlayer.GetPlayerData().AddMatchRecord(10, 1);
		}
		
		//失策カウント加算
		public void Add_matchErrorNum(){
			// Only the error total changes.
			paramI_[PARAMI_MATCH_ERRORNUM] ++;
		}
		
		/// <summary>
		/// Team id 0 counts as the user's team.
		/// </summary>
		public bool IsUserTeam(){
			return paramI_[PARAMI_TEAMID] == 0;
		}
		
		/// <summary>
		/// Same answer as IsUserTeam.
		/// </summary>
		public bool IsMyTeam(){
			return IsUserTeam();
		}
		
		/// <summary>
		/// Linear search on paramI_[2]; returns null when no player in playerList_ has that id.
		/// </summary>
		public Player GetPlayerFormPlayerId(int playerId){
			for(int i=0;i < playerList_.Size();i++){
				Player player = playerList_.ElementAt(i);
				if(player.paramI_[2] == playerId){
					return player;
				}
			}
			return null;
		}
		
		//試合中のデータを保存する処理。
		public void SerializeMatchData(OutputStream os){
			// Each player's own match data comes first, in playerList_ order. DeserializeMatchData
			// reads in exactly this order, so both methods must change together.
			for(int i=0;i < playerList_.Size();i++){
				Player player = playerList_.ElementAt(i);
				player.SerializeMatchData(os);
			}
			
			//攻撃側の選手リスト
			StreamUtil.WriteInt(os, offencePlayerList_.Size());
			// Lists are stored as a count followed by player ids (paramI_[2]) rather than objects.
			for(int i=0;i < offencePlayerList_.Size();i++){
				Player player = offencePlayerList_.ElementAt(i);
				StreamUtil.WriteInt(os, player.paramI_[2]);
			}
			// The saved runner snapshot uses the same count-then-ids format.
			StreamUtil.WriteInt(os, offencePlayerList_save_.Size());
			for(int i=0;i < offencePlayerList_save_.Size();i++){
				Player player = offencePlayerList_save_.ElementAt(i);
				StreamUtil.WriteInt(os, player.paramI_[2]);
			}
			// All PARAMI_MAX parameters are written, team and data ids included.
			for(int i=0;i < paramI_.Length;i++){
				StreamUtil.WriteInt(os, paramI_[i]);
			}
			// Nine role masks follow.
			for(int i=0;i < deffenceRoleFlag_.Length;i++){
				StreamUtil.WriteInt(os, deffenceRoleFlag_[i]);
			}
			// Each out record is written as a count of ints, the ints themselves and the player
			// id.
			StreamUtil.WriteInt(os, outInfoList_.Size());
			for(int i=0;i < outInfoList_.Size();i++){
				object[] objectary = (object[])outInfoList_.ElementAt(i);
				int[] intary = (int[])objectary[Team.OUTINFOIDX_INTARY];
				Player player = (Player)objectary[Team.OUTINFOIDX_PLAYER];
				// The int[] length is written so the reader can size its array.
				StreamUtil.WriteInt(os, intary.Length);
				for(int j=0;j < intary.Length;j++){
					StreamUtil.WriteInt(os, intary[j]);
				}
				StreamUtil.WriteInt(os, player.paramI_[2]);
			}
			// The digest batter list comes last, newest first.
			StreamUtil.WriteInt(os, digestBatterList_.Size());
			for(int i=0;i < digestBatterList_.Size();i++){
				Player player = digestBatterList_.ElementAt(i);
				StreamUtil.WriteInt(os, player.paramI_[2]);
			}
		}
		
		//試合データ読み込み
		public void DeserializeMatchData(InputStream @is){
			// playerList_ must already hold the same players in the same order, as StartMatch
			// builds them, because the per-player data is read positionally and ids are resolved
			// against it.
			int size = 0;
			
			// One record is read per existing player; the stream does not store a player count.
			for(int i=0;i < playerList_.Size();i++){
				Player player = playerList_.ElementAt(i);
				player.DeserializeMatchData(@is);
			}
			
			// Each list is cleared before it is refilled.
			if(offencePlayerList_.Size() > 0){offencePlayerList_.RemoveAllElements();}
			size = StreamUtil.ReadInt(@is);
			for(int i=0;i < size;i++){
				int playerId = StreamUtil.ReadInt(@is);
				// An id with no matching player adds null.
				offencePlayerList_.Add(GetPlayerFormPlayerId(playerId));
			}
			
			if(offencePlayerList_save_.Size() > 0){offencePlayerList_save_.RemoveAllElements();}
			size = StreamUtil.ReadInt(@is);
			for(int i=0;i < size;i++){
				int playerId = StreamUtil.ReadInt(@is);
				offencePlayerList_save_.Add(GetPlayerFormPlayerId(playerId));
			}
			
			// Reading overwrites the team and data ids as well.
			for(int i=0;i < paramI_.Length;i++){
				paramI_[i] = StreamUtil.ReadInt(@is);
			}
			// Nine role masks are read back.
			for(int i=0;i < deffenceRoleFlag_.Length;i++){
				deffenceRoleFlag_[i] = StreamUtil.ReadInt(@is);
			}
			if(outInfoList_.Size() > 0){outInfoList_.RemoveAllElements();}
			size = StreamUtil.ReadInt(@is);
			for(int i=0;i < size;i++){
				// The length comes from the stream, not from OUTINFOIDXINTARY_99_MAX.
				int intarysize = StreamUtil.ReadInt(@is);
				int[] intary = new int[intarysize];
				for(int j=0;j < intary.Length;j++){
					intary[j] = StreamUtil.ReadInt(@is);
				}
				int playerId = StreamUtil.ReadInt(@is);
				// The record is rebuilt with the same object[]{int[], Player} layout.
				outInfoList_.Add(new object[]{intary, GetPlayerFormPlayerId(playerId)});
			}
			if(digestBatterList_.Size() > 0){digestBatterList_.RemoveAllElements();}
			size = StreamUtil.ReadInt(@is);
			for(int i=0;i < size;i++){
				int playerId = StreamUtil.ReadInt(@is);
				// The digest batters are restored in their saved order.
				digestBatterList_.Add(GetPlayerFormPlayerId(playerId));
			}
		}
		
		/// <summary>
		/// Adds a batter once; a PlayerData already in the list is ignored.
		/// </summary>
		public void Join_batterData(PlayerData batter_playerData){
			if(joinBatterDataList_.IndexOf(batter_playerData) != -1){return;}
			joinBatterDataList_.Add(batter_playerData);
		}
		
		/// <summary>
		/// Same duplicate guard; only Init_battingOrder_and_deffence calls it in this class, with
		/// the position-0 player.
		/// </summary>
		public void Join_pitcherData(PlayerData pitcher_playerData){
			if(joinPitcherDataList_.IndexOf(pitcher_playerData) != -1){return;}
			joinPitcherDataList_.Add(pitcher_playerData);
		}
		
		//守備位置が投手
		public Player GetPitcher(){
			// Returns slot 0, which is null if that position has been cleared.
			return deffencePlayerAry_[Map.POSITION_00_P];
		}
		
		//守備位置が捕手
		public Player GetCatcher(){
			// Returns slot 1.
			return deffencePlayerAry_[Map.POSITION_01_C];
		}
		
		//攻撃側の盗塁時に実行する処理。次の塁さえ空いていれば走者は盗塁をしようとする。
		public void Update_stealBaseAct(){
			//走者のいる塁
			int occupiedBaseBits = 0;
			// First pass: every entry's steal flag is cleared and occupied bases are collected as
			// bits 1 << baseId, with a batter's -1 start treated as home.
			for(int i=offencePlayerList_.Size() - 1;i >= 0;i--){
				Player player = offencePlayerList_.ElementAt(i);
				// Non-runners still have their flag cleared before being skipped.
				player.runP_[GameManager.RUNPARAMI_26_ACT_STEALBASE] = 0;
				//走者のみ
				if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] != 1){continue;}
				int now_baseId = player.runP_[GameManager.RUNPARAMI_03_BASERESULT];
				// The batter's -1 start is treated as home.
				if(now_baseId == -1){
					now_baseId = GameManager.BASEID_00_HOME;
				}
				occupiedBaseBits = BitUtil.On(occupiedBaseBits, 1 << now_baseId);
			}
			// Second pass: runners off third whose next base is free may steal, as decided by
			// their PlayerData.
			bool isActsteal = false;
			for(int i=offencePlayerList_.Size() - 1;i >= 0;i--){
				Player player = offencePlayerList_.ElementAt(i);
				//走者のみ
				if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] != 1){continue;}
				// Runners from third are skipped.
				if(player.runP_[GameManager.RUNPARAMI_03_BASERESULT] == GameManager.BASEID_03_3BASE){
					//三塁走者は盗塁しない。
					continue;
				}
				int self_baseId = player.runP_[GameManager.RUNPARAMI_03_BASERESULT];
				if(self_baseId == -1){
					self_baseId = GameManager.BASEID_00_HOME;
				}
				// The next base wraps modulo 4 after the base id.
				int next_baseId = (self_baseId + 1) % 4;
				//次の塁が埋まっているか否か
				if(BitUtil.Check(occupiedBaseBits, 1 << next_baseId)){
					// A runner whose next base is occupied does not steal.
					continue;
				}
				//盗塁するかの判定
				bool act_steal = player.GetPlayerData().Is_actStealBase(self_baseId);
				// The PlayerData decision, given the runner's base, settles whether he goes.
				if(act_steal == false){
					continue;
				}
				//盗塁が確定
				player.runP_[GameManager.RUNPARAMI_26_ACT_STEALBASE] = 1;
				// The start wait is stored in RUNPARAMI_27, which Update_runningPlan waits for in
				// step 8. A debug value other than -1 replaces it.
				player.runP_[GameManager.RUNPARAMI_27_CLASHINGBEHIND] = player.GetPlayerData().Get_stealBase_startWait(self_baseId);
				if(MyConfig.DEBUG_CHMODE_MATCH_STEALBASE_STARTWAIT != -1){
					player.runP_[GameManager.RUNPARAMI_27_CLASHINGBEHIND] = MyConfig.DEBUG_CHMODE_MATCH_STEALBASE_STARTWAIT;
				}
				//塁の埋まり情報を更新
				occupiedBaseBits = BitUtil.On(occupiedBaseBits, 1 << next_baseId);
				// The bits move with the steal, so a later runner in this pass can take the base
				// just left. The result therefore depends on list order.
				occupiedBaseBits = BitUtil.Off(occupiedBaseBits, 1 << self_baseId);
				isActsteal = true;
			}
			
			// When anyone steals, the fielding team's catcher gets a throw delay in
			// ballHolderP_[5].
			if(isActsteal){
				//盗塁があれば、捕手の送球までの待ち時間を決める
				Player setCatcher = gameManager_.GetDeffenceTeam().GetCatcher();
				int evalue = setCatcher.GetPlayerData().GetEva_deffence();
				int flyToManageValue = 1 + GameUtil.Random(10);
				// A random term plus GameUtil.RateConvert of the catcher's defence rating, with
				// output 6 at a rating of 0 and 0 at 1000.
				flyToManageValue += GameUtil.RateConvert(evalue, 0, 1000, 6, 0, true);
				setCatcher.ballHolderP_[5] = flyToManageValue;
			}
		}
		
		//盗塁する走者がいるかどうか
		public bool IsExist_stealBaseRunner(){
			// True when any runner in at-state 1 is marked as stealing.
			for(int i=offencePlayerList_.Size() - 1;i >= 0;i--){
				Player player = offencePlayerList_.ElementAt(i);
				//走者のみ
				if(player.runP_[GameManager.RUNPARAMI_00_ATSTATE] != 1){continue;}
				if(player.Is_stealBaseAct()){
					return true;
				}
			}
			return false;
		}
		
		
		//次回の打者のIndexを進める
		public void Proc_setNextBatterIndex(){
			// Wraps from 8 back to 0, so the index always addresses one of the nine batting slots.
			paramI_[PARAMI_BATTERCALL_INDEX] = (paramI_[PARAMI_BATTERCALL_INDEX] + 1) % 9;
		}
		
		//チャンスフラグをこのチームのこの試合のみで参照してみる
		public bool Is_chance(){
			// Both checks use the same two user flags; this one is true only when either flag is
			// set and this team is batting.
			if(gameManager_.IsUserChance() == false && gameManager_.IsUserPinch() == false){return false;}
			if(gameManager_.GetOffenceTeam().paramI_[PARAMI_TEAMID] != paramI_[PARAMI_TEAMID]){return false;}
			return true;
		}
		
		//ピンチフラグをこのチームのこの試合のみで参照してみる
		public bool Is_pinch(){
			// Same two flags as Is_chance; true only when this team is fielding.
			if(gameManager_.IsUserChance() == false && gameManager_.IsUserPinch() == false){return false;}
			if(gameManager_.GetDeffenceTeam().paramI_[PARAMI_TEAMID] != paramI_[PARAMI_TEAMID]){return false;}
			return true;
		}
		
	}
}
