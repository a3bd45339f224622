/*
 * Runs the per-frame steps of a player's script queue in school mode. Each AddScript_ method
 * queues an int array: its first element picks the handler, and later elements act as call
 * counters, goal indexes or arguments. Each ProcScript_ method gets that same array and returns
 * true to end the step or false to be called again. The arrival step routes on schoolParamI_[1]
 * either into the tenant order/in/use chain or into practice steps. Practice steps share state
 * held by TArea and TAreaGroup: a ball list, a rotating ball index in paramI_[1], a knock-ready
 * flag in paramI_[3] and order lists of waiting players. Many steps queue themselves again so that
 * they loop.
 */
using UnityEngine;
using main;
using java.lang;
using bririlin.unity.util;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.m3d4;
using java.util;
using game_soccer;
using System;

namespace game_baseball {
	public partial class Player {

		/// <summary>
		/// Returns false while Proc_moveRoute reports the route unfinished, and also while
		/// Proc_moveRouteFinish is not yet done. After that it acts once on the destination type
		/// and returns true.
		/// </summary>
		public bool ProcScript_goPlace_move(int[] script) {
			if (Proc_moveRoute()) {
				//行き先に到着済み
				if(!Proc_moveRouteFinish()) {
					return false;
				}
				
				//情報更新
				int goPlaceType=schoolParamI_[1];
				// For types 0 and 1, a tenant whose param_.ints[1] is not 1 means this turn is
				// over, so the player moves on to the next place. A missing tenant, or a value of
				// 1, queues the order, in and use steps.
				if(goPlaceType==0 || goPlaceType==1) {
					//マネージャー、コーチ
					game.Tenant tenant=schoolManager_.GetTenantFromAddress(schoolParamI_[3],schoolParamI_[4]);
					if(tenant!=null && tenant.param_.ints[1]!=1) {
						//出番終了
						Set_nextGoPlace(schoolParamI_[1],false);
					}
					else {
						AddScript_tenant_order();
						AddScript_tenant_in();
						AddScript_tenant_use();
					}
				}
				else if(goPlaceType==2) {
					// For type 2, a player with no group flags only itself for deletion; otherwise
					// every non-null member is flagged, including index 0.
					if(group_==null) {
						OnFlag(FLAG_SCHOOL_DELETE);
					}
					else{
						for(int i=0;i<group_.sub_.Length;i++){
							Player work=group_.sub_[i];
							if(work==null){continue;}
							work.OnFlag(FLAG_SCHOOL_DELETE);
						}
					}
					OnFlag(FLAG_ANIME);
				}
				else if(goPlaceType==3) {
					//バッター
					game.Tenant tenant=schoolManager_.GetTenantFromAddress(schoolParamI_[3],schoolParamI_[4]);
					// For a batter, a null tenant still queues the three tenant steps. Only a
					// tenant with ints[1] other than 1 sends the player home.
					if(tenant!=null) {
						if(tenant.param_.ints[1]!=1) {
							//出番終了
							GoHome();
							return false;
						}
					}
					AddScript_tenant_order();
					AddScript_tenant_in();
					AddScript_tenant_use();
				}
				else if(goPlaceType==4) {
					//ノッカー
					game.Tenant tenant=schoolManager_.GetTenantFromAddress(schoolParamI_[3],schoolParamI_[4]);
					// The knocker goes the same way as types 0 and 1, but joins practice directly
					// instead of queueing at the tenant.
					if(tenant!=null && tenant.param_.ints[1]!=1) {
						//出番終了
						Set_nextGoPlace(schoolParamI_[1],false);
					}
					else {
						AddScript_practice_in();
					}
				}
				else if(goPlaceType==5) {
					AddScript_practiceGroundCheer_moveCheerPos();
				}
				return true;
			}
			return false;
		}


		public void AddScript_tenant_order() {
			AddScript(new int[]{25,0});
		}
		public bool ProcScript_tenant_order(int[] script) {
			// Uses the cached tenant_ if there is one; otherwise it resolves the tenant from the
			// address in schoolParamI_[3..4], and a failed lookup sends the player home.
			game.Tenant tenant=tenant_;
			if(tenant==null) {
				tenant=schoolManager_.GetTenantFromAddress(schoolParamI_[3],schoolParamI_[4]);
				if(tenant==null){GoHome();return false;}
			}

			if(!tenant.GetTenantData().IsData_dormitory() && apdat_.frmBaseball_.Is_timeJudge(13)) {
				//練習時間終了
				GoHome();
				return false;
			}
			// Dormitory and school tenants skip the waiting line entirely.
			if(tenant.GetTenantData().IsData_dormitory()) {
				//寮の場合
				return true;
			}
			if(tenant.GetTenantData().IsData_school()) {
				return true;
			}

			//状態を確認
			int index=-1;
			// Players are matched by paramI_[3], not by reference. A player who is not yet in
			// orderPlayerList_ is added at the end, so index is always its position in the line.
			for(int i=0;i<tenant.orderPlayerList_.Size();i++){
				Player work=tenant.orderPlayerList_.ElementAt(i);
				if(work.paramI_[3]==paramI_[3]){
					index=i;
					break;
				}
			}
			if(index==-1){
				index=tenant.orderPlayerList_.Size();
				tenant.orderPlayerList_.Add(this);
			}
			
			// Only the head of the line passes, and only when usePlayerList_ is empty; it then
			// takes itself out of the line. Everyone else is hidden and retried each frame, so a
			// player at index 1 waits until the head removes itself.
			if(index==0 && tenant.usePlayerList_.Size()==0) {
				//誰も使用前で、誰も使用待ちの人がいない
				tenant.orderPlayerList_.RemoveElement(this);
				return true;
			}

			OffFlag(FLAG_ANIME);				//画面上に表示しない
			return false;
		}
		


		//■部に入る
		public void AddScript_tenant_in() {
			AddScript(new int[]{26,0});
		}
		public bool ProcScript_tenant_in(int[] script) {
			game.Tenant tenant=tenant_;
			if(tenant==null) {
				tenant=schoolManager_.GetTenantFromAddress(schoolParamI_[3],schoolParamI_[4]);
				if(tenant==null){GoHome();return false;}
			}

			// Ground and batter tenants, use types 1 and 2, need no entry step.
			if(tenant.GetTenantData().useType_==1 
				|| tenant.GetTenantData().useType_==2) {
				//グランド、バッター
				return true;
			}

			// script[1] counts calls. The leader hides itself on every call.
			script[1]++;		//インデックス
			OnFlag(FLAG_NOTDISP);
			

			// Only on the first call, every follower after slot 0 has its queue cleared and
			// replaced with the tenant-entry follow step, script 30.
			if(script[1]==1 && group_!=null) {
				//所持チームのメンバーで、見えなくなっているメンバーを
				//部割当に入れる
				for(int i=1;i<group_.sub_.Length;i++) {
					Player work=group_.sub_[i];
					if(work==null){continue;}
					work.ClearScript();
					work.AddScript_follow_leader_tenantIn();
				}
			}
			
			//フォロワーで見えてる人がいるか？
			bool anyFollowerVisible=false;
			// ProcScript_follow_leader sets FLAG_NOTDISP on a script-30 follower once it stops
			// moving. This loop therefore holds the leader here until all followers have caught up
			// and gone still.
			if(group_!=null) {
				for(int i=1;i<group_.sub_.Length;i++) {
					Player follower=group_.sub_[i];
					if(follower==null){continue;}
					if(!follower.CheckFlag(FLAG_NOTDISP)) {
						anyFollowerVisible=true;
						break;
					}
				}
			}
			
			
			if(!anyFollowerVisible) {
				// For use type 3, every group member, slot 0 included, is reset through
				// Init_schoolStudy. Both paths end the step.
				if(tenant.GetTenantData().useType_==3) {
					//練習で使用
					//	部にはずれる
					if(group_!=null) {
						for(int i=0;i<group_.sub_.Length;i++) {
							Player work=group_.sub_[i];
							if(work==null){continue;}
							work.Init_schoolStudy();
						}
					}	//全て
					return true;
				}
			
				return true;
			}
			else {
				return false;
			}
		}
		
		
		
		//■部の対象者は使用中です。
		public void AddScript_tenant_use() {
			AddScript(new int[]{27});
		}
		public bool ProcScript_tenant_use(int[] script) {
			game.Tenant tenant=schoolManager_.GetTenantFromAddress(schoolParamI_[3],schoolParamI_[4]);
			tenant_=tenant;
			
			// tenantUserList is filled from group_ before Reorganize_group_one runs, so the loop
			// below works on the members as they were beforehand. Each of them gets tenant_ set
			// and is registered with SetTenantIn.
			if(tenant_.GetTenantData().IsData_school()) {
				//部員
				if(tenantUserList.Size()>0){tenantUserList.RemoveAllElements();}
				if(group_!=null) {
					for(int i=0;i<group_.sub_.Length;i++){
						if(group_.sub_[i]==null){continue;}
						tenantUserList.Add(group_.sub_[i]);
					}
				}
				schoolManager_.Reorganize_group_one(this);
				for(int i=0;i<tenantUserList.Size();i++){
					Player work=(Player)tenantUserList.ElementAt(i);
					work.tenant_=tenant;
					work.tenant_.SetTenantIn(work);
					// While CheckAlreadyEvent(166) is false, event 166's script runs for each
					// school-type player, with the player's id and 1040. Each run also increments
					// eventNum_[166].
					if(!apdat_.CheckAlreadyEvent(166) && work.IsCharaTypeSchoolPlayer()){
						int incScript=1040;
						apdat_.ExecuteScript(apdat_.eventData_[166].execsScript_,true,null,null,0,1,work.GetPlayerData().id_,incScript);
						apdat_.eventNum_[166]++;
					}
				}
			}
			else {
				//部員以外
				tenant_.SetTenantIn(this);
				// The step ends when the queue is empty or its front entry is script 27. Any other
				// script at the front makes it return false.
				if(script_.Size()>0) {
					int[] workScript=(int[])script_.ElementAt(0);
					int scriptNo=workScript[0];
					if(scriptNo!=27){return false;}
				}
			}
			return true;
		}


		//■練習に移る
		public void AddScript_practice_in() {
			AddScript(new int[]{28,0});
		}
		public bool ProcScript_practice_in(int[] script) {
			game.Tenant tenant=schoolManager_.GetTenantFromAddress(schoolParamI_[3],schoolParamI_[4]);
			if(tenant==null){GoHome();return false;}
			TArea tArea=tenant.GetTArea();
			if(tArea==null) {
				//タレントは登録されているが、練習エリアがなかった場合はガードする。
				GoHome();
				return false;
			}
			// A tenant with no practice area, or an area that refuses the player, sends the player
			// home rather than leaving them stuck.
			bool ret=tArea.Join_practice(this);
			if(!ret) {
				//タレントは登録されているが、適切練習エリアがなかった場合はガードする。
				GoHome();
				return false;
			}
			
			// Same front-of-queue test as the tenant-use step, here against script 28.
			if(script_.Size()>0) {
				int[] workScript=(int[])script_.ElementAt(0);
				int scriptNo=workScript[0];
				if(scriptNo!=28){return false;}
			}
			return true;
		}
		
		
		//■グループリーダを追尾する
		public void AddScript_follow_leader() {
			AddScript(new int[]{29});
		}
		//■グループリーダを追尾する（部割当から追尾する）
		public void AddScript_follow_leader_tenantIn() {
			AddScript(new int[]{30});
		}
		/// <summary>
		/// Shared by scripts 29 and 30; script[0] tells them apart. The step never ends by itself:
		/// it returns true only when there is no group, no slot is found, or a non-passer would
		/// follow itself.
		/// </summary>
		public bool ProcScript_follow_leader(int[] script) {
			if(group_ == null) {return true;}
			int scriptType=script[0];
			OffFlag(FLAG_ANIME);				//画面上に表示しない
			old_pos_.Set(pos_);
			
			//自分の少し前の添付を取得する
			Player targetFollower=null;
			// The search starts at slot 1 and takes the member just before the match as the
			// target, so the group forms a chain. Slot 1 follows slot 0, slot 2 follows slot 1,
			// and so on.
			for(int i=1;i<group_.sub_.Length;i++){
				if(group_.sub_[i]==null){continue;}
				if(group_.sub_[i].paramI_[3]==paramI_[3]){
					//自分が見つかったので、１つ前のメンバーと同じ位置にする
					targetFollower=group_.sub_[i-1];
					break;
				}
			}
			if(targetFollower==null){return true;}
			
			// The id check stops a non-passer whose target shares its player data id.
			if(!CheckFlag(FLAG_SCHOOL_PASSER)) {
				//パサー役以外の場合は、リーダをフォローしない。
				if(targetFollower.GetPlayerData().id_==GetPlayerData().id_) {
					return true;
				}		
			}

			//座標セット
			if(group_ != null){
				// The last argument tells GetFollowPos whether this is the tenant-entry variant,
				// script 30.
				pos_.Set(group_.GetFollowPos(targetFollower,this,scriptType==30));
			}

			//方向設定
			if(CheckFlag(2)==true) {
				
				// GetMoveDirect's two results index the 8-way and 4-way conversion tables, using
				// the step from old_pos_ to the new pos_.
				int[] direct=gameManager_.GetMoveDirect(old_pos_,pos_);
				if(direct!=null) {
					ChangeDirect8(DIRECT8_CONVERT[direct[0]]);
					ChangeDirect4(DIRECT4_CONVERT[direct[1]]);
					Proc_setMoveDirect_inSchool();
				}
			}		
			
			//移動状態
			float len=game_soccer.GameUtil.GetLenFrom2Pos(pos_,old_pos_);
			// A move of at least 1 unit this frame counts as walking and turns the animation on.
			// Otherwise the follower copies the target's facing from paramI_[8] and [9].
			if(len>=1f) {
				OnFlag(FLAG_ANIME);
			}
			else {
				//静止している場合は向きを整える
				ChangeDirect8(targetFollower.paramI_[8]);
				ChangeDirect4(targetFollower.paramI_[9]);
				if(scriptType==30) {
					//部割り当てのため、場所取りの時は透明
					OnFlag(FLAG_NOTDISP);
				}
			}
			return false;
		}
		
		
		public void AddScript_practice_moveIdly() {
			AddScript(new int[]{31,0});
		}
		public bool ProcScript_practice_moveIdly(int[] script) {
			if(tArea_==null) {
				return true;
			}
			
			// On the first call a goal is chosen and a wait of 30 plus Random(160) is queued.
			// paramI_[11] is 0 only for the duration of that AddScript call and is set back to -1
			// straight after.
			script[1]++;
			if(script[1]==1) {
				goalPos_.Set(tArea_.Get_practiceMoveIdlyGoalPos(this));
				
				//選手を喋らせる
				paramI_[11]=0;
				AddScript_practice_moveIdlyWait(30+game_soccer.GameUtil.Random(160));
				//喋らせ終了
				paramI_[11]=-1;
				
				return false;
			}
			
			// On arrival a fresh moveIdly is queued, so idle wandering repeats with a new goal and
			// a new wait.
			bool isGoal=SetMoveParam(goalPos_);
			
			if(isGoal){
				AddScript_practice_moveIdly();
				return true;
			}
		
			return false;
		}

		public void AddScript_practice_moveIdlyWait(int waitTime) {
			AddScript(new int[]{32,0,waitTime});
		}
		public bool ProcScript_practice_moveIdlyWait(int[] script) {
			// script[2] holds the length. With waitTime 40, the step ends on its 40th call.
			script[1]++;
			if(script[1]>=script[2]) {
				return true;
			}
			return false;
		}
		


		public void AddScript_practice_ball_catch() {
			AddScript(new int[]{33,0});
		}
		public bool ProcScript_practice_ball_catch(int[] script) {
			if(tArea_==null) {
				return true;
			}
			
			//練習用のボールを取ってくる
			Ball ball=tArea_.GetBall(this);
			
			// All setup happens on the first call only. Later calls just animate until the catch
			// time runs out.
			script[1]++;
			if(script[1]==1) {

				// In bunt practice, any ball already held gets bit 4 set and is released. The
				// group's ball index then advances, wrapping at the list size, so with 3 balls
				// index 2 becomes 0. The newly selected ball has bit 4 cleared.
				if(tArea_.IsPractice(5)) {
					//バントの前準備（球を元画面に戻す、）
					if(haveBall_!=null) {
						haveBall_.paramI_[18]=BitUtil.On(haveBall_.paramI_[18],4);
						ReleaseBall();
					}
					
					TAreaGroup knocker=tArea_.GetTAreaGroup(schoolParamI_[13]);
					knocker.paramI_[1]=(knocker.paramI_[1]+1)%knocker.ballList_.Size();
					ball=tArea_.GetBall(this);				//取得しなおす
					ball.paramI_[18]=BitUtil.Off(ball.paramI_[18],4);
				}
			
				//動作変更
				ChangeSeb(15);
				if(tArea_.IsPractice(1) || tArea_.IsPractice(5)) {
					//キャッチ練習の場合は、投げるメンバーの方を向く
					Player thrower=GetThrowBallTarget();
					if(thrower!=null) {
						SetDirectFrom2Pos(pos_,thrower.pos_);		//投げ手の方に向かせる
					}
				}
				else if(tArea_.IsPractice(4)) {
					//ノック練習の場合は、ノッカーの方を向かせる
					TAreaGroup knocker=tArea_.tAreaGroupList_.ElementAt(0);
					SetDirectFrom2Pos(pos_,knocker.Get_practice_knockerPos());
				}
			
				HaveBall(ball);
			}
			
			// Glove frame 0 is used while paramF_[0] is under 7, and frame 1 from then on.
			int seq=paramF_[0]<7f ? 0 : 1;
			
			//グローブで捕球
			SetSebF(seq);
			
			if(script[1]>=GetCatchBallTime()) {
				ChangeSeb(0);
				return true;
			}
			
			return false;
		}

		public void AddScript_practice_ball_throw() {
			AddScript(new int[]{34,0});
		}
		public bool ProcScript_practice_ball_throw(int[] script) {
			if(tArea_==null) {
				return true;
			}
			
			script[1]++;
			if(script[1]==1) {
				
				//投げる準備
				ChangeSeb(17);
				if(tArea_.IsPractice(1) || tArea_.IsPractice(5)) {
					//キャッチ練習の場合は、投げるメンバーの方を向く
					Player thrower=GetThrowBallTarget();
					if(thrower!=null) {
						SetDirectFrom2Pos(pos_,thrower.pos_);		//投げ手の方に向かせる
					}
				}
				
			}
			
			//ボールを手から離す
			int[] releaseAnime=GetThrowBallReleaseAnime();
			int throwCnt=0;
			int throwTime=releaseAnime[2];
			int throwEndTime=releaseAnime[releaseAnime.Length-1];
			for(int i=0;i<releaseAnime.Length;i++){
				if(script[1]<releaseAnime[i] || i==releaseAnime.Length-1){
					throwCnt=i;
					break;
				}
			}
			SetSebF(throwCnt);
			if(script[1]==throwTime) {
				ThrowBall_practice(tArea_.GetBall(this));
			}
			
			
			
			if(script[1]>=throwEndTime) {
				ChangeSeb(0);
				return true;
			}
			return false;
		}

		public void AddScript_practice_ball_release() {
			AddScript(new int[]{35});
		}
		public bool ProcScript_practice_ball_release(int[] script) {
			// The held ball, if any, is put back to height 0 and gets bit 8 of paramI_[18] set
			// before the player lets go.
			Ball ball=haveBall_;
			if(ball!=null){
				ball.pos_.y_=0;
				ball.paramI_[18]=BitUtil.On(ball.paramI_[18],8);

			}
			ReleaseBall();
			return true;
		}
		

		//■00 スイング
		public void AddScript_practice_00_swing() {
			AddScript(new int[]{36});
		}
		public bool ProcScript_practice_00_swing(int[] script) {
			
			// Each pass picks one of two swing types at 50/50, then queues the facing, the swing
			// animation and timed holds for each phase of PRACTICE_SWINGTIME.
			int rnd=game_soccer.GameUtil.Random(100 )<50 ? 0:1;
			int swingSeb=BATTERPSWINGTYPE_SEB[rnd];
			int[] breakPoint=PRACTICE_SWINGTIME[rnd==0 ? 0:1];
			
			AddScript_changeDirect8(7);
			AddScript_changeDirect4(0);
			AddScript_changeSeb(swingSeb);		//スイング開始
			
			int limitTime=60;
			int useTime=0;
			
			//開始前
			int waitTime=0;
			// With Random(1000) returning 0 to 999, values 0 to 7 give a 6-frame delay and 8 to 57
			// give a 2-frame delay; all others give none.
			int rnd3=game_soccer.GameUtil.Random(1000);
			if(rnd3<8) {
				waitTime=6;			//0.8%	タイミング計り直し
			}
			else if(rnd3<58) {
				waitTime=2;			//5%	溜め気味
			}
			if(waitTime>0) {
				AddScript_waitStopSeb(waitTime,swingSeb,0);
				useTime+=waitTime;
			}
			
			//スイング中
			for(int i=0;i<breakPoint.Length;i++) {
				AddScript_waitStopSeb(breakPoint[i],swingSeb,i);
				useTime+=breakPoint[i];
			}
			
			
			//終了時
			int restTime=limitTime-useTime;
			if(restTime>0) {
				AddScript_waitStopSeb(restTime,swingSeb,0);
			}
			
			AddScript_practice_00_swing();
			return true;
		}
		
		//■01 スイング調整
		public void AddScript_practice_00_swingAdjust() {
			AddScript(new int[]{37});
		}
		/// <summary>
		/// Goes home unless the area is in state 5 and has players. It then sums script[1] of every
		/// script-2 entry queued for the area's first player, waits that long, and only then starts
		/// the swing loop.
		/// </summary>
		public bool ProcScript_practice_00_swingAdjust(int[] script) {
			
			int fukidashiAdjust=0;
			TArea tArea=GetTArea();
			if(tArea==null) {GoHome();return false;}
			if(!tArea.IsState(5) || tArea.playerList_.Size()==0) {GoHome();return false;}
			
			Player targetPlayer=tArea.playerList_.ElementAt(0);
			for(int i=0;i<targetPlayer.script_.Size();i++) {
				int[] targetScript=(int[])targetPlayer.script_.ElementAt(i);
				int scriptNo=targetScript[0];
				if(scriptNo!=2){
					continue;
				}
				int wait=targetScript[1];
				fukidashiAdjust+=wait;
			}

			//時間調整
			AddScript_wait(fukidashiAdjust);
			
			AddScript_practice_00_swing();
			return true;
		}

		
		//■01 キャッチエリアで待つ
		public void AddScript_practice_01_catchBall_standby() {
			AddScript(new int[]{38});
		}
		/// <summary>
		/// Each frame the player stands in pose 0 and, in catch practice, faces the thrower. A
		/// catchable ball queues catch, throw and this standby again.
		/// </summary>
		public bool ProcScript_practice_01_catchBall_standby(int[] script) {
			if(tArea_==null) {
				return true;
			}
			
			//練習用のボールを取ってくる
			Ball ball=tArea_.GetBall(this);
			
			SetSebF(0);
			
			
			if(tArea_.IsPractice(1)) {
				//キャッチ練習の場合は、投げるメンバーの方を向く
				Player thrower=GetThrowBallTarget();
				if(thrower!=null) {
					SetDirectFrom2Pos(pos_,thrower.pos_);		//投げ手の方に向かせる
				}
			}
			
			
			if(IsCatchBall_school(ball)) {
				AddScript_practice_ball_catch();
				AddScript_practice_ball_throw();
				AddScript_practice_01_catchBall_standby();
				return true;
			}
			return false;
		}
		

		
		
		
		//■02 バッティング
		public void AddScript_practice_02_batting() {
			AddScript(new int[]{39});
		}
		public bool ProcScript_practice_02_batting(int[] script) {
			
			if(tArea_==null) {
				return true;
			}
			
			// setIndex ends up as the delay plus the first two phase lengths, the moment the ball
			// should leave. With a delay of 3 and phases starting 4 and 5, it is 12. It stays 0 if
			// there are fewer than two phases.
			int setIndex=0;
			
			int rnd=game_soccer.GameUtil.Random(100 )<50 ? 0:1;
			int swingSeb=BATTERPSWINGTYPE_SEB[rnd];
			int[] breakPoint=PRACTICE_SWINGTIME[rnd==0 ? 0:1];
			
			AddScript_changeDirect8(7);
			AddScript_changeDirect4(0);
			AddScript_changeSeb(swingSeb);		//スイング開始
			
			int useTime=0;
			
			//開始前
			int waitTime=2+game_soccer.GameUtil.Random(5);
			if(waitTime>0) {
				AddScript_waitStopSeb(waitTime,swingSeb,0);
				useTime+=waitTime;
			}
			
			//スイング中
			for(int i=0;i<breakPoint.Length;i++) {
				AddScript_waitStopSeb(breakPoint[i],swingSeb,i);
				useTime+=breakPoint[i];
				if(i==1) {
					setIndex=useTime;
				}
			}
			
			
		
			//終了時
			AddScript_waitStopSeb(20+game_soccer.GameUtil.Random(5),swingSeb,0);
			
			
			//再スイング
			AddScript_practice_02_batting();
			
			//ボール飛ばし
			Ball ball=tArea_.GetBall(this);

			float deltaX=13; float deltaZ=13; float deltaXZ=3;
			// The ball is placed relative to the batter, and deltaX is added on both axes. A
			// right-hander gets x+16 and z+10; a left-hander gets x+0 and z+26.
			ball.pos_.x_=pos_.x_+deltaX+(IsLeftHandPlayer() ? -deltaZ : deltaXZ);
			ball.pos_.y_=5;
			ball.pos_.z_=pos_.z_+deltaX+(IsLeftHandPlayer() ? deltaZ : -deltaXZ);
			ball.v_.Set(0,0,0);
			ball.a_.Set(0,0,0);
			ball.paramI_[18]=BitUtil.On(ball.paramI_[18],8);



			// The ball's own queue is reset so that it waits setIndex frames and then flies, in
			// step with the swing queued above.
			ball.ClearScript();
			ball.AddScript_wait(setIndex);
			ball.AddScript_practice_batting(tArea_.paramI_[0],schoolParamI_[13]);
			
			
			TAreaGroup knocker=tArea_.GetTAreaGroup(schoolParamI_[13]);
			// Advancing the group's ball index after GetBall means the next swing uses the next
			// ball in the list.
			knocker.paramI_[1]=(knocker.paramI_[1]+1)%knocker.ballList_.Size();
			
			if(knocker.tAreaObjectList_.Size()>0) {
				TAreaObject battingEquipment=(TAreaObject)knocker.tAreaObjectList_.ElementAt(0);
				//BaseMarkerと被らないように
				battingEquipment.pos_.Set(ball.pos_.x_-2,0,ball.pos_.z_+2);
				battingEquipment.paramI_[1]=BitUtil.Off(battingEquipment.paramI_[1],1);
			}
			
			return true;
		}

		
		//■03 走る準備
		public void AddScript_practice_03_dash_order() {
			// Quietly does nothing without an area or a first order list. Taking the player out of
			// list 0 before queueing script 40 makes the step add them again at the back.
			if(tArea_==null) {
				return;
			}

			TAreaGroup groundEquipment=tArea_.GetTAreaGroup(schoolParamI_[13]);
			if(groundEquipment==null || groundEquipment.orderLists_.Length==0 
				|| groundEquipment.orderLists_[0]==null) {
				return;
			}
			
			java.util.Vector<Player> orderList=groundEquipment.orderLists_[0];
			orderList.RemoveElement(this);
			
			AddScript(new int[]{40});
		}
		public bool ProcScript_practice_03_dash_order(int[] script) {
			if(tArea_==null) {
				return true;
			}
			
			TAreaGroup groundEquipment=tArea_.GetTAreaGroup(schoolParamI_[13]);
			
			//最初の位置にもどす
			int index=-1;
			Vector<Player> orderList=groundEquipment.orderLists_[0];
			for(int i=0;i<orderList.Size();i++){
				Player worker=(Player)orderList.ElementAt(i);
				if(worker==null){continue;}
				if(worker.paramI_[3]==paramI_[3]){
					index=i;
					break;
				}
			}
			if(index==-1){
				index=orderList.Size();
				orderList.Add(this);
			}
			
			// Only the head of list 0 may start running, and only when no group's list-0 head is
			// on script 41 with a call count of 3 or more. Nothing here removes a runner from list
			// 0 until this enqueue method runs again, so the runner stays at the head for its
			// whole run.
			if(index==0) {
				//動かす前に次のリーダーが既に５回目以上の動作に入っているかチェック（少しフォローが甘い感じだけど）
				bool nextLeaderIsReady=false;
				for(int i=0;i<tArea_.tAreaGroupList_.Size();i++){
					TAreaGroup key=(TAreaGroup)tArea_.tAreaGroupList_.ElementAt(i);
					if(key.orderLists_[0].Size()==0){continue;}
					Player leader=(Player)key.orderLists_[0].ElementAt(0);
					if(leader==null){continue;}
					if(leader.script_.Size()>0) {
						int[] workScript=(int[])leader.script_.ElementAt(0);
						if(workScript.Length>=2) {
							int scriptNo=workScript[0];
							int currentPatternNo=workScript[1];
							if(scriptNo==41 && currentPatternNo >= 3) {
								nextLeaderIsReady=true;
								break;
							}
						}
					}
				}
				if(!nextLeaderIsReady) {
					AddScript_practice_03_dash_run();
					return true;
				}
			}
			
			//位置に持っていく
			int paramF_y=paramI_[7];
			Vector3D targetPos=groundEquipment.Get_practice_dashOrderPos(index);
			bool isGoal=SetMoveParam(targetPos,0.8f,true);
			if(paramF_y!=paramI_[7]) {
				paramI_[7]=paramF_y;
			}
			// Players waiting in line face down once they reach their spot, and keep returning
			// false until they become the head.
			if(isGoal){
				ChangeDirect8(0);
				ChangeDirect4(0);		//下向き
			}
			return false;
		}


		public void AddScript_practice_03_dash_run() {
			AddScript(new int[]{41,0,0});
		}
		public bool ProcScript_practice_03_dash_run(int[] script) {
			if(tArea_==null) {
				return true;
			}
			
			TAreaGroup groundEquipment=tArea_.GetTAreaGroup(schoolParamI_[13]);

			// script[1] counts calls and script[2] is the dash goal index. Each arrival moves on
			// to the next goal, and reaching goal 9 ends the run and puts the player back in line.
			script[1]++;

			if(script[1]==1) {
				ChangeSeb(2);
			}

			int paramF_y=paramI_[7];
			bool isGoal=SetMoveParam(groundEquipment.Get_practice_dashGoalPos(script[2]),0.8f,false);
			if(!isGoal) {
				game_soccer.GameUtil.Ch_movePointOver(pos_,v_,goalPos_);
			}
			if(paramF_y!=paramI_[7]) {
				paramI_[7]=paramF_y;
			}
			
			if(isGoal) {
				script[2]++;
				if(script[2]>=9) {
					ChangeSeb(0);
					AddScript_practice_03_dash_order();
					return true;
				}
			}
			return false;
		}

		
		//■04ノッキング側 ノッキング
		public void AddScript_practice_04_knock_knocker() {
			AddScript(new int[]{42});
		}
		public bool ProcScript_practice_04_knock_knocker(int[] script) {
			if(tArea_==null) {
				return true;
			}
			TAreaGroup knocker=tArea_.GetTAreaGroup(schoolParamI_[13]);
			
			// The knocker holds pose 0 until the fielder's setting step sets paramI_[3] to 1.
			// Clearing it to 0 below allows exactly one knock per setting.
			if(knocker.paramI_[3]==0) {
				SetSebF(0);
				return false;
			}
			
			int setIndex=0;
			
			int rnd=game_soccer.GameUtil.Random(100 )<50 ? 0:1;
			int swingSeb=BATTERPSWINGTYPE_SEB[rnd];
			int[] breakPoint=PRACTICE_SWINGTIME[rnd==0 ? 0:1];
			
			AddScript_changeDirect8(7);
			AddScript_changeDirect4(0);
			AddScript_changeSeb(swingSeb);		//スイング開始
			
			int useTime=0;
			
			//開始前
			int waitTime=2+game_soccer.GameUtil.Random(3);
			if(waitTime>0) {
				AddScript_waitStopSeb(waitTime,swingSeb,0);
				useTime+=waitTime;
			}
			
			//スイング中
			for(int i=0;i<breakPoint.Length;i++) {
				AddScript_waitStopSeb(breakPoint[i],swingSeb,i);
				useTime+=breakPoint[i];
				if(i==1) {
					//ボールを飛ばすタイミング計測
					setIndex=useTime;
				}
			}
			
			
		
			//終了時
			AddScript_waitStopSeb(5+game_soccer.GameUtil.Random(5),swingSeb,0);
			
			//再スイング
			AddScript_practice_04_knock_knocker();
			
			//ボール飛ばし
			Ball ball=tArea_.GetBall(this);

			float deltaX=13; float deltaZ=13; float deltaXZ=3;
			ball.pos_.x_=pos_.x_+deltaX+(IsLeftHandPlayer() ? -deltaZ : deltaXZ);
			ball.pos_.y_=5;
			ball.pos_.z_=pos_.z_+deltaX+(IsLeftHandPlayer() ? deltaZ : -deltaXZ);
			ball.v_.Set(0,0,0);
			ball.a_.Set(0,0,0);
			// Setting bit 8 on the ball is what the waiting fielder checks before it moves on.
			ball.paramI_[18]=BitUtil.On(ball.paramI_[18],8);
			
			ball.ClearScript();
			ball.AddScript_wait(setIndex);
			ball.AddScript_practice_batting(tArea_.paramI_[0],schoolParamI_[13]);
			
			knocker.paramI_[3]=0;			//ノッック準備室フラグOFF
			return true;
		}

		
		//■04ノッキング側 守備
		public void AddScript_practice_04_knock_deffence() {
			if(tArea_==null) {
				return;
			}
			
			TAreaGroup student=tArea_.GetTAreaGroup(schoolParamI_[13]);
			// The fielder is taken out of its own order list, schoolParamI_[15], and is added back
			// at the back when the step runs.
			student.orderLists_[schoolParamI_[15]].RemoveElement(this);
			
			AddScript(new int[]{43,0});
		}
		public bool ProcScript_practice_04_knock_deffence(int[] script) {
			if(tArea_==null) {
				return true;
			}
			
			int order=schoolParamI_[15];
			TAreaGroup student=tArea_.GetTAreaGroup(schoolParamI_[13]);
			
			//最初の位置にもどす
			Vector<Player> orderList=student.orderLists_[order];
			int index=-1;
			for(int i=0;i<orderList.Size();i++){
				Player worker=(Player)orderList.ElementAt(i);
				if(worker==null){continue;}
				if(worker.paramI_[3]==paramI_[3]){
					index=i;
					break;
				}
			}
			if(index==-1){
				index=orderList.Size();
				orderList.Add(this);
			}
			
			//動かす前にノッカーが準備できてるかチェック
			if(index==0 && order==student.paramI_[2/*nockOrderfirstIndex*/]) {
		
				Ball ball=student.GetBall();
				
				if(script[1]==0) {
					int paramF_y=paramI_[7];
					Vector3D targetPos=student.Get_practice_knockOrderPos(order,index);
					bool isGoal=SetMoveParam(targetPos,1,true);
					if(paramF_y!=paramI_[7]) {
						paramI_[7]=paramF_y;
					}
					if(isGoal){
						ChangeDirect8(6);				//UP
						ChangeDirect4(1);		//レフト
						script[1]=1;
					}
				}
				else if(script[1]==1) {
					//球がくるまで待つ
					if(BitUtil.Check(ball.paramI_[18],8)) {
						return false;
					}
					script[1]=2;
					paramI_[11]=0;
					AddScript_wait(1+game_soccer.GameUtil.Random(3));
					paramI_[11]=-1;
					return false;
				}
				else {
					Knock_deffence();
					
					bool isEnd=false;
					//球が来たら取る
					if(IsCatchBall_school(ball)) {
						AddScript_practice_ball_catch();
						AddScript_wait(6);
						AddScript_practice_ball_release();
						isEnd=true;
					}
					// The play also ends without a catch once ball.paramI_[9] reaches 100.
					if(ball.paramI_[9]>=100) {
						//払ったり飛んだりして球に対して何もできない場合
						isEnd=true;
					}
					
					if(isEnd) {
						//終了
						AddScript_practice_04_knock_setting();
						return true;
					}
				}
			}
			else {
				int paramF_y=paramI_[7];
				Vector3D targetPos=student.Get_practice_knockOrderPos(order,index);
				bool isGoal=SetMoveParam(targetPos,0.8f,true);
				if(paramF_y!=paramI_[7]) {
					paramI_[7]=paramF_y;
				}
				if(isGoal){
					ChangeDirect8(6);				//UP
					ChangeDirect4(1);		//レフト
					// Players not fielding walk to their place in line. Those behind the head are
					// held in pose 0 on arrival.
					if(index!=0) {
						SetSebF(0);
					}
				}
			}
			
			
			return false;
		}
		
		
		//■05ノッキング側 準備
		public void AddScript_practice_04_knock_setting() {
			AddScript(new int[]{44});
		}
		public bool ProcScript_practice_04_knock_setting(int[] script) {
			if(tArea_==null) {
				return true;
			}
			
			TAreaGroup student=tArea_.GetTAreaGroup(schoolParamI_[13]);
			// Sets the ready flag the knocker waits on, then moves to the next ball, so with 4
			// balls index 3 becomes 0. The fielder then rejoins the line.
			student.paramI_[3]=1;				//ノッック準備室フラグON
			student.paramI_[1]=((student.paramI_[1]+1)%student.ballList_.Size());

			AddScript_practice_04_knock_deffence();
			return true;
		}

		
		//■05バント投げ側
		public void AddScript_practice_05_bunt_throw() {
			AddScript(new int[]{45,0});
		}
		public bool ProcScript_practice_05_bunt_throw(int[] script) {
			if(tArea_==null) {
				return true;
			}
			
			//練習用のボールを取ってくる
			Ball ball=tArea_.GetBall(this);
			
			script[1]++;

			SetSebF(0);
			if(tArea_.IsPractice(5)) {
				//キャッチ練習の場合は、投げるメンバーの方を向く
				Player thrower=GetThrowBallTarget();
				if(thrower!=null) {
					SetDirectFrom2Pos(pos_,thrower.pos_);		//投げ手の方に向かせる
				}
			}
			
			bool isEnd=false;
			// A throw cycle ends after 40 calls (5*8) or on a catch. Either way a catch, a throw
			// and this step are queued again, and a caught ball is taken in hand first.
			if(script[1]>=5*8) {
				//一定時間経ったら終了
				isEnd=true;
			}

			if(IsCatchBall_school(ball)) {
				HaveBall(ball);
				isEnd=true;
			}
			
			
			if(isEnd) {
				AddScript_practice_ball_catch();
				AddScript_practice_ball_throw();
				AddScript_practice_05_bunt_throw();
				return true;
			}
			return false;
		}


		//■05バント打者側
		public void AddScript_practice_05_bunt_batter() {
			AddScript(new int[]{46});
		}
		public bool ProcScript_practice_05_bunt_batter(int[] script) {
			if(tArea_==null) {
				return true;
			}
			
			//練習用のボールを取ってくる
			Ball ball=tArea_.GetBall(this);
			if(ball==null) {
				return true;
			}
			
			if(!IsSeb(33)) {ChangeSeb(33);}
			SetSebF(0);
			
			if(tArea_.IsPractice(5)) {
				//キャッチ練習の場合は、投げるメンバーの方を向く（最初からいる人に合わせる）
				Player thrower=GetThrowBallTarget();
				if(thrower!=null) {
					SetDirectFrom2Pos(pos_,thrower.pos_);		//投げ手の方に向かせる
				}
			}			

			// The bunt pose, frame 1, is shown only while nobody holds the ball and it is within
			// 100 units.
			if(ball.havePlayer_==null) {
				//持ってない時
				//バントするタイミングなら
				float len=game_soccer.GameUtil.GetLenFrom2Pos(ball.pos_,pos_);
				if(len<100) {
					SetSebF(1);														//バントする
				}
			}
			// On contact the ball's queue is replaced with the batting flight. The batter holds
			// the bunt frame for 15 frames, then starts over.
			if(IsCatchBall_school(ball)) {
				ball.ClearScript();
				ball.AddScript_practice_batting(tArea_.paramI_[0],schoolParamI_[13]);
				//バントの時間
				AddScript_waitStopSeb(15,33,1);
				AddScript_practice_05_bunt_batter();
				return true;
			}
			return false;
		}

		
		//■06スライディング待ち
		public void AddScript_practice_06_sliding_order() {
			AddScript(new int[]{47});
		}
		public bool ProcScript_practice_06_sliding_order(int[] script) {
			if(tArea_==null) {
				return true;
			}
			
			// List 0 holds sliders waiting in line, and list 1 holds sliders on the run.
			int order=0;		//走る人リスト
			
			TAreaGroup student=tArea_.GetTAreaGroup(schoolParamI_[13]);
			
			//自分の位置
			java.util.Vector<Player> orderList=student.orderLists_[order];
			int index=-1;
			for(int i=0;i<orderList.Size();i++){
				Player worker=(Player)orderList.ElementAt(i);
				if(worker==null){continue;}
				if(worker.paramI_[3]==paramI_[3]){
					index=i;
					break;
				}
			}
			if(index==-1){
				index=orderList.Size();
				orderList.Add(this);
			}
			
			goalPos_.Set(student.Get_practice_slidingOrderPos(index));
			int paramF_y=paramI_[7];
			bool isGoal=SetMoveParam(goalPos_,1,true);
			if(paramF_y!=paramI_[7]) {
				paramI_[7]=paramF_y;
			}
			// The head leaves once it reaches its spot and list 1 is empty, or once the last
			// runner in list 1 is on script 48 with a goal index of at least 1. It then leaves
			// list 0 and starts at goal 0.
			if(isGoal && index==0){
				//次の走る位置が空いているか
				bool nextIsEmpty=false;
				if(student.orderLists_[1].Size()==0) {nextIsEmpty=true;}
				else {
					Player nextLeader=(Player)student.orderLists_[1].ElementAt(student.orderLists_[1].Size()-1);
					if(nextLeader!=null && nextLeader.script_.Size()>0) {
						int[] nextScript=(int[])nextLeader.script_.ElementAt(0);
						if(nextScript.Length>=2) {
							int scriptNo=nextScript[0];
							int currentPatternNo=nextScript[1];
							if(scriptNo==48 && currentPatternNo>=1) {
								//次のリーダーが動き出した
								nextIsEmpty=true;
							}
						}
					}
				}
				
				if(nextIsEmpty) {
					orderList.RemoveElement(this);				//移動対象から外す
					AddScript_practice_06_sliding_run(0);
					return true;
				}
			}
			return false;
		}

		public void AddScript_practice_06_sliding_run(int goalIndex) {
			AddScript(new int[]{48,goalIndex});
		}
		public bool ProcScript_practice_06_sliding_run(int[] script) {
			if(tArea_==null) {
				return true;
			}

			int listIndex=1;	//走るリスト		
			TAreaGroup student=tArea_.GetTAreaGroup(schoolParamI_[13]);
			
			
			//自分の位置
			java.util.Vector<Player> orderList=student.orderLists_[listIndex];
			int index=-1;
			for(int i=0;i<orderList.Size();i++){
				Player worker=(Player)orderList.ElementAt(i);
				if(worker==null){continue;}
				if(worker.paramI_[3]==paramI_[3]){
					index=i;
					break;
				}
			}
			if(index==-1){
				index=orderList.Size();
				orderList.Add(this);
			}
			
			
			// Here script[1] is the goal index rather than a counter. Each advance replaces this
			// step with a new script-48 entry for the next goal.
			int nextIndex=script[1];
			goalPos_.Set(student.Get_practice_slidingGoalPos(nextIndex));
			int paramF_y=paramI_[7];
			bool isGoal=SetMoveParam(goalPos_,1,true);
			if(paramF_y!=paramI_[7]) {
				paramI_[7]=paramF_y;
			}
			if(isGoal){
				// Reaching goal 3 or beyond takes the runner out of list 1 and sends it back to
				// the end of the waiting line.
				if(nextIndex>=3){
					//列から外れ、次の走る習慣へ移行
					orderList.RemoveElement(this);				//移動対象から外す
					AddScript_practice_06_sliding_order();
					return true;
				}
				else {
					//命令チェック
					bool nextIsEmpty=false;
					// A runner moves on if it is alone or first in list 1. Otherwise the runner
					// ahead must be on script 48 and targeting beyond nextIndex+1, so a runner at
					// goal 1 needs the one ahead to be heading for goal 3 or later.
					if(orderList.Size()==1 || index==0) {nextIsEmpty=true;}
					else {
						Player preLeader=(Player)orderList.ElementAt(index-1);
						if(preLeader.script_.Size()>0) {
							int[] preScript=(int[])preLeader.script_.ElementAt(0);
							if(preScript.Length>=2) {
								int scriptNo=preScript[0];
								int currentPatternNo=preScript[1];
								if(scriptNo==48 && currentPatternNo>nextIndex+1) {
									nextIsEmpty=true;
								}
							}
						}
					}
					
					if(nextIsEmpty) {
						AddScript_practice_06_sliding_run(nextIndex+1);
						return true;
					}
				}
			}
			
			return false;
		}


		public void AddScript_practiceGroundCheer_moveCheerPos() {
			AddScript(new int[]{49});
		}
	}
}
