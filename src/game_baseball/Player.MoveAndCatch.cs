/*
 * Drives a `Player` through two kinds of behaviour, both run one frame at a time. The first is
 * scripted cheering at a school practice ground. Each `AddScript_` helper queues a small int array
 * on `script_`, whose first element tags the entry and whose later elements carry parameters and a
 * frame counter; the matching `ProcScript_` method reads those elements. The second is the
 * baseball match. `Move` applies velocity, damping, gravity and base running each frame, while
 * `SetMoveParam` steers velocity toward a goal and reports arrival. The throw, catch and batter
 * routines choose goals and animations from game steps, ball trajectory data and equipped skills.
 */
namespace game_baseball
{
    using System;
    using game;
    using game_soccer;
    using bririlin.unity.m3d4.util3d;
    using main;
    using data;
    using java.lang;
    using java.util;
    using System.Linq;

    public partial class Player
    {
        /// <summary>
        /// Sends the player home and returns false if a tenant sits at the player's own cell
        /// `address_`, or if the tenant whose UId is in `schoolParamI_[9]` gives no cheer direction
        /// (-1). Otherwise it picks a random spot in a strip of that cell and queues four entries:
        /// move there, turn, wait 30 and then the cheer wait loop.
        /// </summary>
        public bool ProcScript_practiceGroundCheer_moveCheerPos(int[] script)
        {
            if (schoolManager_.GetTenantFromAddress(address_[0], address_[1]) != null)
            {
                GoHome();
                return false;
            }
            int cheerDirect = game.Tenant.Get_practiceGround_cheerDirect(schoolManager_.GetTenant_fromUId(schoolParamI_[9]), address_);
            if (cheerDirect == -1)
            {
                GoHome();
                return false;
            }
            float xFrom = 0f;
            float xTo = 0f;
            float zFrom = 0f;
            float zTo = 0f;
            // Positions are 100 units per cell. The margin sets how far the strip sits from one
            // cell edge, and the range (45 minus the margin) sets its width: 20 along x and 13
            // along z.
            int marginX = 25;
            int marginZ = 32;
            int rangeX = 45 - marginX;
            int rangeZ = 45 - marginZ;
            // Directions 1 and 2 span the whole cell width in x and take their strip in z;
            // directions 0 and 3 do the reverse. Example: `address_` (3,5) with direction 3 gives
            // x from 325 to 345 and z from 500 to 600.
            if ((cheerDirect == 2) || (cheerDirect == 1))
            {
                xFrom = 100f * address_[0];
                xTo = 100f * (address_[0] + 1);
            }
            else if (cheerDirect == 3)
            {
                xFrom = (100f * address_[0]) + (((100f * marginX) / 100f));
                xTo = xFrom + (((100f * rangeX) / 100f));
            }
            else if (cheerDirect == 0)
            {
                // For direction 0 the strip is measured back from the far edge, so `xTo` is less
                // than `xFrom` and the random value runs downward. With `address_[0]` 3 this gives
                // 375 down to 355.
                xFrom = (100f * (address_[0] + 1)) - (((100f * marginX) / 100f));
                xTo = xFrom - (((100f * rangeX) / 100f));
            }
            if ((cheerDirect == 3) || (cheerDirect == 0))
            {
                zFrom = 100f * address_[1];
                zTo = 100f * (address_[1] + 1);
            }
            else if (cheerDirect == 2)
            {
                zFrom = (100f * (address_[1] + 1)) - (((100f * marginZ) / 100f));
                zTo = zFrom - (((100f * rangeZ) / 100f));
            }
            else if (cheerDirect == 1)
            {
                zFrom = (100f * address_[1]) + (((100f * marginZ) / 100f));
                zTo = zFrom + (((100f * rangeZ) / 100f));
            }
            // `GameUtil.Random(100)` gives 0..99, and `RateConvert` maps that 0..99 range onto
            // from..to. The result is then truncated to an int.
            int x = (int) GameUtil.RateConvert(GameUtil.Random(100), 0f, 99f, xFrom, xTo, true);
            int z = (int) GameUtil.RateConvert(GameUtil.Random(100), 0f, 99f, zFrom, zTo, true);
            // Resets the repeat counter that `ProcScript_practiceGroundCheer_wait` uses to index
            // `PRACTICEGROUNDCHEER_ROOPRATE`, so each new cheer position starts at the first loop
            // rate.
            schoolParamI_[19] = 0;
            this.AddScript_moveGoalPos(x, z, true, 1f);
            this.AddScript_changeDirect4(cheerDirect);
            this.AddScript_waitStop(30);
            this.AddScript_practiceGroundCheer_wait();
            return true;
        }

        public void AddScript_practiceGroundCheer_wait()
        {
            // The second element is the frame counter that `ProcScript_practiceGroundCheer_wait`
            // advances in `script[1]`.
            int[] item = new int[] { 50, 0 };
            this.AddScript(item);
        }

        /// <summary>
        /// Runs once per frame. It returns false while waiting and returns true after it has queued
        /// follow-up entries or set the next go-place. The entry ends after 150 frames, or as soon
        /// as time judge 1 fails.
        /// </summary>
        public bool ProcScript_practiceGroundCheer_wait(int[] script)
        {
            script[1]++;
            // Clears the stored animation frame on every waiting frame. `SetSebF` otherwise sets
            // this same field.
            this.paramI_[7] = 0;
            if ((script[1] >= 150) || !apdat_.frmBaseball_.Is_timeJudge(1))
            {
                this.Set_nextGoPlace(this.schoolParamI_[1], false);
                return true;
            }
            bool cheerTime = false;
            // The tenant is checked only every 10th frame, so a cheer can start only on frames 10,
            // 20, … 140. Every other frame simply returns false.
            if ((script[1] % 10) == 0)
            {
                game.Tenant tenant = this.schoolManager_.GetTenant_fromUId(this.schoolParamI_[9]);
                if ((tenant != null) && tenant.GetTenantData().IsData_practiceGround() && (tenant.tArea_ != null))
                {
                    // If players are active or on standby, cheering is allowed only in area state
                    // 5. If the area is empty and in state 1 while time judge 2 fails, the player
                    // leaves instead.
                    if ((tenant.tArea_.playerList_.Size() > 0) || (tenant.tArea_.standbyList_.Size() > 0))
                    {
                        if (tenant.tArea_.IsState(5))
                        {
                            cheerTime = true;
                        }
                    }
                    else if (tenant.tArea_.IsState(1) && !apdat_.frmBaseball_.Is_timeJudge(2))
                    {
                        this.Set_nextGoPlace(this.schoolParamI_[1], false);
                        return true;
                    }
                }
                // A missing tenant, or one that is no longer a practice ground, also ends the
                // wait.
                if ((tenant == null) || !tenant.GetTenantData().IsData_practiceGround())
                {
                    this.Set_nextGoPlace(this.schoolParamI_[1], false);
                    return true;
                }
            }
            if (cheerTime)
            {
                // School managers cheer with a 70% chance per opportunity and other characters
                // with 35%. Managers and teachers use speech bubble 51 and everyone else uses 50.
                int cheerRate = this.IsCharaTypeSchoolManager() ? 70 : 35;
                bool doCheer = GameUtil.Random(100) < cheerRate;
                int fukidashiId = (this.IsCharaTypeSchoolManager() || this.IsCharaTypeSchoolTeacher()) ? 51 : 50;
                if (doCheer)
                {
                    game.Tenant tenant = this.schoolManager_.GetTenant_fromUId(this.schoolParamI_[9]);
                    int playerSchoolId = -1;
                    if (tenant != null)
                    {
                        // -1 means no target player school. In that case the cheer still plays,
                        // but no parameter-up entries are queued.
                        playerSchoolId = tenant.Get_practiceCheer_playerSchoolId();
                    }
                    this.AddScript_waitStop(PRACTICEGROUNDCHEER_CHEER_WAITDATA[0]);
                    this.AddScript_fukidashi(fukidashiId, 0);
                    this.AddScript_cheer_jump();
                    this.AddScript_cheer_jump();
                    // Each `cheer_jump` entry lasts 6 frames, so the four jumps take 24 frames.
                    // Subtracting them here keeps the cheer as long as the no-cheer branch's
                    // single wait over the `WAITDATA` sum, assuming each `waitStop` lasts its
                    // argument in frames.
                    this.AddScript_waitStop(PRACTICEGROUNDCHEER_CHEER_WAITDATA[1] - 24);
                    this.AddScript_cheer_jump();
                    this.AddScript_cheer_jump();
                    if (playerSchoolId != -1)
                    {
                        // `upCount` is an index drawn from the weights in
                        // `PRACTICEGROUNDCHEER_CHEER_UPNUM`. It is also used as the key into the
                        // interval table, so more ups can come with a different spacing.
                        int upCount = GameUtil.GetAryRateIndex2(PRACTICEGROUNDCHEER_CHEER_UPNUM);
                        int upInterval = PRACTICEGROUNDCHEER_CHEER_UPNUM_WAIT[upCount];
                        // Drawn once for the whole batch, so either every up is a team-parameter
                        // up (23%) or every one is a player parameter up.
                        bool teamParamUp = GameUtil.Random(100) < 23;
                        int index = 0;
                        while (index < upCount)
                        {
                            // Staggers the ups. With an interval of 8 and `upCount` 3, the waits
                            // are 0, 8 and 16.
                            int wait = 0 + (upInterval * index);
                            if (teamParamUp)
                            {
                                this.AddScript_effect(2, wait);
                                // The team parameter is added right away on each iteration; only
                                // the visual effect is delayed by `wait`.
                                udat_.Add_teamParam(1, 1, new int[0]);
                            }
                            else
                            {
                                int paramUpId = 0;
                                // `tenant` cannot be null here, because `playerSchoolId` is only
                                // set from a non-null tenant. When the tenant has an area, the
                                // parameter id follows the rate row for the area's current
                                // practice policy; otherwise it is uniform over 0..7.
                                if (tenant.tArea_ != null)
                                {
                                    paramUpId = GameUtil.GetAryRateIndex2(game.UserData.PRACTICE_POLICY_STATUSRATE[tenant.tArea_.Get_practicePolicy_policy()]);
                                }
                                else
                                {
                                    paramUpId = GameUtil.Random(8);
                                }
                                this.AddScript_practiceGroundCheer_paramUp(this.schoolParamI_[9], playerSchoolId, paramUpId, wait);
                            }
                            index++;
                        }
                    }
                    this.AddScript_waitStop(PRACTICEGROUNDCHEER_CHEER_WAITDATA[2]);
                }
                else
                {
                    // The no-cheer branch idles for the same total time as the full cheer
                    // sequence, so both outcomes keep the same rhythm.
                    int waitTotal = 0;
                    for (int i = 0; i < PRACTICEGROUNDCHEER_CHEER_WAITDATA.Length; i++)
                    {
                        waitTotal += PRACTICEGROUNDCHEER_CHEER_WAITDATA[i];
                    }
                    this.AddScript_waitStop(waitTotal);
                }
                // `schoolParamI_[19]` counts how many times the wait has looped. It is clamped so
                // that later loops reuse the last rate in `PRACTICEGROUNDCHEER_ROOPRATE`. Each
                // successful roll queues another wait and raises the counter.
                int loopRate = PRACTICEGROUNDCHEER_ROOPRATE[AppData.Clamp(this.schoolParamI_[19], 0, PRACTICEGROUNDCHEER_ROOPRATE.Length - 1)];
                if (GameUtil.Random(100) < loopRate)
                {
                    this.AddScript_practiceGroundCheer_wait();
                    this.schoolParamI_[19]++;
                }
                else
                {
                    this.AddScript_setNextGoPlace(this.schoolParamI_[1]);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Packs the tenant UId, the target player's school id, the parameter id and a delay.
        /// `ProcScript_practiceGroundCheer_paramUp` reads these as `script[1]` to `script[4]`.
        /// </summary>
        public void AddScript_practiceGroundCheer_paramUp(int tenantUid, int player_schoolId, int paramUpId, int wait)
        {
            int[] item = new int[] { 51, tenantUid, player_schoolId, paramUpId, wait };
            this.AddScript(item);
        }

        /// <summary>
        /// Finds the first player in the tenant area whose `paramI_[3]` equals the stored school id
        /// and gives that player effect 0 with the stored delay and parameter id. If there is no
        /// tenant, no area or no match, nothing happens; the entry still reports done.
        /// </summary>
        public bool ProcScript_practiceGroundCheer_paramUp(int[] script)
        {
            game.Tenant tenant = this.schoolManager_.GetTenant_fromUId(script[1]);
            if ((tenant != null) && (tenant.tArea_ != null))
            {
                for (int i = 0; i < tenant.tArea_.playerList_.Size(); i++)
                {
                    Player player = tenant.tArea_.playerList_.ElementAt(i);
                    if (player.paramI_[3] == script[2])
                    {
                        int[] expressionParam = new int[] { script[3] };
                        // Only the first matching player gets the effect, even if several share
                        // the school id.
                        player.Add_effect(0, script[4], expressionParam);
                        break;
                    }
                }
            }
            return true;
        }

        public void AddScript_fukidashi(int fukidashiId, int wait)
        {
            int[] item = new int[] { 52, fukidashiId, wait };
            this.AddScript(item);
        }

        public bool ProcScript_fukidashi(int[] script)
        {
            // The bubble id and delay come straight from the entry built by `AddScript_fukidashi`.
            this.Regist_charaFukidashi_player(script[1], script[2]);
            return true;
        }

        public void AddScript_effect(int effectId, int wait)
        {
            int[] item = new int[] { 53, effectId, wait };
            this.AddScript(item);
        }

        public bool ProcScript_effect(int[] script)
        {
            this.Add_effect(script[1], script[2], new int[0]);
            return true;
        }

        public void AddScript_setNextGoPlace(int old_goType)
        {
            // Stores the go-type so that, when the queue reaches this entry, `Set_nextGoPlace`
            // receives it after the preceding waits and cheers have run.
            int[] item = new int[] { 54, old_goType };
            this.AddScript(item);
        }

        public bool ProcScript_setNextGoPlace(int[] script)
        {
            this.Set_nextGoPlace(script[1], false);
            return true;
        }

        public void AddScript_cheer_jump()
        {
            int[] item = new int[] { 55, 0 };
            this.AddScript(item);
        }

        /// <summary>
        /// Plays one 6-frame hop. During frames 0..3 the height follows `GetParabolaValue` with
        /// peak parameter 2 over 4 frames; frames 4 and 5 hold the player on the ground. The method
        /// returns true once the counter in `script[1]` reaches 6, then resets the animation to seb
        /// 0.
        /// </summary>
        public bool ProcScript_cheer_jump(int[] script)
        {
            int[] phaseEnd = new int[] { 4, 6 };
            int phase = 0;
            int phaseCnt = 0;
            if (script[1] < phaseEnd[0])
            {
                phase = 0;
                phaseCnt = script[1];
            }
            else
            {
                phase = 1;
                phaseCnt = script[1] - phaseEnd[0];
            }
            // Seb 9 and its frame are reapplied every frame, so another routine that changes the
            // animation mid-hop is overridden on the next frame.
            this.ChangeSeb(9);
            this.SetSebF(1);
            if (phase == 0)
            {
                this.pos_.y_ = GameUtil.GetParabolaValue(2f, phaseEnd[0], phaseCnt);
            }
            else
            {
                this.pos_.y_ = 0f;
            }
            // Flag 0x2000 is switched on each frame of the hop. `ChangeSeb(0)` at the end does not
            // switch it off.
            this.OnFlag(0x2000);
            script[1]++;
            if (script[1] >= phaseEnd[phaseEnd.Length - 1])
            {
                this.ChangeSeb(0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Appends to `script_` when `paramI_[11]` is -1. Otherwise it inserts at that index and
        /// advances it, which keeps a run of inserts in call order. For example, with `paramI_[11]`
        /// at 2, adding A then B puts A at 2 and B at 3.
        /// </summary>
        public void AddScript(int[] script)
        {
            if (this.paramI_[11] == -1)
            {
                this.script_.AddElement(script);
            }
            else
            {
                this.script_.InsertElementAt(script, this.paramI_[11]);
                this.paramI_[11]++;
            }
        }

        public void ClearScript()
        {
            this.script_.RemoveAllElements();
        }

        public void LogOut_script()
        {
        }

        /// <summary>
        /// Frame 0 stores 0. Frame n stores one past the nth entry of `animeFrame_`. For example,
        /// with `animeFrame_` {5, 10}, `SetSebF(1)` stores 6 and `SetSebF(2)` stores 11.
        /// </summary>
        public void SetSebF(int animeFrame)
        {
            CharaAnimeSebData dat = this.GetCharaAnimeSebData();
            this.paramI_[7] = (animeFrame == 0) ? 0 : (dat.animeFrame_[animeFrame - 1] + 1);
        }

        /// <summary>
        /// Does nothing if the player holds no ball. A pitch records match stat 7 and spends
        /// physical strength weighted by the current batter's evaluation. A match-form sound plays,
        /// then the ball takes its target from `GetThrowBallInfo` before the player releases it.
        /// </summary>
        public void ThrowBall(bool isPitcher, bool isExistGap)
        {
            if (this.haveBall_ == null)
            {
                return;
            }
            if (isPitcher)
            {
                this.GetPlayerData().AddMatchRecord(7, 1);
                int eva = this.gameManager_.GetOffenceTeam().GetBatter().GetPlayerData().Get_evaParamStatus_batter();
                this.GetPlayerData().Decrease_physical(1, eva, this.GetTeamData());
            }
            if (udat_.IsMatchForm())
            {
                apdat_.PlaySe(isPitcher ? 24 : 28);
            }
            int[] throwBallInfo = this.GetThrowBallInfo();
            this.haveBall_.SetMoveParam(this, throwBallInfo, isExistGap);
            this.ReleaseBall();
        }

        /// <summary>
        /// Chooses who or what to throw to as {index, position id, target type}. The rules are
        /// checked in this order: a pitcher in step 7 or 8 throws type 1 at position 1; step 18
        /// throws type 3 to fielder 0; a throw already planned in `ballHolderP_` is used as stored;
        /// then an out play at a covered base; then the step-4 cases by fielding position; and
        /// finally a base throw.
        /// </summary>
        public int[] GetThrowBallInfo()
        {
            int targetIndex = 0;
            int targetPosition = 0;
            int targetType = 0;
            if (this.IsPitcher() && (this.gameManager_.IsStep(7) || this.gameManager_.IsStep(8)))
            {
                targetIndex = 1;
                targetPosition = 1;
                targetType = 1;
            }
            else if (this.gameManager_.IsStep(18))
            {
                targetIndex = 0;
                targetPosition = 0;
                targetType = 3;
            }
            else if (this.ballHolderP_[0] == 1)
            {
                targetIndex = this.ballHolderP_[2];
                targetPosition = this.ballHolderP_[3];
                targetType = this.ballHolderP_[4];
            }
            else
            {
                // When an out target exists, the throw goes to whoever covers that base. If nobody
                // covers it, all three values stay 0.
                object[] outInfo = this.team_.GetThrowOutTarget_outInfo();
                if (outInfo != null)
                {
                    int[] outTarget = (int[]) outInfo[0];
                    int baseId = outTarget[1];
                    Player player = this.team_.GetBaseCoverPlayer(baseId);
                    if (player != null)
                    {
                        targetIndex = player.paramI_[12];
                        targetPosition = GameManager.BASE_TO_POSITION_ID[baseId];
                        targetType = 2;
                    }
                }
                else if (this.gameManager_.IsDeffenceStep(4) && (this.IsLeft() || this.IsCenter() || this.IsRight()))
                {
                    // Outfielders in deffence step 4 throw to fielder 3 or 5, as picked by
                    // `GetNearCharaPosFrom2Pos`. The throw aims at the base (type 2) only if that
                    // fielder is on base 2; otherwise it aims at the player (type 3).
                    targetIndex = this.team_.GetNearCharaPosFrom2Pos(this.pos_, 3, 5);
                    targetPosition = 3;
                    Player player = this.team_.deffencePlayerAry_[targetIndex];
                    targetType = player.IsOnBase(2) ? 2 : 3;
                }
                else if (this.gameManager_.IsDeffenceStep(4) && (this.IsFirst() || this.IsSecond() || this.IsThird() || this.IsShort() || this.IsCatcher()))
                {
                    targetIndex = 0;
                    targetPosition = 0;
                    targetType = 3;
                }
                else
                {
                    // Otherwise the throw goes to base 2 when this player's `paramI_[12]` is 4 and
                    // to base 4 in every other case.
                    targetType = 2;
                    if (this.paramI_[12] == 4)
                    {
                        targetIndex = 2;
                        targetPosition = 2;
                    }
                    else
                    {
                        targetIndex = 4;
                        targetPosition = 4;
                    }
                }
            }
            // Writes into the shared `throwBallParam` field and returns that same array. A later
            // call overwrites values an earlier caller still holds.
            throwBallParam[0] = targetIndex;
            throwBallParam[1] = targetPosition;
            throwBallParam[2] = targetType;
            return throwBallParam;
        }

        /// <summary>
        /// Turns the {index, position id, type} triple into a world point. Type 1 uses the pitch
        /// target, or the batter's position on a dead ball. Type 2 uses a base position and type 3
        /// uses a fielder's current position. The result lives in the shared `temp_goalPos`, which
        /// keeps its previous contents for any other type.
        /// </summary>
        public Vector3D GetGoalPosFromThrowBallInfo(int[] throwBallInfo, bool isDeadBall)
        {
            int index = throwBallInfo[0];
            int positionId = throwBallInfo[1];
            int targetType = throwBallInfo[2];
            if (targetType == 1)
            {
                if (isDeadBall)
                {
                    Player batter = this.gameManager_.GetOffenceTeam().GetBatter();
                    temp_goalPos.Set(batter.pos_);
                }
                else
                {
                    temp_goalPos.Set(game.Map.POSITION_POS[positionId]);
                }
            }
            else if (targetType == 2)
            {
                temp_goalPos.Set(game.Map.POSITION_BASEPOS[positionId]);
            }
            else if (targetType == 3)
            {
                Player playerTemp = this.team_.deffencePlayerAry_.ElementAt(index);
                temp_goalPos.Set(playerTemp.pos_);
            }
            return temp_goalPos;
        }

        public void Move()
        {
            // `old_pos_` lets the direction update and the runner-collision rollback below compare
            // with, or return to, the position before this frame's step.
            this.old_pos_.Set(this.pos_);
            float rateX = 0f;
            float rateZ = 0f;
            if (this.CheckFlag(0x20))
            {
                rateX = 0.91f;
                rateZ = 0.91f;
            }
            else
            {
                // Horizontal velocity decays by a constant factor each frame: 0.91 under flag
                // 0x20, otherwise `MOVE_A_RATE`. Vertical velocity instead accumulates `a_.y_`.
                rateX = MOVE_A_RATE.x_;
                rateZ = MOVE_A_RATE.z_;
            }
            this.v_.x_ *= rateX;
            this.v_.y_ += this.a_.y_;
            this.v_.z_ *= rateZ;
            this.pos_.x_ += this.v_.x_;
            this.pos_.y_ += this.v_.y_;
            this.pos_.z_ += this.v_.z_;
            // Landing clears vertical acceleration as well as velocity, so a hop or fall ends
            // fully on the ground.
            if (this.pos_.y_ < 0f)
            {
                this.a_.y_ = 0f;
                this.v_.y_ = 0f;
                this.pos_.y_ = 0f;
            }
            // Below 1 unit per frame on both x and z, the direction update, base running and the
            // flag-4 stop are all skipped.
            if ((JMath.Abs(this.v_.x_) < 1f) && (JMath.Abs(this.v_.z_) < 1f))
            {
                return;
            }
            // Facing is only updated while the animation is seb 0 or seb 2.
            if (!this.IsSeb(0) && !this.IsSeb(2))
            {
                return;
            }
            if (this.CheckFlag(2))
            {
                int[] moveDirect = this.gameManager_.GetMoveDirect(this.old_pos_, this.pos_);
                if (moveDirect != null)
                {
                    this.ChangeDirect8(DIRECT8_CONVERT[moveDirect[0]]);
                    this.ChangeDirect4(DIRECT4_CONVERT[moveDirect[1]]);
                    this.Proc_setMoveDirect_inSchool();
                }
            }
            // For a running offence player (`runP_[0]` is 1) outside step 20, the base state is
            // updated after the move. If another runner is within 20 units, the step is undone,
            // the runner stops, and the base state is recomputed from the restored position.
            if (((this.team_ != null) && this.team_.IsOffenceTern()) && (!this.gameManager_.IsStep(20) && (this.runP_[0] == 1)))
            {
                this.Update_baseProcess();
                if (this.IsExistNearRunner(20))
                {
                    this.pos_.Set(this.old_pos_);
                    this.v_.Set(0f, 0f, 0f);
                    this.Update_baseProcess();
                }
            }
            // Under flag 4 the player still completes this frame's move, but starts the next frame
            // at rest.
            if (this.CheckFlag(4))
            {
                this.v_.Set(0f, 0f, 0f);
            }
        }

        public bool SetMoveParam(Vector3D goalPos)
        {
            return this.SetMoveParam(goalPos, 1f);
        }

        public bool SetMoveParam(Vector3D goalPos, float multiSpeed)
        {
            return this.SetMoveParam(goalPos, multiSpeed, true);
        }

        /// <summary>
        /// Builds a speed evaluation from the base speed plus skill bonuses: +50 with skill 50
        /// while stealing on offence, +100 with skill 31 and +50 with skill 32 on defence. Skill
        /// 220 then scales the sum by its skill value as a percentage. `GetMoveSpeed` adds range
        /// bonuses for the same skills, so they count twice along this path.
        /// </summary>
        public bool SetMoveParam(Vector3D goalPos, float multiSpeed, bool goalStop)
        {
            PlayerData dat = this.GetPlayerData();
            int speedEva = dat.GetEva_speed();
            if (this.gameManager_.Is_playerOffence(this))
            {
                if (this.Is_stealBaseAct() && dat.Is_equipSkill(50))
                {
                    speedEva += 50;
                }
            }
            else if (this.gameManager_.Is_playerDeffence(this))
            {
                if (dat.Is_equipSkill(31))
                {
                    speedEva += 100;
                }
                if (dat.Is_equipSkill(32))
                {
                    speedEva += 50;
                }
            }
            if (dat.Is_equipSkill(220))
            {
                speedEva = (speedEva * data.SkillData.Get_skillValue(new int[] { 220 })) / 100;
            }
            return this.SetMoveParam(goalPos, multiSpeed, goalStop, speedEva);
        }

        /// <summary>
        /// Accelerates the player toward `goalPos` on the x–z plane and returns true only on
        /// arrival, which is within 5 units. On arrival with `goalStop` set, the player snaps to
        /// the goal at ground height with zero velocity. Callers call it every frame until it
        /// returns true.
        /// </summary>
        public bool SetMoveParam(Vector3D goalPos, float multiSpeed, bool goalStop, int speedEva)
        {
            float speed = 0f;
            float speedMax = 0f;
            bool gateClose = this.Is_gateClose_speedUpReturnMode();
            bool schoolOut = this.Is_move_schoolOut();
            // Gate-close speed-up mode and school-out moves multiply the speed by
            // `SPEED_SPEEDUP_RATE`.
            if (gateClose || schoolOut)
            {
                multiSpeed *= SPEED_SPEEDUP_RATE;
            }
            // Pass-by characters, and school players not inside a tenant area, use the fixed
            // school speeds instead of the evaluation-based ones.
            if (this.IsCharaTypeSchoolPasser() || (this.IsCharaTypeSchoolPlayer() && (this.tArea_ == null)))
            {
                speed = this.GetMoveSpeed_school() * multiSpeed;
                speedMax = this.GetMoveSpeedMax_school() * multiSpeed;
            }
            else
            {
                speed = this.GetMoveSpeed(speedEva) * multiSpeed;
                speedMax = this.GetMoveSpeedMax(speedEva) * multiSpeed;
            }
            float dx = goalPos.x_ - this.pos_.x_;
            float dz = goalPos.z_ - this.pos_.z_;
            float dis = (float) JMath.Sqrt(((double) (dx * dx)) + ((double) (dz * dz)));
            // The run animation is set before the arrival test, unless the current seb is 2
            // already. School players and pass-by characters keep their own animation, except
            // school players in gate-close mode.
            if (this.paramI_[6] != 2)
            {
                if ((gateClose && this.IsCharaTypeSchoolPlayer()) || (!this.IsCharaTypeSchoolPlayer() && !this.IsCharaTypeSchoolPasser()))
                {
                    this.ChangeSeb(2);
                }
            }
            if (dis < 5f)
            {
                this.SetSebF(0);
                if (goalStop)
                {
                    this.pos_.Set(goalPos.x_, 0f, goalPos.z_);
                    this.v_.Set(0f, 0f, 0f);
                }
                return true;
            }
            // With `goalStop`, the push toward the goal equals the remaining distance, so the
            // length cap below alone sets the pace. For example, with a remaining distance of 40
            // and a cap of 6, a player at rest moves 6 units this frame.
            if (goalStop)
            {
                speed = dis;
            }
            this.v_.x_ += (dx * speed) / dis;
            this.v_.z_ += (dz * speed) / dis;
            float vLen = (float) JMath.Sqrt((double) ((this.v_.x_ * this.v_.x_) + (this.v_.z_ * this.v_.z_)));
            // Rescales the combined x–z velocity to `speedMax`, which keeps its direction but
            // bounds it even after several frames of pushes.
            if (vLen > speedMax)
            {
                this.v_.x_ = (this.v_.x_ * speedMax) / vLen;
                this.v_.z_ = (this.v_.z_ * speedMax) / vLen;
            }
            return false;
        }

        public float GetMoveSpeed()
        {
            PlayerData dat = this.GetPlayerData();
            int eva = dat.GetEva_speed();
            return this.GetMoveSpeed(eva);
        }

        /// <summary>
        /// Maps `eva` from the 0..1000 range onto the `SPEED_DATA` bounds through `RateConvert`.
        /// Before that, the bounds shift by +0.25 for skill 50 while stealing, or by +0.5 for skill
        /// 31 and +0.25 for skill 32 on defence.
        /// </summary>
        public float GetMoveSpeed(int eva)
        {
            float minValue = SPEED_DATA[0];
            float maxValue = SPEED_DATA[1];
            if (this.gameManager_.Is_playerOffence(this))
            {
                PlayerData dat = this.GetPlayerData();
                if (this.Is_stealBaseAct() && dat.Is_equipSkill(50))
                {
                    minValue += 0.25f;
                    maxValue += 0.25f;
                }
            }
            else if (this.gameManager_.Is_playerDeffence(this))
            {
                PlayerData playerData = this.GetPlayerData();
                if (playerData.Is_equipSkill(31))
                {
                    minValue += 0.5f;
                    maxValue += 0.5f;
                }
                if (playerData.Is_equipSkill(32))
                {
                    minValue += 0.25f;
                    maxValue += 0.25f;
                }
            }
            return GameUtil.RateConvert(eva, 0f, 1000f, minValue, maxValue, true);
        }

        public float GetMoveSpeedMax()
        {
            PlayerData dat = this.GetPlayerData();
            int eva = dat.GetEva_speed();
            return this.GetMoveSpeedMax(eva);
        }

        /// <summary>
        /// Same mapping and skill shifts as `GetMoveSpeed`, with both bounds multiplied by
        /// `SPEED_MAX_RATE`. This sets the velocity cap used by `SetMoveParam`.
        /// </summary>
        public float GetMoveSpeedMax(int eva)
        {
            float minValue = SPEED_DATA[0];
            float maxValue = SPEED_DATA[1];
            if (this.gameManager_.Is_playerOffence(this))
            {
                PlayerData dat = this.GetPlayerData();
                if (this.Is_stealBaseAct() && dat.Is_equipSkill(50))
                {
                    minValue += 0.25f;
                    maxValue += 0.25f;
                }
            }
            else if (this.gameManager_.Is_playerDeffence(this))
            {
                PlayerData playerData = this.GetPlayerData();
                if (playerData.Is_equipSkill(31))
                {
                    minValue += 0.5f;
                    maxValue += 0.5f;
                }
                if (playerData.Is_equipSkill(32))
                {
                    minValue += 0.25f;
                    maxValue += 0.25f;
                }
            }
            return GameUtil.RateConvert(eva, 0f, 1000f, minValue * SPEED_MAX_RATE, maxValue * SPEED_MAX_RATE, true);
        }

        public float GetMoveSpeed_school()
        {
            return 4f;
        }

        public float GetMoveSpeedMax_school()
        {
            // The school movement cap is the flat school speed of 4 scaled by the same
            // `SPEED_MAX_RATE` as match players.
            return (this.GetMoveSpeed_school() * SPEED_MAX_RATE);
        }

        /// <summary>
        /// Maps the throw-speed evaluation, raised by +100 with skill 30 and +50 with skill 32,
        /// from 0..1000 onto a range that starts at 25..46 and widens with those same skills.
        /// </summary>
        public float GetThrowSpeed()
        {
            PlayerData dat = this.GetPlayerData();
            int eva_throwSpeed = dat.GetEva_throwSpeed();
            float minValue = 25f;
            float maxValue = 46f;
            if (dat.Is_equipSkill(30))
            {
                minValue += 1f;
                maxValue += 2f;
                eva_throwSpeed += 100;
            }
            if (dat.Is_equipSkill(32))
            {
                minValue += 0.5f;
                maxValue += 1f;
                eva_throwSpeed += 50;
            }
            float speed = GameUtil.RateConvert(eva_throwSpeed, 0f, 1000f, minValue, maxValue, true);
            // On a steal defence in match form, a catcher's throw is boosted by a factor that runs
            // from 1.15 toward 1.05 as `eva_throwSpeed` rises. Weaker arms therefore gain
            // relatively more.
            if ((udat_.IsMatchForm() && this.IsCatcher()) && this.gameManager_.Is_deffence_from_stealBase())
            {
                float stealRate = GameUtil.RateConvert(eva_throwSpeed, 0f, 1000f, 1.15f, 1.05f, true);
                speed *= stealRate;
            }
            return speed;
        }

        /// <summary>
        /// Maximum throw distance runs from 1.1 to 2.2 base-to-base distances as the defence
        /// evaluation goes from 0 to 1000.
        /// </summary>
        public float GetThrowDisMax()
        {
            float minValue = game.Map.BASE_TO_BASE_DIS * 1.1f;
            float maxValue = game.Map.BASE_TO_BASE_DIS * 2.2f;
            PlayerData dat = this.GetPlayerData();
            int eva_deffence = dat.GetEva_deffence();
            return GameUtil.RateConvert(eva_deffence, 0f, 1000f, minValue, maxValue, true);
        }

        public int GetDeffenceEva()
        {
            return 500;
        }

        /// <summary>
        /// Decides what the ball holder does this frame. Before step 14, only the pitcher (wait)
        /// and the catcher (wait and decide in step 9, return the ball in step 18) queue scripts.
        /// In step 18 the pitcher starts the next batter and anyone else throws. Otherwise
        /// `Proc_ballHolder` runs, except for a catcher in step 19.
        /// </summary>
        public void Proc_instruction_ballHolderDecide()
        {
            if (this.gameManager_.IsUnderStep(14, false))
            {
                if (this.IsPitcher())
                {
                    this.AddScript_pitcherWait();
                }
                else if (this.IsCatcher())
                {
                    if (this.gameManager_.IsStep(9))
                    {
                        this.AddScript_catcherWait();
                        this.AddScript_catcherNextDecide();
                    }
                    else if (this.gameManager_.IsStep(18))
                    {
                        this.AddScript_returnToPitcher();
                    }
                }
                return;
            }
            if (this.gameManager_.IsStep(18))
            {
                if (this.IsPitcher())
                {
                    this.gameManager_.Proc_GoBatterStep_fromBallReturn();
                    return;
                }
                // The throw has a gap unless this player's `paramI_[12]` is 1.
                bool isExistGap = this.paramI_[12] != 1;
                this.AddScript_throwBall(isExistGap);
            }
            else if (!this.IsCatcher() || !this.gameManager_.IsStep(19))
            {
                this.Proc_ballHolder();
            }
        }

        /// <summary>
        /// Acts only while nobody holds the ball. `GetDeffenceCatchType` must run first, because it
        /// also sets `paramI_[13]`, the trajectory index that the base-around and chara-around
        /// routines chase.
        /// </summary>
        public void Proc_instruction_ballCatch()
        {
            Ball ball = this.gameManager_.GetBall();
            if (ball.havePlayer_ == null)
            {
                int catchType = this.GetDeffenceCatchType(ball);
                if (catchType == 0)
                {
                    this.Proc_catchBall_fly();
                }
                else if (catchType == 1)
                {
                    this.Proc_catchBall_base();
                }
                else if (catchType == 2)
                {
                    this.Proc_catchBall_baseAround();
                }
                else if (catchType == 3)
                {
                    this.Proc_catchBall_chara();
                }
                else if (catchType == 4)
                {
                    this.Proc_catchBall_charaAround();
                }
                else if (catchType == 5)
                {
                    this.Proc_catchBall_grounder_ver2();
                }
            }
        }

        /// <summary>
        /// Chases the ball's landing point `catchPos_`. On arrival, it shows speech bubble 40 once
        /// per play if at least 20 frames remain before landing, using `ballHolderP_[6]` as the
        /// shown flag. It then holds catch pose 15 and faces back along the ball's flight.
        /// </summary>
        public void Proc_catchBall_fly()
        {
            Ball ball = this.gameManager_.GetBall();
            this.goalPos_.Set(ball.catchPos_);
            if (this.SetMoveParam(this.goalPos_))
            {
                int framesToLand = ball.paramI_[13] - ball.paramI_[9];
                if ((framesToLand >= 20) && (this.ballHolderP_[6] == 0))
                {
                    this.ballHolderP_[6] = 1;
                    this.Regist_charaFukidashi_player(40);
                }
                if (this.paramI_[6] != 15)
                {
                    this.ChangeSeb(15);
                }
                this.SetSebF(1);
                this.ChangeDirect8(this.gameManager_.GetReverseDirect(ball.paramI_[7]));
                this.ChangeDirect4(this.gameManager_.GetReverseDirect(ball.paramI_[8]));
            }
        }

        /// <summary>
        /// Runs to the base given by `ball.paramI_[6]`. Once there, it turns toward the ball if the
        /// ball is over 150 units away; the reverse-direction calls that follow then set the final
        /// facing.
        /// </summary>
        public void Proc_catchBall_base()
        {
            Ball ball = this.gameManager_.GetBall();
            this.goalPos_.Set(game.Map.POSITION_BASEPOS[ball.paramI_[6]]);
            if (this.SetMoveParam(this.goalPos_))
            {
                float ballDis = (float) Math.Sqrt((double) (((ball.pos_.x_ - this.pos_.x_) * (ball.pos_.x_ - this.pos_.x_)) + ((ball.pos_.z_ - this.pos_.z_) * (ball.pos_.z_ - this.pos_.z_))));
                if (ballDis > 150f)
                {
                    this.SetDirectFrom2Pos(this.pos_, ball.pos_);
                }
                this.SetSebF(0);
                this.ChangeDirect8(this.gameManager_.GetReverseDirect(ball.paramI_[7]));
                this.ChangeDirect4(this.gameManager_.GetReverseDirect(ball.paramI_[8]));
            }
        }

        /// <summary>
        /// Goes to the trajectory point picked by `GetDeffenceCatchType`, which is the closest
        /// approach found. If that scan found no low point, the index is -1 and the player follows
        /// the ball's current position.
        /// </summary>
        public void Proc_catchBall_baseAround()
        {
            Ball ball = this.gameManager_.GetBall();
            if (this.paramI_[13] == -1)
            {
                this.goalPos_.Set(ball.pos_);
            }
            else
            {
                this.goalPos_.Set(ball.movePosData_[this.paramI_[13]]);
            }
            if (this.SetMoveParam(this.goalPos_))
            {
                this.ChangeDirect8(this.gameManager_.GetReverseDirect(ball.paramI_[7]));
                this.ChangeDirect4(this.gameManager_.GetReverseDirect(ball.paramI_[8]));
            }
        }

        /// <summary>
        /// The ball is already coming to this player, so the player stays put, faces the throw and
        /// holds frame 0.
        /// </summary>
        public void Proc_catchBall_chara()
        {
            Ball ball = this.gameManager_.GetBall();
            this.ChangeDirect8(this.gameManager_.GetReverseDirect(ball.paramI_[7]));
            this.ChangeDirect4(this.gameManager_.GetReverseDirect(ball.paramI_[8]));
            this.SetSebF(0);
        }

        public void Proc_catchBall_charaAround()
        {
            Ball ball = this.gameManager_.GetBall();
            if (this.paramI_[13] == -1)
            {
                this.goalPos_.Set(ball.pos_);
            }
            else
            {
                this.goalPos_.Set(ball.movePosData_[this.paramI_[13]]);
            }
            if (this.SetMoveParam(this.goalPos_))
            {
                this.ChangeDirect8(this.gameManager_.GetReverseDirect(ball.paramI_[7]));
                this.ChangeDirect4(this.gameManager_.GetReverseDirect(ball.paramI_[8]));
            }
        }

        /// <summary>
        /// Picks where a fielder should meet a ground ball by searching at most 50 frames of the
        /// stored trajectory, starting at the ball's current index `ball.paramI_[9]`. Points at
        /// height 12.5 or above are skipped as too high to field.
        /// </summary>
        public void Proc_catchBall_grounder_ver2()
        {
            Ball ball = this.gameManager_.GetBall();
            int searchMax = 50;
            bool nearBall = false;
            for (int index = ball.paramI_[9]; index < ball.paramI_[10]; index++)
            {
                int elapsed = index - ball.paramI_[9];
                if (elapsed >= searchMax)
                {
                    break;
                }
                Vector3D ballPos = ball.movePosData_[index];
                if (ballPos.y_ >= 12.5f)
                {
                    continue;
                }
                float lenFrom2Pos = GameUtil.GetLenFrom2Pos(ballPos, this.pos_);
                // If any low point in the window passes within 15 units of the player, the ball is
                // close enough to chase directly.
                if (lenFrom2Pos < 15f)
                {
                    nearBall = true;
                    break;
                }
            }
            int reachIndex = -1;
            int bestIndex = -1;
            int bestMargin = -2147483647;
            bool checkInField = this.IsInFieldPlayer();
            if (!nearBall)
            {
                for (int index = ball.paramI_[9]; index < ball.paramI_[10]; index++)
                {
                    // Once the window is used up, the point 50 frames ahead becomes the fallback
                    // unless a candidate was already recorded.
                    int elapsed = index - ball.paramI_[9];
                    if (elapsed >= searchMax)
                    {
                        if (bestIndex == -1)
                        {
                            bestIndex = index;
                        }
                        break;
                    }
                    Vector3D ballPos = ball.movePosData_[index];
                    if (ballPos.y_ >= 12.5f)
                    {
                        continue;
                    }
                    // Infielders ignore points outside the infield.
                    if (checkInField && !this.gameManager_.IsInField(ballPos))
                    {
                        continue;
                    }
                    float len = GameUtil.GetLenFrom2Pos(ballPos, this.pos_);
                    // The margin is frames of the ball's travel to this point minus the player's
                    // travel time. The first positive margin wins: for example, a point 20 frames
                    // out that the player reaches in 15 gives +5 and is taken. Otherwise the point
                    // with the best margin so far is kept.
                    int margin = elapsed - this.GetMoveArriveTime(len);
                    if (margin > bestMargin)
                    {
                        bestMargin = margin;
                        bestIndex = index;
                    }
                    if (margin > 0)
                    {
                        reachIndex = index;
                        break;
                    }
                }
            }
            if (nearBall)
            {
                this.goalPos_.Set(ball.pos_);
            }
            else if (reachIndex != -1)
            {
                this.goalPos_.Set(ball.movePosData_[reachIndex]);
            }
            else if (bestIndex != -1)
            {
                this.goalPos_.Set(ball.movePosData_[bestIndex]);
            }
            else
            {
                this.goalPos_.Set(ball.pos_);
            }
            // The chosen point is also recorded as this fielder's defence position before the
            // player moves toward it.
            this.Update_deffencePos(this.goalPos_);
            if (this.SetMoveParam(this.goalPos_))
            {
                this.ChangeDirect8(this.gameManager_.GetReverseDirect(ball.paramI_[7]));
                this.ChangeDirect4(this.gameManager_.GetReverseDirect(ball.paramI_[8]));
            }
        }

        /// <summary>
        /// Classifies how this player should catch the ball. In step 18, with `ball.paramI_[4]` at
        /// 1, the result is type 3. In deffence step 1, a fly is type 0, or type 5 in
        /// fly-to-grounder mode. Outside deffence step 4 the result is type 5. In step 4 a throw
        /// aimed at a base (`ball.paramI_[3]` is 2) is type 1 and other throws are type 3, falling
        /// back to 2 or 4 if the ball never comes within 30 units.
        /// </summary>
        public int GetDeffenceCatchType(Ball ball)
        {
            if (this.gameManager_.IsStep(18) && (ball.paramI_[4] == 1))
            {
                return 3;
            }
            if (this.gameManager_.IsDeffenceStep(1))
            {
                if (this.team_.IsCatchMode_FlyToGrounder())
                {
                    return 5;
                }
                return 0;
            }
            if (!this.gameManager_.IsDeffenceStep(4))
            {
                return 5;
            }
            // The distance is measured from the target base for a base throw, and from the player
            // otherwise.
            bool toBase = ball.paramI_[3] == 2;
            int catchType = toBase ? 1 : 3;
            this.paramI_[13] = -1;
            Vector3D fromPos = toBase ? game.Map.POSITION_BASEPOS[ball.paramI_[6]] : this.pos_;
            float prevDis = float.MaxValue;
            int catchIndex = -1;
            for (int index = ball.paramI_[9]; index < ball.paramI_[10]; index++)
            {
                Vector3D ballPos = ball.movePosData_[index];
                // Points at height 25 or above are skipped, so a high throw cannot count as
                // caught.
                if (ballPos.y_ >= 25f)
                {
                    continue;
                }
                float dis = (float) Math.Sqrt((double) (((ballPos.x_ - fromPos.x_) * (ballPos.x_ - fromPos.x_)) + ((ballPos.z_ - fromPos.z_) * (ballPos.z_ - fromPos.z_))));
                // When the distance starts growing, the previous index is stored as the closest
                // approach and the scan stops without a catch.
                if (prevDis < dis)
                {
                    this.paramI_[13] = index - 1;
                    break;
                }
                prevDis = dis;
                // Within 30 units the ball counts as catchable here, and that index is stored in
                // `paramI_[13]`.
                if (dis < 30f)
                {
                    catchIndex = index;
                    this.paramI_[13] = index;
                    break;
                }
            }
            if (catchIndex == -1)
            {
                catchType = toBase ? 2 : 4;
            }
            return catchType;
        }

        /// <summary>
        /// Returns to this player's own field position, faces direction 7 on arrival and holds
        /// frame 0 of seb 35. The animation is applied every frame whether or not the player has
        /// arrived.
        /// </summary>
        public void Proc_instruction_ballCatch_pitcherThrow()
        {
            this.goalPos_.Set(game.Map.POSITION_POS[this.paramI_[12]]);
            if (this.SetMoveParam(this.goalPos_))
            {
                this.ChangeDirect8(7);
            }
            if (this.paramI_[6] != 35)
            {
                this.ChangeSeb(35);
            }
            this.SetSebF(0);
        }

        /// <summary>
        /// Keeps the batter in seb 21, or in seb 33 if already there. Step 8 sets the batter
        /// parameters and queues a swing; step 9 shows the last animation frame; any other step
        /// shows frame 0.
        /// </summary>
        public void Proc_instruction_batter()
        {
            if (!this.IsSeb(21) && !this.IsSeb(33))
            {
                this.ChangeSeb(21);
            }
            if (this.gameManager_.IsStep(8))
            {
                this.Set_batterPParam();
                this.AddScript_batterSwing();
            }
            else if (this.gameManager_.IsStep(9))
            {
                CharaAnimeSebData dat = this.GetCharaAnimeSebData();
                // `SetSebF(n)` reads `animeFrame_[n - 1]`, so passing the array length minus 1
                // selects the start of the last segment.
                this.SetSebF(dat.animeFrame_.Length - 1);
            }
            else
            {
                this.SetSebF(0);
            }
        }
    }
}
