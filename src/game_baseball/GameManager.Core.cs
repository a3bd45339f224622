using System;
using java.util;
using java.io;
using bririlin.unity.util;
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
		public const int PROCSTEP_11_FOURBALL = 11;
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
		public const int PARAMI_ASSISTVALUE2 = 35;
		public const int PARAMI_RESERVE_INSTRUCTION = 38;
		public const int PARAMI_COACHDIRECT_CNT = 39;
		public const int PARAMI_GETSCORE_STATECNT = 43;
		public const int PARAMI_GETSCORE_ADDTEAM = 44;
		public const int PARAMI_ASSISTSEAT_STATE = 45;
		public const int PARAMI_ASSISTSEAT_STATECNT = 46;
		public const int PARAMI_ASSISTCHEER_STATE = 47;
		public const int PARAMI_ASSISTCHEER_STATECNT = 48;
		public const int PARAMI_GAMEEND = 42;			//0:試合中 1:試合終了が決まった 2:試合結果の画面を出した
		private const int PARAMI_CHANCEPINCH_OUTCNT = 49;	//チャンス・ピンチで取ったアウト
		private const int PARAMI_FASTMODE = 26;			//MATCHINFOFASTMODE_DATA の添字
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
		//script_ の行: {0, 待ちフレーム}
		public void Script(){
			if(script_.Size() == 0){
				return;
			}
			int[] script = (int[])script_.ElementAt(0);
			script[1]--;
			if(script[0] != 0 || script[1] <= 0){
				script_.RemoveElementAt(0);
			}
		}

		//step 0: 試合開始. 先攻の投手が球を持つ
		public void Init_match(){
			for(int i = 0;i < 3;i++){
				SetCount(i, 0);
			}
			Clear_stockScoreList();
			paramI_[PARAMI_GAMEEND] = 0;
			Player pitcher = GetDeffenceTeam().GetPitcher();
			pitcher.HaveBall(GetBall());
			GetBall().pos_.Set(pitcher.pos_);
		}

		//step 1: 回の開始(攻守交代の後も)
		public void Init_inning(){
			Set_inning(true, Get_inning());
			Set_inningTern(true, Get_inningTern());
			paramI_[12] = BitUtil.Off(paramI_[12], 2);
			paramI_[12] = BitUtil.Off(paramI_[12], FLAG_DISP_SCOREBOARD);
			Call_referee(4, Map.POSITION_BASEPOS[1]);
		}

		//step 2: 次の打者
		public void Init_batter(){
			SetCount(0, 0);
			SetCount(1, 0);
			//リプレイ記録を1つずらす
			for(int i = BATTINGRECORD_NUM_MAX - 1;i > 0;i--){
				for(int j = 0;j < battingDispRecord_[i].Length;j++){
					Array.Copy(battingDispRecord_[i - 1][j], battingDispRecord_[i][j], battingDispRecord_[i][j].Length);
				}
				battingDispRecord_ballPos_[i].Set(battingDispRecord_ballPos_[i - 1]);
			}
			for(int j = 0;j < battingDispRecord_[0].Length;j++){
				battingDispRecord_[0][j][1] = -1;
			}
			Team offence = GetOffenceTeam();
			offence.Start_batting();
			offence.Proc_setNextBatterIndex();
			paramI_[14] = 0;
		}

		//この試合の回数
		public void Set_gameInningNum(){
			GAME_INNING_NUM = GAME_INNING_SHORT_NUM;
		}

		//カウント 0:ストライク 1:ボール 2:アウト 3:アウト(バント失敗). 3アウトの後のアウトは数えない
		public void Proc_count(int countType){
			if(countType == 0 || countType == 1){
				AddCount(countType, 1);
			}else if(GetCount(2) < 3){
				AddCount(2, 1);
				Set_batterResult_update(12, 1);
			}
		}

		//ファウルか: フェアが決まっていない(isFairFix 0: ball.paramI_[11])打球がフェアグラウンド(1塁線と3塁線の間)の外
		public bool IsFoul(Vector3D pos, int isFairFix){
			Vector3D home = Map.POSITION_BASEPOS[1];
			return isFairFix == 0 && (pos.x_ < home.x_ || pos.z_ < home.z_);
		}

		//ファウル: 2ストライクまではストライク. 打者は打席に戻る(走者は Team の走塁計画でファウルなら離塁しない)
		public void Proc_foul(bool isBallInField){
			if(IsStep(15)){
				return;
			}
			if(GetCount(0) < 2){
				Proc_count(0);
			}
			ChangeStep(15);
			Player batter = GetPlayer(batterResultP_[1], batterResultP_[0]);
			if(batter == null){
				return;
			}
			batter.ClearScript();
			for(int i = 0;i < batter.runP_.Length;i++){
				batter.runP_[i] = 0;
			}
			batter.ChangeRunState(0);
			Vector3D box = Map.GetPosFromPosition(batter.IsLeftHandPlayer() ? 10 : 9);
			batter.AddScript_moveGoalPos((int)box.x_, (int)box.z_, true, 1f);
			batter.AddScript_changeDirect8(7);
			batter.AddScript_setUpBatting();
		}

		//試合終了の判定(最終回以降): 裏に後攻がリード(サヨナラ)、3アウトで勝ち越しがある
		public void Proc_finishGameEnd(int reason){
			Update_stockScoreList();
			if(paramI_[PARAMI_GAMEEND] != 0 || Get_inning() < GAME_INNING_NUM - 1){
				return;
			}
			int sum0 = GetScoreSum(0);
			int sum1 = GetScoreSum(1);
			bool isEnd = Get_inningTern() == 1 && sum1 > sum0;
			if(GetCount(2) >= 3){
				isEnd = Get_inningTern() == 0 ? sum1 > sum0 : sum0 != sum1;
			}
			if(isEnd){
				paramI_[PARAMI_GAMEEND] = 1;
			}
		}

		//投手に球が戻った(step 18): 試合終了 21、3アウト 19、攻守交代の後 1、打席の続き 3、次の打者 2
		public void Proc_GoBatterStep_fromBallReturn(){
			Proc_finishGameEnd(0);
			if(paramI_[PARAMI_GAMEEND] != 0){
				ChangeStep(21);
			}else if(GetCount(2) >= 3){
				//打席の途中の3アウト(盗塁死など)は次の回もその打者から
				if(Is_batterContinue()){
					Team offence = GetOffenceTeam();
					offence.paramI_[Team.PARAMI_BATTERCALL_INDEX] = (offence.paramI_[Team.PARAMI_BATTERCALL_INDEX] + 8) % 9;
				}
				ChangeStep(19);
			}else if(BitUtil.Check(paramI_[12], FLAG_DISP_SCOREBOARD)){
				ChangeStep(1);
			}else if(Is_batterContinue()){
				ChangeStep(3);
			}else{
				ChangeStep(2);
			}
		}

		//この投球の打者がまだ打席にいる
		private bool Is_batterContinue(){
			Player batter = GetPlayer(batterResultP_[1], batterResultP_[0]);
			return batter != null && batter.runP_[RUNPARAMI_00_ATSTATE] == 0 && !batter.CheckFlag(Player.FLAG_RUNNER_OUT)
				&& GetOffenceTeam().offencePlayerList_.IndexOf(batter) != -1;
		}

		//盗塁を守っている(打者が打たずに走者が盗塁した投球)
		public bool Is_deffence_from_stealBase(){
			Team offence = GetOffenceTeam();
			Player batter = offence.GetBatter();
			return offence.IsExist_stealBaseRunner() && batter != null && batter.runP_[RUNPARAMI_00_ATSTATE] == 0;
		}

		//3アウトチェンジ
		public void Add_callReferee_ternChange(){
			Regist_digestResultMsg(14, 0, 0, GetOffenceTeam().GetBatter());
			apdat_.PlaySe(32);
		}

		//チャンス・ピンチで取ったアウト
		public void Add_chancePinchOutCnt(){
			if(IsUserChance() || IsUserPinch()){
				paramI_[PARAMI_CHANCEPINCH_OUTCNT]++;
			}
		}

		//貯めた得点をスコアに入れる(入らない得点は捨てる). 打点も数える
		public void Update_stockScoreList(){
			while(stockScoreList_.Size() > 0){
				int[] stock = stockScoreList_.ElementAt(0);
				stockScoreList_.RemoveElementAt(0);
				if(!Is_addScoreAble()){
					continue;
				}
				AddScore(stock[2], stock[1], stock[0]);
				Set_batterResult_update(10, stock[0]);
				paramI_[PARAMI_GETSCORE_STATECNT] = 1;
				paramI_[PARAMI_GETSCORE_ADDTEAM] = stock[1];
			}
		}

		//得点の演出(スコアボード). 終わったら表示用の得点とカウントを合わせる
		public void Update_getScore(){
			if(paramI_[PARAMI_GETSCORE_STATECNT] > 0){
				paramI_[PARAMI_GETSCORE_STATECNT]++;
				if(paramI_[PARAMI_GETSCORE_STATECNT] < ANIME_GETSCORE_SCOREBOARD[ANIME_GETSCORE_SCOREBOARD.Length - 1]){
					return;
				}
				paramI_[PARAMI_GETSCORE_STATECNT] = 0;
			}
			Update_digestDispInfo();
		}

		//ユーザーチームの守備位置を選手データの守備位置に合わせる(打者の入れ替わり時か強制)
		public void Update_edit_changePosition(bool isForce){
			if(!isForce && !IsStep(2)){
				return;
			}
			Team team = Get_userTeam();
			for(int i = 0;i < team.playerList_.Size();i++){
				Player player = team.playerList_.ElementAt(i);
				int deffenceId = player.GetPlayerData().Get_deffenceId();
				if(deffenceId >= 0 && deffenceId < 9 && team.deffencePlayerAry_[deffenceId] != player){
					team.SetDeffencePosition(player, deffenceId);
				}
			}
		}

		//試合結果の画面
		public void Push_matchResultWindow(){
			form.SubForm subForm = new form.SubForm(46);
			subForm.tournamentData_ = udat_.Get_matchTournamentData();
			apdat_.Push(subForm);
			paramI_[PARAMI_GAMEEND] = 2;
		}

		//試合の状態を bin_matchData_[slot] に保存(チーム、カメラ)
		public void SerializeMatchData(int slot){
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			for(int i = 0;i < paramI_.Length;i++){
				StreamUtil.WriteInt(os, paramI_[i]);
			}
			for(int t = 0;t < count_.Length;t++){
				for(int i = 0;i < count_[t].Length;i++){
					StreamUtil.WriteInt(os, count_[t][i]);
				}
			}
			for(int t = 0;t < score_.Length;t++){
				for(int i = 0;i < score_[t].Length;i++){
					StreamUtil.WriteInt(os, score_[t][i][0]);
					StreamUtil.WriteInt(os, score_[t][i][1]);
				}
			}
			for(int i = 0;i < batterResultP_.Length;i++){
				StreamUtil.WriteInt(os, batterResultP_[i]);
			}
			for(int i = 0;i < teams_.Length;i++){
				teams_[i].SerializeMatchData(os);
			}
			apdat_.camera.SerializeMatchData(os);
			bin_matchData_[slot] = os.ToByteArray();
		}

		//打席のリプレイ記録: 打席ごとに場面(SAVE_BDR_PLACE_NAME)を最初に通ったフレームと球の位置
		public void Save_battingDispRecord(int place){
			int[] record = battingDispRecord_[0][place];
			if(record[1] != -1){
				return;
			}
			record[0] = GetStep();
			record[1] = paramI_[11];
			record[2] = GetCount(0);
			record[3] = GetCount(1);
			record[4] = GetCount(2);
			battingDispRecord_ballPos_[0].Set(GetBall().pos_);
		}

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
		//得点が入るか: 3アウトの後、勝負が決まった後(最終回以降の裏で後攻がリード)は入らない
		public bool Is_addScoreAble(){
			if(paramI_[PARAMI_GAMEEND] != 0 || GetCount(2) >= 3){
				return false;
			}
			return !(Get_inning() >= GAME_INNING_NUM - 1 && Get_inningTern() == 1 && GetScoreSum(1) > GetScoreSum(0));
		}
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
		//スキップ中(DIGESTSTATE_DATA が 1 の状態: 選手は目的地へ瞬間移動)
		public bool IsDigest_shortCut(){
			return IsDigest() && DIGESTSTATE_DATA[digestP_[0]][0] == 1;
		}
		public void Finish_digestSkipMode(){
			if(IsDigest_shortCut()){
				ChangeDigestState(0);
			}
		}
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
		//演出を進める: gameManager_effect_ は待ちの後 time フレーム、effP_ [0]揺れ [1]カウンタ [2]結果スライド [3]カウンタ [4][5]位置
		public void Update_gameManager_effect(){
			for(int i = gameManager_effect_.Size() - 1;i >= 0;i--){
				int[] eff = gameManager_effect_.ElementAt(i);
				if(eff[1] > 0){
					eff[1]--;
					continue;
				}
				eff[5]++;
				if(eff[5] >= eff[2]){
					gameManager_effect_.RemoveElementAt(i);
				}
			}
			if(effP_[0] != 0){
				effP_[1]++;
				if(effP_[1] >= EFFP_SHAKESTATE_TIME[effP_[0]]){
					effP_[0] = 0;
				}
			}
			if(effP_[2] != 0){
				effP_[3]++;
				if(effP_[3] >= EFFP_RESULTSLIDESTATE_TIME[effP_[2]]){
					effP_[2] = 0;
				}
			}
		}
		public void Change_effResultSlideState(int state, int x, int y){
			effP_[2] = state;
			effP_[3] = 0;
			effP_[4] = x;
			effP_[5] = y;
		}
		//結果メッセージ(Get_digestResultMsg が読む): [0]種類 [1]守備位置 [2]塁 [10]打点 [11]チーム [12]選手uid
		public void Regist_digestResultMsg(int type, int pos, int baseId, Player player){
			int[] msg = New_digestResultMsg(type, player);
			msg[1] = pos;
			msg[2] = baseId;
			msg[10] = batterResultP_[10];
			digestResultMsgList_.Add(msg);
		}
		//フキダシのメッセージ(種類25): [13]exec [14]話し手(1審判 2監督) [15]フキダシ [16]セリフ [17]声
		public void Regist_digestResultMsg_fukidashi(int speaker, int fukidashi, int dialog, int voice, Player player, bool exec){
			int[] msg = New_digestResultMsg(25, player);
			msg[13] = exec ? 1 : 0;
			msg[14] = speaker;
			msg[15] = fukidashi;
			msg[16] = dialog;
			msg[17] = voice;
			digestResultMsgList_.Add(msg);
		}
		private int[] New_digestResultMsg(int type, Player player){
			int[] msg = new int[18];
			msg[0] = type;
			msg[11] = player != null ? player.paramI_[1] : 0;
			msg[12] = player != null ? player.paramI_[2] : -1;
			return msg;
		}

		//------------------------- 応援 -------------------------
		//応援団: 席 ASSISTSEAT_TIME (0座る 1立つ 2立っている 3座る途中)、応援 ASSISTCHHER_TIME (2ジャンプ 3小ジャンプ)
		private int assistCheerFukidashi_;	//ASSIST_CHEER_FUKIDASHI の行
		public void Init_assistCheer(){
			paramI_[PARAMI_ASSISTSEAT_STATE] = 0;
			paramI_[PARAMI_ASSISTSEAT_STATECNT] = 0;
			paramI_[PARAMI_ASSISTCHEER_STATE] = 0;
			paramI_[PARAMI_ASSISTCHEER_STATECNT] = 0;
			assistCheerFukidashi_ = 0;
		}
		public void Update_assistCheer(){
			paramI_[PARAMI_ASSISTCHEER_STATECNT]++;
			int cheerTime = ASSISTCHHER_TIME[paramI_[PARAMI_ASSISTCHEER_STATE]];
			if(cheerTime != -1 && paramI_[PARAMI_ASSISTCHEER_STATECNT] >= cheerTime){
				paramI_[PARAMI_ASSISTCHEER_STATE] = 0;
				paramI_[PARAMI_ASSISTCHEER_STATECNT] = 0;
				if(paramI_[PARAMI_ASSISTSEAT_STATE] == 2){
					paramI_[PARAMI_ASSISTSEAT_STATE] = 3;
					paramI_[PARAMI_ASSISTSEAT_STATECNT] = 0;
				}
			}
			paramI_[PARAMI_ASSISTSEAT_STATECNT]++;
			int seatTime = ASSISTSEAT_TIME[paramI_[PARAMI_ASSISTSEAT_STATE]];
			if(seatTime != -1 && paramI_[PARAMI_ASSISTSEAT_STATECNT] >= seatTime){
				paramI_[PARAMI_ASSISTSEAT_STATE] = (paramI_[PARAMI_ASSISTSEAT_STATE] + 1) % ASSISTSEAT_TIME.Length;
				paramI_[PARAMI_ASSISTSEAT_STATECNT] = 0;
			}
		}
		public void Regist_assistCheer(int cheerState, int fukidashi){
			Regist_assistCheer(cheerState, fukidashi, 0);
		}
		public void Regist_assistCheer(int cheerState, int fukidashi, int wait){
			paramI_[PARAMI_ASSISTCHEER_STATE] = cheerState;
			paramI_[PARAMI_ASSISTCHEER_STATECNT] = -wait;
			assistCheerFukidashi_ = fukidashi;
			if(paramI_[PARAMI_ASSISTSEAT_STATE] == 0 || paramI_[PARAMI_ASSISTSEAT_STATE] == 3){
				paramI_[PARAMI_ASSISTSEAT_STATE] = 1;
				paramI_[PARAMI_ASSISTSEAT_STATECNT] = 0;
			}
		}

		//------------------------- 監督指示、カメラ -------------------------
		//監督の指示ボタン: 試合中の投球前(打者の準備から投手の準備まで)
		public bool Is_matchScene_dispTouchButton(){
			return IsState(6) && !IsDigest() && paramI_[2] >= 3 && paramI_[2] <= 7;
		}
		//予約した指示の画面に移れる(ボタンが出ていて、試合画面が一番上)
		public bool Is_matchScene_moveInstructionWindow(){
			return Is_matchScene_dispTouchButton() && bririlin.unity.form.FormManager.GetInstance().GetTopForm() == apdat_.frmBaseballMatch_;
		}
		//監督指示の画面へは移らない(例外を投げる)
		public void Proc_matchScene_moveInstructionWindow(){
			throw new NotImplementedException();
		}
		//HUD・タッチメニューの操作
		public void Update_matchInfo(int type, int value){
			if(type == MATCHINFO_TYPE_CHANGEMODE){
				Change_cameraMoveType(IsCameraMoveAuto() ? MATCHINFOTYPE_MANUAL : MATCHINFOTYPE_AUTO);
			}else if(type == MATCHINFO_TYPE_FASTMODE){
				paramI_[PARAMI_FASTMODE] = (paramI_[PARAMI_FASTMODE] + 1) % MATCHINFOFASTMODE_DATA.Length;
			}else if(type == MATCHINFO_TYPE_MOVESCENE_MATCH){
				ChangeDigestState(0);
				apdat_.frmBaseballMatch_.ChangeState(20);
			}else if(type == MATCHINFO_TYPE_MOVESCENE_DIGEST){
				ChangeDigestState(1);
				apdat_.frmBaseballMatch_.ChangeState(23);
			}else{
				//選手情報・試合中メニュー・監督指示の画面へは移らない(例外を投げる)
				throw new NotImplementedException();
			}
		}
		//1フレームに進める回数
		public int Get_fastModeUpdateNum(){
			return MATCHINFOFASTMODE_DATA[paramI_[PARAMI_FASTMODE]];
		}
		public void Change_cameraMoveType(int type){
			paramI_[PARAMI_CAMERAMOVETYPE] = type;
		}
		public bool IsCameraMoveAuto(){
			return paramI_[PARAMI_CAMERAMOVETYPE] == MATCHINFOTYPE_AUTO;
		}
	}
}
