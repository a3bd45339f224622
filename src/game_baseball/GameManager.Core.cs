using System;
using java.util;
using bririlin.unity.m3d4.util3d;
using main;
using game;
using surface;

namespace game_baseball {
	//GameManagerの本体(フィールド、定数、状態の出し入れ)
	public partial class GameManager {
		//Team.cs が使う名前(値 = 名前の番号)
		public const int BASEID_00_HOME = 0;
		public const int BASEID_01_1BASE = 1;
		public const int BASEID_02_2BASE = 2;
		public const int BASEID_03_3BASE = 3;
		public const int GAMESTEP_06_MAIN = 6;
		public const int PARAMI_02_MATCHSTEP = 2;
		public const int PARAMI_02_OUTCOUNTER = 2;
		public const int PARAMI_03_STEPCOUNTER = 3;
		public const int MATCHSTEP_08_FLYCATCH_PITCHERTHROW = 8;
		public const int PROCSTEP_07_FORCE_MOVE = 7;
		public const int PROCSTEP_08_HOMEIN = 8;
		public const int PROCSTEP_11_FOURBALL = 11;
		public const int PROCSTEP_15_STEALBASE = 15;
		public const int PROCSTEP_16_ANLYSIS = 16;
		public const int PROCSTEP_18_MATCHEND = 18;
		public const int PROCSTEP_20_GAMEEND_ACTSELECT = 20;
		public const int READY_01_BATTERINVIEW = 1;
		public const int READY_02_FLYCATCHWAITING = 2;
		public const int READY_03_GROUNDERCATCHWAITING = 3;
		public const int READY_04_FLYTHROWWAITING = 4;
		public const int RUNPARAMI_00_ATSTATE = 0;
		public const int RUNPARAMI_03_BASERESULT = 3;
		public const int RUNPARAMI_04_BASE = 4;
		public const int RUNPARAMI_06_BATPROCESSVALUE = 6;
		public const int RUNPARAMI_11_BASE_FORFULLBASE_STARTWAIT = 11;
		public const int RUNPARAMI_23_DECIDEISRUN = 23;
		public const int RUNPARAMI_24_DECIDEISRUN_STEP = 24;
		public const int RUNPARAMI_25_DECIDEISRUN_CHANGE = 25;
		public const int RUNPARAMI_26_ACT_STEALBASE = 26;
		public const int RUNPARAMI_27_CLASHINGBEHIND = 27;
		public const int RUNPARAMI_28_BDASH = 28;

		//paramI_ のスロット
		private const int PARAMI_INNING = 18;			//[18]回 [19]回(表示用)
		private const int PARAMI_INNINGTERN = 20;		//[20]表裏 [21]表裏(表示用)
		private const int PARAMI_CAMERAMOVETYPE = 22;	//MATCHINFOTYPE_AUTO / _MANUAL
		public const int PARAMI_BATTERINFO_STATE = 27;
		public const int PARAMI_BATTERINFO_STATECNT = 28;
		public const int PARAMI_PITCHERINFO_STATE = 29;
		public const int PARAMI_PITCHERINFO_STATECNT = 30;
		public const int PARAMI_SCRIPT_INSERTINDEX = 31;
		public const int PARAMI_CUSTOMERNUM2 = 33;
		public const int PARAMI_ASSISTVALUE1 = 34;
		public const int PARAMI_ASSISTVALUE2 = 35;
		public const int PARAMI_DIGEST_INSTRUCTION_ID = 36;
		public const int PARAMI_STDM_THROWBALLDATAID = 37;
		public const int PARAMI_RESERVE_INSTRUCTION = 38;
		public const int PARAMI_COACHDIRECT_CNT = 39;
		public const int PARAMI_COACHDIRECT_CONFIRM = 40;
		public const int PARAMI_DIGEST_INSTRUCTION_STATE = 41;
		public const int PARAMI_GETSCORE_STATECNT = 43;
		public const int PARAMI_GETSCORE_ADDTEAM = 44;
		public const int PARAMI_ASSISTSEAT_STATE = 45;
		public const int PARAMI_ASSISTSEAT_STATECNT = 46;
		public const int PARAMI_ASSISTCHEER_STATE = 47;
		public const int PARAMI_ASSISTCHEER_STATECNT = 48;
		public const int PARAMI_MAX = 50;

		public const int SCORE_INNING_MAX = 100;
		public const int BATTINGRECORD_NUM_MAX = 8;
		public const int FLAG_DISP_SCOREBOARD = 64;
		public const int CH_FOULPOS_X = -60;	//塁審のファウル側へのずれ

		private static GameManager instance = null;

		public AppData apdat_;
		public UserData udat_;
		public bririlin.unity.ui.Canvas canvas_;
		public GameView view_;
		public DigestMsgManager digestMsgManager_;

		public int[] paramI_;
		public Team[] teams_;
		public Vector3D[] positionPos_;
		public Vector<Ball> ballList_;
		public Vector<Player> refereeList_;
		public Vector<Player> carList_;
		public bool[] isBaseOn_;
		public int[][] count_;			//[実/表示][ストライク,ボール,アウト]
		public int[][][] score_;		//[実/表示][回][チーム]
		public int[] batterResultP_;
		public int[][][] battingDispRecord_;
		public Vector3D[] battingDispRecord_ballPos_;
		public int[] digestP_;
		public Ball digestBall_;
		public Vector<int[]> digestResultMsgList_;
		public Vector<int[]> digestResultMsgListStock_;
		public byte[][] bin_matchData_;
		public Vector script_;
		public int[] effP_;
		public Vector<int[]> digestEffList_;
		public Vector<int[]> stockScoreList_;	//{点数, 表裏, 回}
		public Vector<int[]> gameManager_effect_;	//{種類, 待ち, 時間, x, y, カウンタ}
		public Vector3D cameraInitPos = new Vector3D();

		//------------------------- 進行 -------------------------
		public void Script(){
			if(script_.Size() == 0){
				return;
			}
			throw new NotImplementedException();
		}
		public void Init_match(){ throw new NotImplementedException(); }
		public void Init_inning(){ throw new NotImplementedException(); }
		public void Init_batter(){ throw new NotImplementedException(); }
		public void Set_gameInningNum(){ throw new NotImplementedException(); }
		public void Proc_count(int countType){ throw new NotImplementedException(); }
		public bool IsFoul(Vector3D pos, int ballParam){ throw new NotImplementedException(); }
		public void Proc_foul(bool b){ throw new NotImplementedException(); }
		public void Proc_finishGameEnd(int reason){ throw new NotImplementedException(); }
		public void Proc_GoBatterStep_fromBallReturn(){ throw new NotImplementedException(); }
		public bool Is_deffence_from_stealBase(){ throw new NotImplementedException(); }
		public void Add_callReferee_ternChange(){ throw new NotImplementedException(); }
		public void Add_chancePinchOutCnt(){ throw new NotImplementedException(); }
		public void Update_stockScoreList(){ throw new NotImplementedException(); }
		public void Update_getScore(){ throw new NotImplementedException(); }
		public void Update_edit_changePosition(bool b){ throw new NotImplementedException(); }
		public void Push_matchResultWindow(){ throw new NotImplementedException(); }
		public void SerializeMatchData(int slot){ throw new NotImplementedException(); }
		public void Save_battingDispRecord(int slot){ throw new NotImplementedException(); }

		//------------------------- 回、表裏 -------------------------
		public void Set_inning(bool isDisp, int inning){
			paramI_[PARAMI_INNING + (isDisp ? 1 : 0)] = inning;
		}
		public int Get_inning(){
			return paramI_[PARAMI_INNING];
		}
		public void Add_inning(int value){
			paramI_[PARAMI_INNING] += value;
		}
		public void Set_inningTern(int tern){
			Set_inningTern(false, tern);
		}
		public void Set_inningTern(bool isDisp, int tern){
			paramI_[PARAMI_INNINGTERN + (isDisp ? 1 : 0)] = tern;
		}
		public int Get_inningTern(){
			return Get_inningTern(false);
		}
		public int Get_inningTern(bool isDigest){
			return paramI_[PARAMI_INNINGTERN + (isDigest ? 1 : 0)];
		}

		//------------------------- 得点 -------------------------
		public void Stock_score(int score){
			stockScoreList_.Add(new int[]{score, Get_inningTern(), Get_inning()});
		}
		public bool Is_addScoreAble(){ throw new NotImplementedException(); }
		public void Clear_stockScoreList(){
			stockScoreList_.RemoveAllElements();
		}
		public int GetScoreSum(int teamIndex){
			int sum = 0;
			for(int i = 0;i < score_[0].Length;i++){
				sum += score_[0][i][teamIndex];
			}
			return sum;
		}
		public bool IsUserWinMatch(){
			return GetScoreSum(0) > GetScoreSum(1);
		}

		//------------------------- チーム、選手 -------------------------
		public Player GetPlayer(int teamIndex, int uid){
			Vector<Player> list = teams_[teamIndex].playerList_;
			for(int i = 0;i < list.Size();i++){
				Player p = list.ElementAt(i);
				if(p.paramI_[2] == uid){
					return p;
				}
			}
			return null;
		}
		public Team Get_userTeam(){
			return teams_[0];
		}
		public bool Is_playerOffence(Player p){
			return p.team_ != null && p.team_.IsOffenceTern();
		}
		public bool Is_playerDeffence(Player p){
			return p.team_ != null && p.team_.IsDeffenceTern();
		}

		//------------------------- ダイジェスト、ロゴ、演出 -------------------------
		public void ChangeDigestState(int state){
			digestP_[0] = state;
			digestP_[1] = 0;
		}
		public bool IsDigest(){
			return digestP_[0] != 0;
		}
		public bool IsDigest_shortCut(){ throw new NotImplementedException(); }
		public void Finish_digestSkipMode(){ throw new NotImplementedException(); }
		public void ChangeDispLogState(int state){
			paramI_[23] = state;
			paramI_[24] = 0;
		}
		public void Start_logo(int type){
			paramI_[25] = type;
			ChangeDispLogState(1);
		}
		public void Add_gameManager_effect(int type, int wait, int time, int x, int y){
			gameManager_effect_.Add(new int[]{type, wait, time, x, y, 0});
		}
		public void Update_gameManager_effect(){ throw new NotImplementedException(); }
		public void Change_effResultSlideState(int a, int b, int c){ throw new NotImplementedException(); }
		public void Regist_digestResultMsg(int type, int pos, int baseId, Player player){ throw new NotImplementedException(); }
		public void Regist_digestResultMsg_fukidashi(int speaker, int fukidashi, int dialog, int voice, Player player, bool exec){ throw new NotImplementedException(); }

		//------------------------- 応援 -------------------------
		public void Init_assistCheer(){ throw new NotImplementedException(); }
		public void Update_assistCheer(){ throw new NotImplementedException(); }
		public void Regist_assistCheer(int kind, int cheerType){ throw new NotImplementedException(); }
		public void Regist_assistCheer(int kind, int cheerType, int wait){ throw new NotImplementedException(); }

		//------------------------- 監督指示、カメラ -------------------------
		public bool Is_matchScene_dispTouchButton(){ throw new NotImplementedException(); }
		public bool Is_matchScene_moveInstructionWindow(){ throw new NotImplementedException(); }
		public void Proc_matchScene_moveInstructionWindow(){ throw new NotImplementedException(); }
		public void Update_matchInfo(int type, int value){
			if(type == MATCHINFO_TYPE_CHANGEMODE){
				Change_cameraMoveType(IsCameraMoveAuto() ? MATCHINFOTYPE_MANUAL : MATCHINFOTYPE_AUTO);
				return;
			}
			throw new NotImplementedException();
		}
		public void Change_cameraMoveType(int type){
			paramI_[PARAMI_CAMERAMOVETYPE] = type;
		}
		public bool IsCameraMoveAuto(){
			return paramI_[PARAMI_CAMERAMOVETYPE] == MATCHINFOTYPE_AUTO;
		}
	}
}
