// GameManager

using UnityEngine;
using System;
using bririlin;
using bririlin.unity;
using bririlin.unity.util;
using bririlin.unity.m3d4;
using bririlin.unity.m3d4.util3d;
using cfg;
using game;
using game_soccer;

namespace game_baseball{
public partial class GameManager
{
	//------------------------- updateのメイン処理分岐 -------------------------

	public void Update_p11_matchMain(){
	    // These per-frame helpers run before the step branch on every frame of the match, whatever
	    // step is active, so base occupancy, stocked scores, position edits, scoring and cheering
	    // are current before a step reads them.
	    Update_baseOn();
	    Update_stockScoreList();
		Update_edit_changePosition(false);
		Update_getScore();
	    Update_assistCheer();

		// The reserved instruction window opens only outside digest skipping, only when the
		// reservation flag equals 1, and only if the check still allows the move; the flag is
		// cleared again in ChangeInningTern.
		if(IsDigest() == false && 							//ﾀﾞｲｼﾞｪｽﾄｽｷｯﾌﾟ中には呼ばない
			paramI_[PARAMI_RESERVE_INSTRUCTION] == 1 &&		//登録されていたら
			Is_matchScene_moveInstructionWindow())			//呼んだ時点で、既に遷移済みでないことを確認
		{
			Proc_matchScene_moveInstructionWindow();
		}

		// 初期状態
		if(paramI_[2] == 0){
			// Steps 0, 1 and 2 each run their initialiser once and advance in the same frame, so
			// the next frame already runs the following step.
			Init_match();
			ChangeStep(1);
			
		// 先攻or後攻決定〜開始
		}else if(paramI_[2] == 1){
			Init_inning();
			ChangeStep(2);
			
		// バッター決定〜座標へのマウスカーソル移動
		}else if(paramI_[2] == 2){
			Init_batter();
			ChangeStep(3);

			//エディタ機能テスト
			if(MyConfig.DEBUG_CHMODE_MATCH_CH_SAVELOAD){
			    SerializeMatchData(0);
			}
			//エディタ機能テストここまで
			
		// コマンド対応なし
		}else if(paramI_[2] == 3){
			// Step 3 prepares a new pitch. It restarts the offence's batting, opens a batter
			// result, zeroes the counters in paramI_[10] and paramI_[9], and clears bits 16, 32
			// and 64 of the ball's paramI_[18]. Bit 32 is tested later in step 14 and in
			// Update_camera.
			Team offenceTeam = GetOffenceTeam();
			offenceTeam.Start_batting_reMatch();
			Set_batterResult_start();
			paramI_[10] = 0;
			paramI_[9] = 0;
			Ball ball = GetBall();
			ball.paramI_[18] = BitUtil.Off(ball.paramI_[18], 16);
			ball.paramI_[18] = BitUtil.Off(ball.paramI_[18], 32);
			ball.paramI_[18] = BitUtil.Off(ball.paramI_[18], 64);
			ChangeStep(4);
			
	    // 守備陣形準備中
		}else if(paramI_[2] == 4){
	        // In digest shortcut mode the batter is snapped onto its spot so the wait ends at
	        // once. IsRunnerSetUpFinish always returns true, so only the batter decides when step
	        // 5 begins.
	        if(IsDigest_shortCut()){
	            Proc_batterSetUpFinish();
	            Proc_runnerSetUpFinish();
	        }
	        if(IsBatterSetUpFinish() && IsRunnerSetUpFinish()){
	            ChangeStep(5);
	        }
			
	    // 守備陣形到着
		}else if(paramI_[2] == 5){
	        if(IsDigest_shortCut()){
	            Proc_deffenceMainSetUpFinish();
	        }
			// The defence must stay in position for 10 consecutive frames of this branch, because
			// any frame with a fielder out of place resets paramI_[3] to 0. If fielders arrive on
			// frame 1 and hold, paramI_[3] reaches 10 on frame 10 and step 6 starts. Digest
			// shortcut skips the wait.
			if(IsDeffenceMainSetUpFinish()){
	            paramI_[3]++;
	            if(paramI_[3] >= 10 || IsDigest_shortCut()){
	                ChangeStep(6);
	            }
			}else{
	            paramI_[3]=0;
	        }

	    // ランナーが走っていないかチェック
		}else if(paramI_[2] == 6){
	        // ChangeStep runs before the steal update. If Update_stealBaseAct changes the step
	        // itself, that later change is the one that remains.
	        ChangeStep(7);
	        digestP_[5] = 0;
	        GetOffenceTeam().Update_stealBaseAct();

	    // コントロール中
		}else if(paramI_[2] == 7){
	        // Display record 0 is saved only while the ball is held by a pitcher whose paramI_[6]
	        // equals 17.
	        if(GetBall().havePlayer_ != null){
	            Player pitcher = GetBall().havePlayer_;
	            if(pitcher.IsPitcher() && pitcher.paramI_[6] == 17){
	                Save_battingDispRecord(0);
	            }
	        }

	    // コントロール完了
		}else if(paramI_[2] == 8){
	        Save_battingDispRecord(1);
		    
        // コントロール反応完了
		}else if(paramI_[2] == 9){
	        Save_battingDispRecord(2);
	        
        // キャッチャーがバッターの近くに移動
		}else if(paramI_[2] == 10){
	        // Display record 3 is saved while paramI_[3] is below 30. At counter 1 the catcher in
	        // slot 0 gets match record 11 added once. At 20 the out and referee call 7 fire on the
	        // same frame, because chStateCnt2 equals chStateCnt1. From 30 on the step is 18.
	        if(paramI_[3] < 30){
	            Save_battingDispRecord(3);
	        }
	        if(paramI_[3] == 1){
	            Player catcher = GetDeffenceTeam().deffencePlayerAry_[0];
	            catcher.GetPlayerData().AddMatchRecord(11, 1);
	        }
	        int chStateCnt1 = 20;
	        int chStateCnt2 = chStateCnt1;
	        int chStateCnt3 = chStateCnt1+10;
	        if(paramI_[3] == chStateCnt1){
	            GetDeffenceTeam().Proc_out(5, -1, GetOffenceTeam().GetBatter());
	        }
	        if(paramI_[3] == chStateCnt2){
	            Call_referee(7, GetBall().pos_);
	        }
	        if(paramI_[3] >= chStateCnt3){
	            ChangeStep(18);
	        }

		// フォアボール 打者思考中 かつ 打者ランダンがキャンセルされた
		}else if(paramI_[2] == 11 || paramI_[2] == 13){
	        // Steps 11 and 13 share this branch. Step 11 selects referee call 8, digest result 12
	        // and the pitcher reaction. Step 13 selects call 9 and result 13. Everything under
	        // counter 1 happens once per entry, because ChangeStep resets paramI_[3].
	        if(paramI_[3] < 30){
	            Save_battingDispRecord(4);
	        }
	        if(paramI_[3] == 1){
	            Player catcher = GetDeffenceTeam().deffencePlayerAry_[0];
	            catcher.GetPlayerData().AddMatchRecord(12, 1);
	            int refereeCallId = paramI_[2] == 11 ? 8 : 9;
	            Call_referee(refereeCallId, GetBall().pos_);

	            //ボールカウント
	            Player batter = GetOffenceTeam().GetBatter();
	            int pResult = paramI_[2] == 11 ? 12 : 13;
	            Regist_digestResultMsg(pResult, 0, 0, batter);

	            if(paramI_[2] == 11){
	                int fukidashi = 20;
	                int seb = 20;
	                batter.Regist_charaFukidashi_player(fukidashi, seb);
	                
	                // An offence list of exactly 4 is read as a runner missing through a steal.
	                // The pitcher bubble is 34 when the defence is not in a pinch, otherwise 37 if
	                // a runner is missing and 36 if not.
	                bool isAbsent = GetOffenceTeam().offencePlayerList_.Size() == 4;		//盗塁で誰か抜けた
	                int decideFukidashi = !GetDeffenceTeam().Is_pinch() ? 34 :
	                                        isAbsent ?  37 : 36;
	                GetDeffenceTeam().GetPitcher().Regist_charaFukidashi_player(decideFukidashi);
	                if(GetOffenceTeam().IsUserTeam()){
	                    Regist_assistCheer(2, 2);
	                }
	            }else{
	                int fukidashi = 21;
	                int seb = 5;
	                batter.Regist_charaFukidashi_player(fukidashi, seb);
	            }
	            
	            // The batter is set running here, and each following frame polls
	            // IsFinishFourBallRun until the walk-up run is over.
	            batter.StartRunning();
	            batter.AddScript_changeRunPState(1);
	        }
	        // When the run ends, step 13 returns the ball to defence slot 1, while step 11 leaves
	        // it where it is. The batter result is written here only if the play did not come from
	        // a steal, and the game-end flag is checked after moving to step 18.
	        bool isFinish = GetOffenceTeam().IsFinishFourBallRun();
	        if(isFinish){
	            if(paramI_[2] == 11){
	                // 先頭打者はボールを持ったままにしておく
	            }else if(paramI_[2] == 13){
	                GetDeffenceTeam().deffencePlayerAry_[1].HaveBall(GetBall());
	            }
	            
	            //盗塁移動完了が持っていない場合、結果を登録する
		        //・既にセットされている場合は動かさない(ここで送球されたケース要チェック)
		        //・出塁できなかった場合		(ここ)
		        //・出塁できた場合			(BaseOn)
	            if(Is_deffence_from_stealBase() == false){
		            Set_batterResult_update(3, 
		                                    paramI_[2] == 11 ? 2 : 3);
	            }
	            ChangeStep(18);

				//マッチの終了が必要な場合はフラグを立てておく
				Proc_finishGameEnd(0);
	        }

		// ボール渡し
		}else if(paramI_[2] == 12){
	        // Step 12 waits until the batter's script queue is empty, then moves to step 13.
	        Save_battingDispRecord(5);
	        Player batter = GetOffenceTeam().GetBatter();
	        if(batter.script_.Size() == 0){
	            ChangeStep(13);
	        }

		// 走塁中
		}else if(paramI_[2] == 14){
	        // Step 14 is live running play. Display record 6 is saved only during the first 30
	        // counted frames. At frame 20 a ball with bit 32 set is handed to Proc_foul.
	        if(paramI_[3] < 30){
	            Save_battingDispRecord(6);
	        }
	        
            // カメラが見てる場所とボールの落下位置がズレてたので修正(ホームラン確定状態)
	        if(paramI_[3] == 20 && BitUtil.Check(GetBall().paramI_[18], 32)){
	            Log.Info("■GameManager.cs Update() ﾎﾞｰﾙのFOUL_SKIPでProc_foulを実行");
	            Proc_foul(false);
	        }
	        
	        //走ってる誰か(ボールを持っていない)が送球された先に居なくて
	        //走るのが面倒くさくなったらスキップはアリだけど、走ってるやつがいたらダメ
	        Ball ball = GetBall();
	        // paramI_[10] counts consecutive frames in which a fielder holds the ball inside the
	        // IsInField radius, has no throw target, and every runner is on base. Any other
	        // situation resets it to 0. At 25 the play ends in step 18 with batter result 3, or 4
	        // when the defence came from a steal.
	        if(ball.havePlayer_ != null && IsInField(ball.havePlayer_.pos_)){	//ボールをプレイヤが持っていて守備可能範囲内でのみ
	            object[] outInfoAry = GetDeffenceTeam().GetThrowOutTarget_outInfo();
	            if(outInfoAry != null){
	                paramI_[10] = 0;
	            }else{
	                if(GetOffenceTeam().IsRunnerAllOnBase() == false){
	                	//走ってるやつがいるので退避
	                    paramI_[10] = 0;
	                }else{
	                	//誰も走ってないが送球対象がいない カウントアップ
	                    paramI_[10]++;
	                    if(paramI_[10] >= 25){
	                        ChangeStep(18);
	                        int batterResultValue = 3;
	                        if(Is_deffence_from_stealBase()){
	                            batterResultValue = 4;
	                        }
	                        Set_batterResult_update(batterResultValue, -1);
	                    }
	                }
	            }
	        }else{
	                paramI_[10] = 0;
	        }

            // 走塁完了
			if(GetOffenceTeam().offencePlayerList_.Size() == 0 && batterResultP_[12] == 0){
				ChangeStep(17);
				Set_batterResult_update(3, 0);
				Proc_finishGameEnd(0);
			// ターン交代移行
            }else if(IsDeffenceStep(4) == false && GetOffenceTeam().offencePlayerList_.Size() == 0 && GetBall().havePlayer_ == null){
                GetDeffenceTeam().deffencePlayerAry_[1].HaveBall(GetBall());
                ChangeStep(18);
            }
            
		// ボール渡し 完了後
		}else if(paramI_[2] == 15){
	        // Step 15 needs the batter ready, which accepts a missing batter in this step, and the
	        // defence in place. It also needs paramI_[3] to be at least 30 unless the digest
	        // shortcut is on.
	        if(IsDigest_shortCut()){
	            Proc_batterSetUpFinish();
	            Proc_deffenceMainSetUpFinish();
	        }
	        if(IsBatterSetUpFinish() && IsDeffenceMainSetUpFinish()){
	            if(IsDigest_shortCut() || paramI_[3] >= 30){
	                GetDeffenceTeam().deffencePlayerAry_[1].HaveBall(GetBall());
	                ChangeStep(18);
	            }
	        }
	        
		// アウト後
		}else if(paramI_[2] == 16){
			// Step 16 waits until no offence player remains, then records batter result (3, 1) and
			// checks for game end.
			if(GetOffenceTeam().offencePlayerList_.Size() == 0){
				ChangeStep(17);
				Set_batterResult_update(3, 1);
				Proc_finishGameEnd(0);
			}
	        
		}else if(paramI_[2] == 17){
	        // Step 17 waits only for the defence to reach its positions before returning the ball
	        // to slot 1.
	        if(IsDeffenceMainSetUpFinish()){
	            GetDeffenceTeam().deffencePlayerAry_[1].HaveBall(GetBall());
	            ChangeStep(18);
	        }
	        
		// アウト状態
		}else if(paramI_[2] == 18){

		// アウト
		}else if(paramI_[2] == 19){
			// Step 19 ends digest skip mode at counter 1 and queues the turn-change referee call
			// at 20. At 30 it enters step 20 with the ball placed on base 0's position.
			if(paramI_[3] == 1){
				Finish_digestSkipMode();
			}
			int chStateCnt1 = 20;
			int chStateCnt2 = chStateCnt1+10;
			if(paramI_[3] == chStateCnt1){
				Add_callReferee_ternChange();
			}else if(paramI_[3] >= chStateCnt2){
				ChangeStep(20);
				GetBall().pos_.Set(Map.GetPosFromBase(0));
			}

	        
		}else if(paramI_[2] == 20){
		    // Step 20 has two phases kept in paramI_[4]. Phase 0 waits for the offence alone.
		    // Phase 1 waits for both teams, passing phase 1 to their checks. Only then does the
		    // turn flip, and bit 2 and FLAG_DISP_SCOREBOARD are set in paramI_[12].
		    if(paramI_[4] == 0){
		        if(GetOffenceTeam().IsFinish_ternChangeMove(paramI_[4])){
		            paramI_[4] = 1;
		        }
			}else if(GetOffenceTeam().IsFinish_ternChangeMove(paramI_[4]) && GetDeffenceTeam().IsFinish_ternChangeMove(paramI_[4])){
				ChangeInningTern();
				GetDeffenceTeam().deffencePlayerAry_[1].HaveBall(GetBall());
				//ターン交代時の盗塁を抑制
				paramI_[12] = BitUtil.On(paramI_[12], 2);
				ChangeStep(18);
				paramI_[12] = BitUtil.On(paramI_[12], FLAG_DISP_SCOREBOARD);
			}
			
		//試合終了時
		}else if(paramI_[2] == 21){
			if(paramI_[3] == 1){
				Finish_digestSkipMode();
			}
		    // Step 21 calls game set when the counter equals the first timing value. The else-if
		    // means the result window cannot open on that same frame. In digest mode the window
		    // threshold drops to 10, and the window also needs CheckKeyRepeat(1048576) to return
		    // true.
		    int chCountRef = STEP_MAIN_P50_GAMESET_PRIPARE_TIME[0];
		    int chCount = STEP_MAIN_P50_GAMESET_PRIPARE_TIME[1];
		    if(IsDigest()){
		        chCount = 10;
		    }
		    if(paramI_[3] == chCountRef){
		        Call_referee(11, GetBall().pos_);
		    }else if(paramI_[3] >= chCount){
		        bool isExec = true;
		        if(IsDigest() && canvas_.CheckKeyRepeat(1048576) == false){
		            isExec = false;
		        }
		        if(isExec){
			        Push_matchResultWindow();

			        data.PlayerData.End_matchAuraAll();
			        
			        // Only a formal tournament gets the match outcome passed to its battle update.
			        data.TournamentData tournamentData = udat_.Get_matchTournamentData();
			        if(tournamentData.IsTournamentFormal())
			        {
						tournamentData.Proc_updateTournamentBattle(IsUserWinMatch());
			        }
				}
		    }
		    
		}

	    // Every team updates and the camera moves after the step branch, on every frame of the
	    // match.
	    for(int i=0; i<teams_.Length; i++){
	        teams_[i].Update();
	    }
		
		Update_camera();
	}

	public void Update_p50_miniGame_init()
	{
		// The mini-game starts with one newly generated car at the origin, then switches to state
		// 8; ChangeState resets the sub-counters.
		Player car = Generate_car();
		car.pos_.Set(0,0,0);
		ChangeState(8);
	}

	public void Update_p51_miniGame_main()
	{
		// Only when paramI_[1] equals 1 is the first car moved to position 0; ChangeState sets
		// paramI_[1] to 0 on entry.
		if(paramI_[1] == 1)
		{
			carList_.ElementAt(0).pos_.Set(Map.GetPosFromPosition(0));
		}

		for(int i=0 ; i<carList_.Size() ; i++)
		{
			Player car = carList_.ElementAt(i);
			car.Update_car();
		}

		// The camera follows the first car by projecting its ground point (height 0) to the screen
		// and using that as both camera position and cursor.
		if(carList_.Size() > 0)
		{
			Player car = carList_.ElementAt(0);
			carShadowPos.Set(car.pos_.x_,0,car.pos_.z_);
			GameCamera.ConvertGlobalToScreen(carShadowPos, car.screen_pos);
			GameCamera.camera_pos.Set(car.screen_pos[0], car.screen_pos[1], 0);
			GameCamera.camera_cursor_pos.Set(GameCamera.camera_pos);
		}
	}

	public void Update_p60_chFence_init()
	{
		// This mode matches the mini-game except that it enters state 10 and updates cars with
		// Update_car_chFence.
		Player car = Generate_car();
		car.pos_.Set(0,0,0);
		ChangeState(10);
	}

	public void Update_p61_chFence_main()
	{
		if(paramI_[1] == 1)
		{
			carList_.ElementAt(0).pos_.Set(Map.GetPosFromPosition(0));
		}

		for(int i=0 ; i<carList_.Size() ; i++)
		{
			Player car = carList_.ElementAt(i);
			car.Update_car_chFence();
		}

		if(carList_.Size() > 0)
		{
			Player car = carList_.ElementAt(0);
			carShadowPos.Set(car.pos_.x_,0,car.pos_.z_);
			GameCamera.ConvertGlobalToScreen(carShadowPos, car.screen_pos);
			GameCamera.camera_pos.Set(car.screen_pos[0], car.screen_pos[1], 0);
			GameCamera.camera_cursor_pos.Set(GameCamera.camera_pos);
		}
	}
	
	/// <summary>
	/// paramI_[0] holds the state and paramI_[1] to paramI_[4] its sub-counters, and all of them
	/// restart at 0. Defence step fields 5 and 6 are left unchanged. State 2 runs stadium init
	/// after the reset.
	/// </summary>
	public void ChangeState(int state){
		paramI_[0] = state;
		paramI_[1] = 0;
		paramI_[2] = 0;
		paramI_[3] = 0;
		paramI_[4] = 0;
		if(state == 2){
			Init_p02_stadium();
		}
		
	}
	public bool IsState(int chState){
		return paramI_[0] == chState;
	}
	
	/// <summary>
	/// paramI_[2] holds the step, paramI_[3] its frame counter and paramI_[4] its phase. Entering
	/// step 8 also clears paramI_[11], and entering step 14 starts defence step 1.
	/// </summary>
	public void ChangeStep(int step){
		paramI_[2] = step;
		paramI_[3] = 0;
		paramI_[4] = 0;
		if(step == 8){
	        paramI_[11] = 0;
		}else if(step == 14){
		    ChangeDeffenceStep(1);
		}
	}
	public int GetStep(){
		return paramI_[2];
	}
	public bool IsStep(int chStep){
		return paramI_[2] == chStep;
	}
	/// <summary>
	/// With the step at 7, IsUnderStep(7, true) returns true and IsUnderStep(7, false) returns
	/// false.
	/// </summary>
	public bool IsUnderStep(int chStep, bool isChValueInclude){
		if(isChValueInclude){
			return paramI_[2] <= chStep;
		}
		
		return paramI_[2] <  chStep;
	}

	public void ChangeDeffenceStep(int deffenceStep){
		// paramI_[5] holds the defence step and paramI_[6] its counter, which restarts at 0 on
		// each change.
		paramI_[5] = deffenceStep;
		paramI_[6] = 0;
	}
	public int GetDeffenceStep(){
		return paramI_[5];
	}
	public bool IsDeffenceStep(int chDeffenceStep){
		return paramI_[5] == chDeffenceStep;
	}

	public void CreateMap(){
		game.Map.GameStart();
	}
	
	public void StartMatch(){
		// 主審、塁審を生成
	    for(int i=0; i<4; i++){ 
			Player referee = Generate_referee();
			SetInfo_referee(referee, i);
	    }
	    
	    // 次の回
		Proc_nextInning();
		// The first inning's offence is prepared before positions are set, and every player's
		// per-match records are then zeroed.
		Set_positionPos();

		//プレイヤー　今日の記録クリア
		foreach(data.PlayerData playerData in apdat_.playerData_){
		    //マッチごとの記録
		    for(int i=0 ; i<playerData.todayRecord_.Length ; i++){
	            playerData.todayRecord_[i] = 0;
		    }
		    
		    //複数回にわたって使用する記録
		    if(playerData.todayRecord_aryList_.Size() > 0){
		        playerData.todayRecord_aryList_.RemoveAllElements();
		    }
		}
        
	}
	
	public void Proc_nextInning(){
	    Proc_changeOffence();
	}
	
	public void Proc_changeOffence(){
	    GetOffenceTeam().InitOffenceTern();
	}

	public void Set_positionPos(){
	    for(int i=0 ; i<teams_.Length ; i++){
	        Team team = teams_[i];
	        team.Test_setPositionPos();
	        team.Test_setInitParam_sebAndDirect();
	    }
	    
	    // The ball is generated after the teams are placed, and the catcher in slot 0 is scripted
	    // to catch it by its uid.
	    Ball ball = Generate_ball();
	    Player catcher = GetDeffenceTeam().deffencePlayerAry_[0];
	    catcher.AddScript_catchBall(ball.paramI_[1]);
	}
	
	/// <summary>
	/// The uid is the smallest non-negative value not yet used in ballList_, found by rescanning
	/// the list for each candidate. With uids 0, 1 and 3 present, the new ball gets 2.
	/// </summary>
	public Ball Generate_ball(){
		Ball ball = new Ball();
		int newUid = 0;
		while(true){
			bool isAllReady = false;
			
			for(int i=0; i<ballList_.Size(); i++){
				var dBall = ballList_.ElementAt(i);
				if(dBall.paramI_[1] == newUid){
					isAllReady = true;
					break;
				}
			}
			
			if(isAllReady == true){
				newUid++;
			}else{
				break;
			}
		}
		ball.paramI_[1] = newUid;
		ballList_.Add(ball);
		
		return ball;
	}

	public void RemoveAllBall(){
		if(ballList_.Size() > 0){
			ballList_.RemoveAllElements();
		}
	}

	/// <summary>
	/// When no ball has that uid, this logs and returns null.
	/// </summary>
	public Ball GetBallFromUid(int ballUid)
	{
		for(int i=0 ; i<ballList_.Size() ; i++){
			Ball ball = ballList_.ElementAt(i);
		    if(ball.paramI_[1] == ballUid){
		        return ball;
		    }
		}
		Log.Info("■GameManager.cs GetBallFromUid() ★★★ error ballUidのballが見つかりません ballUid = "+ ballUid);
		return null;
	}
	
	/// <summary>
	/// The first list element counts as the current ball. With an empty list the result is null.
	/// </summary>
	public Ball GetBall(){
		if(ballList_.Size() == 0){
			return null;
		}
		return ballList_.ElementAt(0);
	}

	public Vector3D Get_cameraInitPos(){
	    // ex = 100 + (B0 + B1) * 30 and ey = -15 + (B1 - B0) * 15, where B is COAT_BASEPOINT. For
	    // B0 = 2 and B1 = 3 that gives ex = 250 and ey = 0. INIT_CAMERA_POS receives the truncated
	    // values that Update_camera later moves toward. The returned vector is a shared field,
	    // rewritten on each call.
	    float ex = 100 + Map.COAT_BASEPOINT[0]*60/2 + Map.COAT_BASEPOINT[1]*60/2;
	    float ey =  -15 + -Map.COAT_BASEPOINT[0]*30/2 + Map.COAT_BASEPOINT[1]*30/2;
		cameraInitPos.Set(ex, ey, 0);
		
	    INIT_CAMERA_POS[0] = (int)ex;
	    INIT_CAMERA_POS[1] = (int)ey;
		return cameraInitPos;
	}

	public Vector3D Get_stadiumAround_cameraPos(int stadiumAround_posType){
	    stdiumAroundPos.Set(Get_cameraInitPos());
				                                                        
	    // Type 0 keeps the initial camera position. Type 1 uses the scoreboard watch point shifted
	    // 130 in x. Any other type falls back to the initial position.
	    if(stadiumAround_posType == 0){
				                                                        
	    }else if(stadiumAround_posType == 1){
	        stdiumAroundPos.Set(Map.scoreBoadWatch_spos_[0], Map.scoreBoadWatch_spos_[1], 0);
	        stdiumAroundPos.x_ += 130; 
	        stdiumAroundPos.y_ += 0;        
	    }
	    
	    return stdiumAroundPos;
	}

	//攻守の入れ替えが行われた後なら、0がoffence, 1がdeffence
	public Team GetDeffenceTeam(){
		return GetDeffenceTeam(false);
	}
	
	public Team GetDeffenceTeam(bool isDigest){
		// The inning turn indexes teams_: with turn 0 the offence is teams_[0] and the defence
		// teams_[1]. This only works while the turn is 0 or 1.
		return teams_[(1-Get_inningTern(isDigest))];
	}
	
	public Team GetOffenceTeam(){
		return GetOffenceTeam(false);
	}
	
	public Team GetOffenceTeam(bool isDigest){
		return teams_[Get_inningTern(isDigest)];
	}

	//ターン交代
	public void ChangeInningTern(){
		// The turn flips between 0 and 1, and the inning number grows only when the turn returns
		// to 0, so once per full inning. Outs are reset, every team is told of the change, and
		// stocked scores and the reserved instruction flag are cleared.
		Set_inningTern(1-Get_inningTern());
		if(Get_inningTern() == 0){
			Add_inning(1);
		}
		SetCount(2/*OUTCOUNT*/,0);	//0死
		for(int i=0; i<teams_.Length; i++){
			teams_[i].ChangeInningTern();
		}

		Clear_stockScoreList();
	    paramI_[PARAMI_RESERVE_INSTRUCTION] = 0;	    //ターン交代ごとにリセット
		if(MyConfig.DEBUG_CMD){
			Log.Info("■GameManager.cs ChangeInningTern() 盗塁数のログアウト, team1 = "+teams_[0].paramI_[Team.PARAMI_STEALBASE_SUCCESS_NUM]+"-"+teams_[0].paramI_[Team.PARAMI_STEALBASE_FAIL_NUM]
														+", team2 = "+teams_[1].paramI_[Team.PARAMI_STEALBASE_SUCCESS_NUM]+"-"+teams_[1].paramI_[Team.PARAMI_STEALBASE_FAIL_NUM]);
		}
	}

	public void Update_camera(){
	    // 逆方向のバンドホームランは自動カメラ移動しない
		if(IsCameraMoveAuto() && BitUtil.Check(GetBall().paramI_[18], 32)){
		    return;
		}
		
		// In steps up to 7, steps 15 and 16 after 30 frames, and steps 17 and 18, the auto camera
		// moves toward INIT_CAMERA_POS. Steps 15 to 18 use rate 6.5 and earlier steps use 1. Until
		// the goal is reached once, which sets paramI_[14] to 1, every move uses 6.5. ChangeStep
		// does not reset paramI_[14].
		if(IsUnderStep(7, true) ||
			(IsStep(15) && paramI_[3] >= 30) ||
			(IsStep(16) && paramI_[3] >= 30) ||
	        IsStep(17) ||
	        IsStep(18)){
			if(IsCameraMoveAuto()){
				float rate = (IsStep(15) || IsStep(16) ||
						            IsStep(17) || IsStep(18)) ? 6.5f : 1f;
		        if(paramI_[14] == 0){
		            rate = 6.5f;
		        }
				bool isRet = apdat_.camera.Update_autoMoveToGoalPos(INIT_CAMERA_POS, rate);
				if(isRet){
				    paramI_[14] = 1;
				}
			}
		}else if(IsStep(14) && IsCameraMoveAuto()){
	        Ball ball = GetBall();
	        
			if(IsStep(18)){
		        GameCamera.ConvertGlobalToScreen(Map.POSITION_BASEPOS[0], potisionPitcerSpos);
		        ball.posShadow_.Set(ball.pos_.x_, 0, ball.pos_.z_);
		        GameCamera.ConvertGlobalToScreen(ball.posShadow_, Ball.screen_pos);
				apdat_.camera.Update_autoMoveToGoalPos_dispBasePos(potisionPitcerSpos, Ball.screen_pos);
			}else{
		        // The ball's ground point is clamped to the map rectangle, 100 units per map chip,
		        // before it is projected. With 12 chips per row, x is held between 0 and 1200.
		        Ball.global_pos.Set(ball.pos_.x_, 0, ball.pos_.z_);
                if(Ball.global_pos.x_ < 0) {Ball.global_pos.x_ = 0;}
                if(Ball.global_pos.x_ > apdat_.mapchipMatch_[0].Length*100) {Ball.global_pos.x_ = apdat_.mapchipMatch_[0].Length*100;}
                if(Ball.global_pos.z_ < 0) {Ball.global_pos.z_ = 0;}
                if(Ball.global_pos.z_ > apdat_.mapchipMatch_.Length*100) {Ball.global_pos.z_ = apdat_.mapchipMatch_.Length*100;}
		        GameCamera.ConvertGlobalToScreen(Ball.global_pos, Ball.screen_pos);
				apdat_.camera.Update_chaseBallAuto(Ball.screen_pos);
	        }
		}
	}
	
	public bool IsInField(Vector3D pos){
	    // A point is in field when it lies closer to position 1's base point than 1.1 times the
	    // distance from position 3 to position 1. If that distance is 100, the limit is 110.
	    float len = GameUtil.GetLenFrom2Pos(pos, Map.POSITION_BASEPOS[1]);
	    float chLen = GameUtil.GetLenFrom2Pos(Map.POSITION_BASEPOS[3], Map.POSITION_BASEPOS[1])*1.1f;
	    if(len < chLen){
	        return true;
	    }
	    return false;
	}

	public bool IsOutField(Vector3D pos){
		return !IsInField(pos);
	}
	
	public bool IsInFieldPosition(int positionId){
		//ネットと場外の位置を除いて守備に加われる
		if(positionId == 6 || positionId == 7 || positionId == 8){
			return false;
		}
		return true;
	}

	public bool IsBatterSetUpFinish(){
	    Team offence = GetOffenceTeam();
	    Player batter = offence.GetBatter();
		bool isAllReady = false;
		if(batter != null){
		    // The batter's goal is position 10 for a left-handed player and 9 otherwise, and the
		    // batter counts as arrived within 5 units. In step 15 a missing batter also counts as
		    // ready. In other steps the batter must exist, have arrived and have an empty script
		    // queue.
		    batter.goalPos_.Set(batter.IsLeftHandPlayer() ? Map.GetPosFromPosition(10) : Map.GetPosFromPosition(9));
			float len = GameUtil.GetLenFrom2Pos(batter.goalPos_, batter.pos_);
			if(len < 5){
				isAllReady = true;
			}
		}
	    
	    if(IsStep(15)){
			if(batter == null || isAllReady){
				return true;
			}
	    }else{
			if(isAllReady == false){
				return false;
			}
			if(batter != null && batter.script_.Size() == 0){
			    return true;
			}
	    }

		return false;
	}
	
	public void Proc_batterSetUpFinish(){
	    Team offence = GetOffenceTeam();
	    Player batter = offence.GetBatter();
		if(batter != null){
		    batter.goalPos_.Set(batter.IsLeftHandPlayer() ? Map.GetPosFromPosition(10) : Map.GetPosFromPosition(9));
            batter.pos_.Set(batter.goalPos_);
		}
	}
	
	public bool IsRunnerSetUpFinish(){
	    // This always reports ready, and Proc_runnerSetUpFinish does nothing.
	    return true;
	}

	public void Proc_runnerSetUpFinish(){
	}

	public bool IsDeffenceMainSetUpFinish(){
	    Team deffence = GetDeffenceTeam();
		bool isNotFinish = false;
		// The defence is ready only when every non-null fielder is within 5 units of the position
		// for its slot index. Empty slots are skipped, so an all-null array counts as ready.
		for(int i=0; i<deffence.deffencePlayerAry_.Length; i++){
		    Player deffencePlayer = deffence.deffencePlayerAry_[i];
		    if(deffencePlayer == null){
		        continue;
		    }
		    Vector3D positionPos = deffence.GetDeffencePositionPos(i);
			float len = GameUtil.GetLenFrom2Pos(deffencePlayer.pos_, positionPos);
			if(len >= 5){
				isNotFinish = true;
				break;
			}
		}
		return !isNotFinish;
	}

	public void Proc_deffenceMainSetUpFinish(){
	    Team deffence = GetDeffenceTeam();
		for(int i=0; i<deffence.deffencePlayerAry_.Length; i++){
		    Player deffencePlayer = deffence.deffencePlayerAry_[i];
		    if(deffencePlayer == null){
		        continue;
		    }
		    Vector3D positionPos = deffence.GetDeffencePositionPos(i);
		    deffencePlayer.pos_.Set(positionPos);
		}
	}

	public void Update_baseOn(){
		// Flags are cleared and rebuilt each frame, so isBaseOn_[i] is true only while some
		// defence fielder is on base i. Slots are not null-checked here, so every fielder slot
		// must hold a player.
		for(int i=0; i<isBaseOn_.Length; i++){
			isBaseOn_[i] = false;
		}
	    
	    Team deffence = GetDeffenceTeam();
	    for(int i=0; i<isBaseOn_.Length; i++){
			bool hit = false;
	        for(int j=0; j<deffence.deffencePlayerAry_.Length; j++){
		        if(deffence.deffencePlayerAry_[j].IsOnBase(i)){
					hit = true;
					break;
				}
	        }
			if(hit){
				isBaseOn_[i] = true;
			}
	    }
	}

	public int[] GetMoveDirect(Vector3D oldPos, Vector3D pos){
		//オートカメラ終了位置を取得
		GameCamera.ConvertGlobalToScreen(oldPos, screen_pos1);
		//移動先の座標を取得
		nextPos.x_ = oldPos.x_ + (pos.x_-oldPos.x_)*20;
		nextPos.y_ = 0;
		nextPos.z_ = oldPos.z_ + (pos.z_-oldPos.z_)*20;
		GameCamera.ConvertGlobalToScreen(nextPos, screen_pos2);
		
		if(screen_pos1[0] == screen_pos2[0] && screen_pos1[1] == screen_pos2[1]){
			return null;
		}
		
		//移動の方向性を導く
		int degree = GameUtil.GetDegressFromVec(screen_pos2[0]-screen_pos1[0], screen_pos2[1]-screen_pos1[1]);
		// After the angle is remapped, direct8 is the first sector with the angle below 22 + 45i,
		// and direct4 the first quarter below 90 + 90i. For angle 100, direct8 is 2 and direct4 is
		// 1. Angles of 337 and above match no sector, so direct8 stays 0. The returned array is
		// shared and overwritten by each call.
		degree = 360-degree;
		degree = (degree+90+360)%360;
		int direct8 = 0;
		int direct4 = 0;
		for(int i=0 ; i<8 ; i++){
		    int chValue = (22+45*i);
		    if(degree < chValue){
		        direct8 = i;
		        break;
		    }
		}
		for(int i=0 ; i<4 ; i++){
		    int chValue = (90+90*i);
		    if(degree < chValue){
		        direct4 = i;
		        break;
		    }
		}
		moveDirectAry[0] = direct8;
		moveDirectAry[1] = direct4;
		moveDirectAry[2] = degree;
		
		return moveDirectAry;
	}

	public int GetReverseDirect(int direct){
		// Directions are swapped in pairs: 0 with 3, 1 with 2, 4 with 5 and 6 with 7. Any other
		// value gives 0.
		int ret = 0;
		if(direct == 5){
			ret = 4;
		}else if(direct == 2){
			ret = 1;
		}else if(direct == 7){
			ret = 6;
		}else if(direct == 0){
			ret = 3;
		}else if(direct == 4){
			ret = 5;
		}else if(direct == 1){
			ret = 2;
		}else if(direct == 6){
			ret = 7;
		}else if(direct == 3){
			ret = 0;
		}
		return ret;
	}
	
	public Player Generate_referee(){
		Player referee = new Player();
		// Like Generate_ball, this takes the lowest unused id, kept in refereeP_[3]. The new
		// referee also gets paramI_[5] = 1.
		int newUid = 0;
		while(true){
			bool isAllReady = false;
			for(int i=0; i<refereeList_.Size(); i++){
			    Player dPlayer = refereeList_.ElementAt(i);
			    if(dPlayer.refereeP_[3] == newUid){
			        isAllReady = true;
			        break;
			    }
			}
			
			if(isAllReady){
				newUid++;
			}else{
				break;
			}
		}
		referee.refereeP_[3] = newUid;
		referee.paramI_[5] = 1;
		refereeList_.Add(referee);
		
		return referee;
	}
	
	public Player Generate_car(){
		Player car = new Player();
		// Cars use paramI_[2] as their uid and get paramI_[5] = 3.
		int newUid = 0;
		while(true){
			bool isAllReady = false;
			for(int i=0; i<carList_.Size(); i++){
			    Player dPlayer = carList_.ElementAt(i);
			    if(dPlayer.paramI_[2] == newUid){
			        isAllReady = true;
			        break;
			    }
			}
			
			if(isAllReady){
				newUid++;
			}else{
				break;
			}
		}
		
		car.paramI_[2] = newUid;
		car.paramI_[5] = 3;
		carList_.Add(car);
		Log.Info("■GameManager.cs ");
		
		return car;
	}
	
	public void SetInfo_referee(Player referee, int baseId){
	    // Each referee stands on its base's position with a base-specific offset. Bases 1 and 3
	    // use mirrored x and z offsets of 180 and CH_FOULPOS_X. The base index then replaces the
	    // id from Generate_referee.
	    referee.pos_.Set(Map.POSITION_BASEPOS[BASE_TO_POSITION_ID[baseId]]);
	    if(baseId == 0){
	        referee.pos_.x_ += -70;
	        referee.pos_.z_ += -70;
	    }else if(baseId == 1){
	        referee.pos_.x_ += 180;
	        referee.pos_.z_ += CH_FOULPOS_X;
	    }else if(baseId == 2){
	        referee.pos_.x_ += 90;
	        referee.pos_.z_ += 90;
	    }else if(baseId == 3){
	        referee.pos_.x_ += CH_FOULPOS_X;
	        referee.pos_.z_ += 180;
	    }
	    referee.refereeP_[4] = baseId;
	    referee.refereeP_[3] = baseId;
        referee.ChangeRefereeState(1, 0);
	}
	
	public void Call_referee(int refereeCallId, Vector3D pos){
	    //指定された距離に一番近い主審(塁審を)探す
	    int neerRefereeUid = 0;
	    float neerLen = float.MaxValue;
	    for(int i=0 ; i<refereeList_.Size(); i++){
			Player dPlayer = refereeList_.ElementAt(i);
			float len = GameUtil.GetLenFrom2Pos(dPlayer.pos_, pos);
			if(len < neerLen){
			    neerLen = len;
			    neerRefereeUid = i;
			}
	    }
	    
	    //探した主審に対して、コールを指定
	    Player referee = refereeList_.ElementAt(neerRefereeUid);
	    referee.ChangeRefereeState(2, refereeCallId);
	    // A bubble id of -1 means the call has no bubble. The dialog variant is picked at random
	    // from that bubble's string count, and calls 1, 4, 5, 6, 8 and 9 are not copied into the
	    // digest messages.
	    int fukidashiId = Player.REFEREECALL_FUKIDASHI[refereeCallId];
	    if(fukidashiId != -1){
			int createDialogNum = GameUtil.Random(Player.CF_STR[fukidashiId].Length);
	        int voiceType = Player.REFEREECALL_SEB[refereeCallId];
	        referee.Regist_charaFukidashi(fukidashiId, createDialogNum, 0);
	        bool isDisp = true;	//◎ハードコード
	        if(refereeCallId == 5 || refereeCallId == 6 || refereeCallId == 1 ||        //花火コールはネットで公開しない
	            refereeCallId == 4 || refereeCallId == 8 || refereeCallId == 9){        //イニングナンバーリングロゴ
	            isDisp = false;
	        }
	        if(isDisp){
	            Regist_digestResultMsg_fukidashi(1, fukidashiId, createDialogNum, voiceType, null, false);
	        }
	    }
	    // Logos and sound effects are chosen separately by call id. Calls 3 and 11 start a logo
	    // but play no sound.
	    if(refereeCallId == 0 || refereeCallId == 7){
	        Start_logo(0);
	    }else if(refereeCallId == 10){
	        Start_logo(1);
	    }else if(refereeCallId == 4){
	        Start_logo(2);
	    }else if(refereeCallId == 3){	//タイム
	        Start_logo(3);
	    }else if(refereeCallId == 11){	//ゲームセット
	        Start_logo(5);
	    }
	    int seId = -1;
	    if(refereeCallId == 0 || refereeCallId == 7){	//アウト、アウト3つ
	        seId = 32;
	    }else if(refereeCallId == 10){					//花火
	        seId = 30;
	    }else if(refereeCallId == 4){					//3回の表
	        seId = 31;
	    }else if(refereeCallId == 3 || refereeCallId == 11){   //タイム、ゲームセット
	    }else if(refereeCallId == 6){					//ヒットエンドラン
	        seId = 29;
	    }else if(refereeCallId == 5){					//盗塁
	        seId = 34;
	    }else if(refereeCallId == 1){					//ファーボール
	        seId = 33;
	    }
	    if(seId != -1){
	        apdat_.PlaySe(seId);
	    }
	}
	
	public void Call_manager(int managerCallId, Player player){
	    int fukidashi = 0;
	    int dialog = 0;
	    int audioType = 0;
	    // By default the message is shown only for a non-null player whose paramI_[1] equals 1.
	    // Call 1 instead depends on the inning turn. Calls 2 and 3 return before anything is
	    // registered. Ids outside 0 to 3 register bubble 0.
	    bool exec = player != null && player.paramI_[1] == 1;
	    if(managerCallId == 0){
	        fukidashi = 44;
	    }else if(managerCallId == 1){
		    fukidashi = 45;
		    exec = Get_inningTern() == 1;//ターン交代で反対側に見た目Playerがなっているので、入れ替える
	    }else if(managerCallId == 2){
		    fukidashi = 46;
	        exec = GetOffenceTeam().paramI_[Team.PARAMI_TEAMID] == 1;
	    }else if(managerCallId == 3){
	        fukidashi = 47;
	        exec = GetOffenceTeam().paramI_[Team.PARAMI_TEAMID] == 1;
	    }
	    
	    if(managerCallId == 2 || managerCallId == 3){//ダイジェスト以外ではユーザのでしか表示しない
	        return;
	    }
	    
	    Regist_digestResultMsg_fukidashi(2, fukidashi, dialog, audioType, player, exec);
	}
}
}
