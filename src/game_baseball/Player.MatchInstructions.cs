/*
 * Runs each player's per-frame match behaviour. This covers runner movement along the base paths,
 * fielder actions chosen from the team's defence role flags, walking to and from the bench at a
 * side change, and the bookkeeping for batting, base occupancy and tag collisions. Most state sits
 * in integer arrays read and written by index: paramI_ (position id at 12, team index at 1, bit
 * flags at 10), runP_ for running and batterP_ for batting. The Proc_instruction_* methods pick a
 * goalPos_ and pass it to SetMoveParam. On arrival they set facing with SetDirectFrom2Pos and the
 * animation with ChangeSeb/SetSebF. SetRunningNextBase must fill runP_[8] to runP_[12] before
 * Proc_instruction_runner can choose a goal.
 */
using bririlin.unity;
using UnityEngine;
namespace game_baseball
{
    using cfg;
    using data;
    using game;
    using bririlin.unity.m3d4.util3d;
    using bririlin.unity.util;
    using main;

    public partial class Player
    {
        /// <summary>
        /// Moves a runner one frame toward a goal and returns early when the goal is a fixed base.
        /// The goal comes from one of three modes: the batter-runner's waypoint path, the
        /// destination base itself, or a point interpolated between two bases. After moving, it
        /// checks for a tag by the ball holder and, on arrival, registers the runner on its target
        /// base.
        /// </summary>
        public void Proc_instruction_runner()
        {
            if (this.IsFirstRunner())
            {
                // For the head of the offence list in these steps, the goal is runP_[3] (or
                // runP_[4] in step 18). A value of -1 sends the player to field position 9 or 10,
                // depending on handedness.
                if (gameManager_.IsUnderStep(6, false) || gameManager_.IsStep(15) || gameManager_.IsStep(18))
                {
                    int baseId = runP_[3];
                    if (gameManager_.IsStep(18))
                    {
                        baseId = runP_[4];
                    }
                    if (baseId == -1)
                    {
                        goalPos_.Set(Map.GetPosFromPosition((!IsLeftHandPlayer()) ? 9 : 10));
                    }
                    else
                    {
                        goalPos_.Set(Map.GetPosFromBase(baseId));
                    }
                    SetMoveParam(goalPos_);
                    return;
                }
            }
            else if (gameManager_.IsStep(15) || gameManager_.IsStep(18))
            {
                int baseId = runP_[4];
                goalPos_.Set(Map.GetPosFromBase(baseId));
                SetMoveParam(goalPos_);
                return;
            }
            // Debug test mode freezes the runner once runP_[6] reaches 150.
            if (MyConfig.DEBUG_CHMODE_MATCH_TEST_RUNNER && runP_[6] >= 150)
            {
                return;
            }
            // runP_[9] counts frames since the last SetRunningNextBase, which resets it to 0.
            runP_[9]++;
            bool goalStop = true;
            // Waypoint mode applies only when heading to base 1 from home or no base. It walks
            // through Map.RUNNER_MOVEPOINT_POS with runP_[2] as the index. A left-handed player
            // skips index 0.
            if (runP_[11] == 1 && (runP_[10] == 0 || runP_[10] == -1))
            {
                if (IsLeftHandPlayer() && runP_[2] < 1)
                {
                    runP_[2] = 1;
                }
                // runP_[2] may grow past the last index, because it keeps incrementing once the
                // last point is passed. The clamp keeps the lookup on the final waypoint.
                int movePoint = AppData.ClampMax(runP_[2], Map.RUNNER_MOVEPOINT_POS.Length - 1);
                goalPos_.Set(Map.RUNNER_MOVEPOINT_POS[movePoint]);
                if (game_soccer.GameUtil.Ch_movePointOver(this.pos_, this.v_, goalPos_))
                {
                    runP_[2]++;
                }
                // goalStop stays false while intermediate waypoints remain, so the runner keeps
                // its speed through them and only brakes at the last one.
                if (runP_[2] < Map.RUNNER_MOVEPOINT_POS.Length - 1)
                {
                    goalStop = false;
                }
            }
            else if (runP_[12] == 100)
            {
                int toBase = (runP_[11] != -1) ? runP_[11] : 0;
                goalPos_.Set(Map.POSITION_BASEPOS[GameManager.BASE_TO_POSITION_ID[toBase]]);
            }
            else
            {
                int toBase = (runP_[11] != -1) ? runP_[11] : 0;
                int fromBase = (runP_[10] != -1) ? runP_[10] : 0;
                Vector3D toPos = Map.POSITION_BASEPOS[GameManager.BASE_TO_POSITION_ID[toBase]];
                Vector3D fromPos = Map.POSITION_BASEPOS[GameManager.BASE_TO_POSITION_ID[fromBase]];
                // runP_[12] is a 0–100 percentage along the line from fromBase to toBase, with y
                // forced to ground level. For example, with progress 25, from x=0 and to x=100,
                // the goal x is (100*25 + 0*75)/100 = 25.
                int progress = runP_[12];
                this.goalPos_.x_ = (toPos.x_ * progress + fromPos.x_ * (100 - progress)) / 100f;
                goalPos_.y_ = 0f;
                this.goalPos_.z_ = (toPos.z_ * progress + fromPos.z_ * (100 - progress)) / 100f;
            }
            // In digest shortcut playback the runner is snapped onto its goal instead of walking.
            // Before step 7 this always happens. Later, it happens only outside step 8, in the
            // listed steps, and when not stealing a base.
            if (gameManager_.IsDigest_shortCut())
            {
                if (gameManager_.IsUnderStep(7, true))
                {
                    pos_.Set(goalPos_);
                }
                else if (!gameManager_.IsStep(8) && (gameManager_.IsUnderStep(14, false) || gameManager_.IsStep(18)) && !Is_stealBaseAct())
                {
                    pos_.Set(goalPos_);
                }
            }
            if (gameManager_.IsDigest() && gameManager_.IsStep(16))
            {
                pos_.Set(goalPos_);
            }
            // SetMoveParam returns true once the goal is reached. The arrival block below depends
            // on that result.
            bool arrived = SetMoveParam(goalPos_, 1f, goalStop);
            if (IsActSliding())
            {
                AddScript_runnerSliding(Map.GetPosFromBase(runP_[11]), runP_[11]);
            }
            // Tag check for an active runner (runP_[0]==1) not yet out and with runP_[21]==-1. A
            // ball holder within 30 units puts this runner out through the holder's team, and the
            // frame ends there.
            if (runP_[21] == -1 && !CheckFlag(FLAG_RUNNER_OUT) && runP_[0] == 1)
            {
                Ball ball = gameManager_.GetBall();
                if (ball.havePlayer_ != null)
                {
                    float lenFrom2Pos = game_soccer.GameUtil.GetLenFrom2Pos(pos_, ball.havePlayer_.pos_);
                    if (lenFrom2Pos < 30f)
                    {
                        ball.havePlayer_.team_.Proc_out(3, -1, this);
                        return;
                    }
                }
            }
            if (arrived)
            {
                // On arrival the runner normally faces the ball and is registered on runP_[8]. A
                // runner bound for base 1 from home or no base is held back until runP_[2] has
                // passed the last waypoint, reaching RUNNER_MOVEPOINT_POS.Length.
                bool setOnBase = IsOnBase(runP_[8]);
                bool faceBall = true;
                if (runP_[8] == 1)
                {
                    if (runP_[3] == -1 || runP_[3] == 0)
                    {
                        if (runP_[2] < Map.RUNNER_MOVEPOINT_POS.Length)
                        {
                            faceBall = false;
                        }
                        if (runP_[2] < Map.RUNNER_MOVEPOINT_POS.Length)
                        {
                            setOnBase = false;
                        }
                    }
                }
                if (faceBall)
                {
                    SetDirectFrom2Pos(pos_, gameManager_.GetBall().posShadow_);
                    SetSebF(0);
                }
                if (setOnBase)
                {
                    SetRunnningOnBase(runP_[8], true);
                }
            }
        }

        public void Proc_instruction_out()
        {
            AddScript_runnerOut();
        }

        public void Proc_instruction_homeIn()
        {
            AddScript_runnerHomeIn();
        }

        /// <summary>
        /// Runs one frame of fielding for this player. The game step decides the branch, and in
        /// step 14 the role bits in team_.deffenceRoleFlag_ for this player's position decide it.
        /// </summary>
        public void Proc_instruction_deffence()
        {
            Ball ball = gameManager_.GetBall();
            // Debug mode keeps every fielder except the pitcher and the catcher still.
            if (MyConfig.DEBUG_CHMODE_MATCH_DEFFENCE_NOTMOVE && !IsPitcher() && !IsCatcher())
            {
                return;
            }
            if (gameManager_.IsUnderStep(7, false))
            {
                Proc_deffence_movePositionPos();
            }
            else if (gameManager_.IsStep(14))
            {
                // The role bits are tested in a fixed order and only the first match acts. A
                // player flagged both MAIN and a base-cover role therefore only chases the ball.
                int roleFlag = team_.deffenceRoleFlag_[paramI_[12]];
                bool arrived = false;

                if (BitUtil.Check(roleFlag, Team.DEFFENCEROLEFLAG_MAIN) || BitUtil.Check(roleFlag, Team.DEFFENCEROLEFLAG_MAINSUB))
                {
                    Proc_instruction_ballCatch();
                }else if (BitUtil.Check(roleFlag, Team.DEFFENCEROLEFLAG_BASECOVER_1)){
                    goalPos_.Set(Map.POSITION_BASEPOS[2]);
                    arrived = SetMoveParam(goalPos_);
                    if (arrived)
                    {
                        SetDirectFrom2Pos(pos_, ball.posShadow_);
                        ChangeSeb(2);
                        SetSebF(0);
                    }
                }else if (BitUtil.Check(roleFlag, Team.DEFFENCEROLEFLAG_BASECOVER_2)){
                    goalPos_.Set(Map.POSITION_BASEPOS[3]);
                    arrived = SetMoveParam(goalPos_);
                    if (arrived)
                    {
                        SetDirectFrom2Pos(pos_, ball.posShadow_);
                        ChangeSeb(2);
                        SetSebF(0);
                    }
                }else if (BitUtil.Check(roleFlag, Team.DEFFENCEROLEFLAG_BASECOVER_3)){
                    goalPos_.Set(Map.POSITION_BASEPOS[4]);
                    arrived = SetMoveParam(goalPos_);
                    if (arrived)
                    {
                        SetDirectFrom2Pos(pos_, ball.posShadow_);
                        ChangeSeb(2);
                        SetSebF(0);
                    }
                }else if (BitUtil.Check(roleFlag, Team.DEFFENCEROLEFLAG_BASECOVER_H)){
                    goalPos_.Set(Map.POSITION_BASEPOS[1]);
                    arrived = SetMoveParam(goalPos_);
                    if (arrived)
                    {
                        SetDirectFrom2Pos(pos_, ball.posShadow_);
                        ChangeSeb(2);
                        SetSebF(0);
                    }
                }else if (BitUtil.Check(roleFlag, Team.DEFFENCEROLEFLAG_SUPORT) || BitUtil.Check(roleFlag, Team.DEFFENCEROLEFLAG_MAINSUB_SUPORT)){
                    float len = IsOutFieldPlayer() ? 100f : 50f;
                    int offCatchBasePositionChangeFlag = (!BitUtil.Check(roleFlag, Team.DEFFENCEROLEFLAG_SUPORT)) ? Team.DEFFENCEROLEFLAG_MAINSUB : Team.DEFFENCEROLEFLAG_MAIN;
                    Player deffenceRolePlayer = team_.GetDeffenceRolePlayer(offCatchBasePositionChangeFlag);
                    if (deffenceRolePlayer == null)
                    {
                        deffenceRolePlayer = team_.GetDeffenceRolePlayer(Team.DEFFENCEROLEFLAG_SUPORT);
                    }
                    goalPos_.Set(game_soccer.GameUtil.GetPosFrom2Pos_Len(pos_, deffenceRolePlayer.pos_, len));
                    arrived = SetMoveParam(goalPos_);
                    if (arrived)
                    {
                        SetDirectFrom2Pos(pos_, ball.posShadow_);
                        ChangeSeb(2);
                        SetSebF(0);
                    }
                }else if (BitUtil.Check(roleFlag, Team.DEFFENCEROLEFLAG_RELAY)){
                    Vector3D positionPos = (ball.paramI_[9] >= ball.paramI_[13]) ? ball.posShadow_ : ball.fallPos_;
                    goalPos_.Set(team_.GetRelayPos(paramI_[12], positionPos));
                    int sebId = paramI_[7];
                    arrived = SetMoveParam(goalPos_);
                    // paramI_[14] counts consecutive arrived frames and is reset to 0 whenever the
                    // player is still moving. For the first four arrived frames, paramI_[7] is
                    // written back to the value it had before SetMoveParam. From the fifth frame
                    // on, paramI_[7] is not restored.
                    if (arrived)
                    {
                        SetDirectFrom2Pos(pos_, ball.posShadow_);
                        ChangeSeb(2);
                        paramI_[14]++;
                        if (paramI_[14] < 5)
                        {
                            paramI_[7] = sebId;
                        }
                    }
                    else
                    {
                        paramI_[14] = 0;
                    }
                }else if (BitUtil.Check(roleFlag, Team.DEFFENCEROLEFLAG_WAITING)){
                    if (IsSeb(2))
                    {
                        ChangeSeb(2);
                    }
                    SetSebF(0);
                    SetDirectFrom2Pos(pos_, ball.posShadow_);
                }
                else if (BitUtil.Check(roleFlag, Team.DEFFENCEROLEFLAG_CHEER))
                {
                }else if (this.IsOutFieldPlayer() && gameManager_.IsDeffenceStep(4) && gameManager_.IsInField(ball.pos_)){
                    Proc_deffence_movePositionPos();
                }
                else
                {
                    if (IsSeb(2))
                    {
                        ChangeSeb(2);
                    }
                    SetSebF(0);
                    SetDirectFrom2Pos(pos_, ball.posShadow_);
                }
            }
            else if (gameManager_.IsStep(15))
            {
                Proc_deffence_movePositionPos();
            }
            else if (gameManager_.IsStep(16))
            {
                Proc_deffence_movePositionPos();
            }
            else if (gameManager_.IsStep(17))
            {
                Proc_deffence_movePositionPos();
            }
            else
            {
                int roleFlag = team_.deffenceRoleFlag_[paramI_[12]];
                if (BitUtil.Check(roleFlag, Team.DEFFENCEROLEFLAG_MAIN))
                {
                    Proc_instruction_ballCatch();
                }
                else if (IsPitcher())
                {
                    if (paramI_[6] != 15)
                    {
                        ChangeSeb(15);
                    }
                    SetSebF(0);
                }
                else if (IsCatcher())
                {
                    if (paramI_[6] != 35)
                    {
                        ChangeSeb(35);
                    }
                    SetSebF(0);
                }
                else
                {
                    SetSebF(0);
                }
            }
        }

        /// <summary>
        /// Moves this player for a side change. The defence walks to its bench, with speed scaled
        /// by how far its field position lies from the bench. The offence walks to the bench at 1.3
        /// times the default rate while gameManager_.paramI_[4] is 0, and otherwise takes its field
        /// position.
        /// </summary>
        public void Proc_instruction_ternChange()
        {
            if (team_.IsDeffenceTern())
            {
                float speedRate = DEFFENCE_MOVEPOSITIONPOS_DEFAULT;
                float benchDis = game_soccer.GameUtil.GetLenFrom2Pos(GetMyBenchPos(), Map.GetPosFromPosition(paramI_[12]));
                float disMin = Map.BASE_TO_BASE_DIS * 1f / 2f;
                float disMax = Map.BASE_TO_BASE_DIS * 3f;
                // RateConvert receives the bench distance with an input range of half to three
                // times BASE_TO_BASE_DIS, and an output range of the default rate to double it.
                // Players stationed far from the bench are given the faster rate.
                speedRate = game_soccer.GameUtil.RateConvert(benchDis, disMin, disMax, DEFFENCE_MOVEPOSITIONPOS_DEFAULT, DEFFENCE_MOVEPOSITIONPOS_DEFAULT * 2f, true);
                goalPos_.Set(GetMyBenchPos());
                if (SetMoveParam(goalPos_, speedRate, true))
                {
                    // At the bench the facing depends on the team index in paramI_[1]: direction 0
                    // for team 0 and direction 2 for the other.
                    ChangeDirect8((paramI_[1] != 0) ? 2 : 0);
                    SetSebF(0);
                }
            }
            else if (gameManager_.paramI_[4] == 0)
            {
                goalPos_.Set(GetMyBenchPos());
                if (SetMoveParam(goalPos_, DEFFENCE_MOVEPOSITIONPOS_DEFAULT * 1.3f, true))
                {
                    ChangeDirect8((paramI_[1] != 0) ? 2 : 0);
                    SetSebF(0);
                }
            }
            else
            {
                float speedRate = DEFFENCE_MOVEPOSITIONPOS_DEFAULT;
                float benchDis = game_soccer.GameUtil.GetLenFrom2Pos(GetMyBenchPos(), Map.GetPosFromPosition(paramI_[12]));
                float disMin = Map.BASE_TO_BASE_DIS * 1f / 2f;
                float disMax = Map.BASE_TO_BASE_DIS * 3f;
                speedRate = game_soccer.GameUtil.RateConvert(benchDis, disMin, disMax, DEFFENCE_MOVEPOSITIONPOS_DEFAULT, DEFFENCE_MOVEPOSITIONPOS_DEFAULT * 2f, true);
                int disRate = (int)game_soccer.GameUtil.RateConvert(benchDis, disMin, disMax, 0f, 100f, false);
                // When this player reaches its field position, it is turned toward field position
                // 1.
                if (Proc_deffence_movePositionPos(speedRate))
                {
                    SetDirectFrom2Pos(pos_, Map.GetPosFromPosition(1));
                }
            }
        }

        /// <summary>
        /// Reports whether the side-change walk has finished, using the same three destinations as
        /// Proc_instruction_ternChange. Finished means within 5 units. stepValue 0 selects the
        /// bench for the offence side. goalPos_ is overwritten as a side effect.
        /// </summary>
        public bool IsFinish_ternChangeMove(int stepValue)
        {
            if (team_.IsDeffenceTern())
            {
                goalPos_.Set(GetMyBenchPos());
                float lenFrom2Pos3D = game_soccer.GameUtil.GetLenFrom2Pos(pos_, goalPos_);
                if (lenFrom2Pos3D < 5f)
                {
                    return true;
                }
            }
            else if (stepValue == 0)
            {
                goalPos_.Set(GetMyBenchPos());
                float lenFrom2Pos3D2 = game_soccer.GameUtil.GetLenFrom2Pos(pos_, goalPos_);
                if (lenFrom2Pos3D2 < 5f)
                {
                    return true;
                }
            }
            else
            {
                goalPos_.Set(team_.GetDeffencePositionPos(paramI_[12]));
                float lenFrom2Pos3D3 = game_soccer.GameUtil.GetLenFrom2Pos(this.pos_, goalPos_);
                if (lenFrom2Pos3D3 < 5f)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Turns the player toward toPos as it appears on screen. Both points are dropped to ground
        /// level and projected through the game camera, so the sprite's facing matches the view.
        /// When both land on the same screen point, the facing is left unchanged.
        /// </summary>
        public void SetDirectFrom2Pos(Vector3D fromPos, Vector3D toPos)
        {
            fromPos_shadow.Set(fromPos.x_, 0f, fromPos.z_);
            toPos_shadow.Set(toPos.x_, 0f, toPos.z_);
            game_soccer.GameCamera.ConvertGlobalToScreen(this.fromPos_shadow, screen_pos1);
            game_soccer.GameCamera.ConvertGlobalToScreen(this.toPos_shadow, screen_pos2);
            if (screen_pos1[0] != screen_pos2[0] || screen_pos1[1] != screen_pos2[1])
            {
                int degressFromVec = game_soccer.GameUtil.GetDegressFromVec((screen_pos2[0] - screen_pos1[0]), (screen_pos2[1] - screen_pos1[1]));
                // The measured angle is mirrored and rotated by 90 degrees before binning. The
                // +360 keeps the value non-negative before the modulo.
                degressFromVec = 360 - degressFromVec;
                degressFromVec = (degressFromVec + 90 + 360) % 360;
                int index8 = 0;
                int index4 = 0;
                // Eight 45-degree sectors are centred on multiples of 45, with upper limits 22,
                // 67, 112 and so on. An angle of 100 first falls under 112, giving index 2. Angles
                // of 337 and above match no limit and stay at 0, wrapping into the first sector.
                for (int i = 0; i < 8; i++)
                {
                    int limit = 22 + 45 * i;
                    if (degressFromVec < limit)
                    {
                        index8 = i;
                        break;
                    }
                }
                // The four 90-degree sectors have limits 45, 135, 225 and 315. As with the eight
                // sectors, 315 and above wraps to 0.
                for (int j = 0; j < 4; j++)
                {
                    int limit = 45 + 90 * j;
                    if (degressFromVec < limit)
                    {
                        index4 = j;
                        break;
                    }
                }
                ChangeDirect8(DIRECT8_CONVERT[index8]);
                ChangeDirect4(DIRECT4_CONVERT[index4]);
            }
        }

        /// <summary>
        /// paramI_[12] holds the field position id from 0 to 8, or -1 when unset. Note that 4 is
        /// third base and 5 is shortstop.
        /// </summary>
        public bool IsPitcher()
        {
            return paramI_[12] == 0;
        }

        public bool IsCatcher()
        {
            return paramI_[12] == 1;
        }

        public bool IsFirst()
        {
            return paramI_[12] == 2;
        }

        public bool IsSecond()
        {
            return paramI_[12] == 3;
        }

        public bool IsShort()
        {
            return paramI_[12] == 5;
        }

        public bool IsThird()
        {
            return paramI_[12] == 4;
        }

        public bool IsLeft()
        {
            return paramI_[12] == 6;
        }

        public bool IsCenter()
        {
            return paramI_[12] == 7;
        }

        public bool IsRight()
        {
            return paramI_[12] == 8;
        }

        /// <summary>
        /// Compares paramI_[2] with the head of the offence list. This is the same test as
        /// IsFirstRunner, so both are true for the same player, and only while the team is on
        /// offence.
        /// </summary>
        public bool IsBatter()
        {
            if (team_ != null && team_.IsOffenceTern() && team_.offencePlayerList_.Size() > 0)
            {
                Player player = team_.offencePlayerList_.ElementAt(0);
                if (player.paramI_[2] == paramI_[2])
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsFirstRunner()
        {
            if (team_ != null && team_.IsOffenceTern() && team_.offencePlayerList_.Size() > 0)
            {
                Player player = team_.offencePlayerList_.ElementAt(0);
                if (player.paramI_[2] == paramI_[2])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only runner state 1 counts here. The collision code below also handles runners in state
        /// 3.
        /// </summary>
        public bool IsRunner()
        {
            return runP_[0] == 1;
        }

        public bool IsInFieldPlayer()
        {
            return IsPitcher() || IsCatcher() || IsFirst() || IsSecond() || IsShort() || IsThird();
        }

        public bool IsOutFieldPlayer()
        {
            return IsLeft() || IsCenter() || IsRight();
        }

        public string GetMyPositionName()
        {
            // An unset position (-1) returns a localized placeholder label instead of indexing
            // POSITION_NAME.
            if (paramI_[12] == -1)
            {
                return Language.LT("設定なし", string.Empty);
            }
            return GameManager.POSITION_NAME[paramI_[12]];
        }

        public string GetMyPositionNameKana()
        {
            if (paramI_[12] == -1)
            {
                return Language.LT("設定なし", string.Empty);
            }
            return GameManager.POSITION_NAME_KANA[paramI_[12]];
        }

        public bool IsPasser()
        {
            return GetPlayerData().IsPasserData();
        }

        /// <summary>
        /// Fills THROW_PARAM for the pitching animation at frame cnt. The same array is overwritten
        /// and returned on every call, so a caller holding it sees later calls' values.
        /// </summary>
        public int[] GetPitcherThrowAry(int cnt)
        {
            CharaAnimeSebData charaAnimeSebData = CharaAnimeSebData.data_throwData;
            THROW_PARAM[0] = 1;
            THROW_PARAM[1] = THROW_BASEDATA[2] + -1;
            THROW_PARAM[2] = THROW_BASEDATA[THROW_BASEDATA.Length - 1];
            {
                int ui;
                // Slot 3 is the first index whose THROW_BASEDATA threshold is above cnt, or the
                // last index once cnt passes them all. For example, thresholds 10, 20, 30 give
                // index 1 for cnt 15 and index 2 for cnt 40.
                for (int i = 0; i < THROW_BASEDATA.Length; i++)
                {
                    if (cnt < THROW_BASEDATA[i] || i == THROW_BASEDATA.Length - 1)
                    {
                        THROW_PARAM[3] = i;
                        break;
                    }
                }
            }
            return THROW_PARAM;
        }

        /// <summary>
        /// Fills SWING_PARAM for the batter's swing animation at frame cnt. The swing start is set
        /// so that the swing type's impact frame lands on ball.paramI_[21]. The returned array is
        /// shared and overwritten by each call.
        /// </summary>
        public int[] GetBatterSwingAry(int cnt)
        {
            Ball ball = gameManager_.GetBall();
            int homeCnt = ball.paramI_[21];
            bool isSwing = batterP_[4] == 1;
            bool isContact = batterP_[3] == 1;
            int swingType = batterP_[2];
            int beatShotType = BATTERPSWINGTYPE_SEB[swingType];
            int[] animeFrames = BATTERPSWINGTYPE_ANIME[swingType];
            int impactTime = BATTERPSWINGTYPE_IMPACTTIME[swingType];
            // Example: homeCnt 60 and impactTime 12 give a start of 48. With frame offsets {0, 5,
            // 12, 20}, slot 2 becomes 68, and cnt 55 first falls under 48+12=60, so slot 4 is 2.
            int swingStart = homeCnt - impactTime;
            SWING_PARAM[0] = 1;
            // Slot 1 is -1 when the batter is not swinging (batterP_[4] != 1).
            SWING_PARAM[1] = ((!isSwing) ? -1 : homeCnt);
            SWING_PARAM[2] = swingStart + animeFrames[animeFrames.Length - 1];
            SWING_PARAM[3] = beatShotType;
            for (int i = 0; i < animeFrames.Length; i++)
            {
                if (cnt < swingStart + animeFrames[i] || i == animeFrames.Length - 1)
                {
                    SWING_PARAM[4] = i;
                    break;
                }
            }
            return SWING_PARAM;
        }

        public Team GetEnemyTeam()
        {
            // paramI_[1] must be 0 or 1. Any other value indexes outside the two-team array.
            return gameManager_.teams_[1 - paramI_[1]];
        }

        /// <summary>
        /// A base id of -1 is treated as home (0). The player counts as on a base within 15 units
        /// of that base's position, found through BASE_TO_POSITION_ID.
        /// </summary>
        public bool IsOnBase(int baseId)
        {
            if (baseId == -1)
            {
                baseId = 0;
            }
            Vector3D basePos = Map.POSITION_BASEPOS[GameManager.BASE_TO_POSITION_ID[baseId]];
            float lenFrom2Pos = game_soccer.GameUtil.GetLenFrom2Pos(pos_, basePos);
            if (lenFrom2Pos < 15f)
            {
                return true;
            }
            return false;
        }

        public bool IsOnBase()
        {
            for (int i = 0; i < 4; i++)
            {
                if (IsOnBase(i))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks bases 0 to 3 in order, so the lowest matching id wins. Returns -1 when the player
        /// is on none.
        /// </summary>
        public int GetOnBaseId()
        {
            for (int i = 0; i < 4; i++)
            {
                if (IsOnBase(i))
                {
                    return i;
                }
            }
            return -1;
        }

        public bool Proc_deffence_movePositionPos()
        {
            return Proc_deffence_movePositionPos(DEFFENCE_MOVEPOSITIONPOS_DEFAULT);
        }

        /// <summary>
        /// Moves toward this position's defensive spot and faces the direction of travel each
        /// frame, clearing flag bit 2. On arrival the facing is replaced: the catcher faces
        /// POSITION_BASEPOS[0], everyone else POSITION_BASEPOS[1]. The catcher also takes stance 35
        /// while IsUnderStep(9, true) holds. Returns whether the spot was reached.
        /// </summary>
        public bool Proc_deffence_movePositionPos(float moveSpeedRate)
        {
            goalPos_.Set(this.team_.GetDeffencePositionPos(this.paramI_[12]));
            bool arrived = SetMoveParam(goalPos_, moveSpeedRate, true);
            SetDirectFrom2Pos(pos_, goalPos_);
            OffFlag(2);
            if (arrived)
            {
                int positionId = (!IsCatcher()) ? 1 : 0;
                SetDirectFrom2Pos(pos_, Map.POSITION_BASEPOS[positionId]);
                SetSebF(0);
                if (IsCatcher() && IsCatcher() && gameManager_.IsUnderStep(9, true))
                {
                    ChangeSeb(35);
                    SetSebF(0);
                }
            }
            return arrived;
        }

        /// <summary>
        /// Makes this player a new runner heading from home to base 1. It gives the player the
        /// smallest run order (runP_[14]) not yet used by anyone in the offence list. For example,
        /// existing orders 0, 1 and 3 yield 2.
        /// </summary>
        public void StartRunning()
        {
            int runOrder = 0;
            while (true)
            {
                bool used = false;
                for (int i = 0; i < team_.offencePlayerList_.Size(); i++)
                {
                    Player player = team_.offencePlayerList_.ElementAt(i);
                    if (player.runP_[14] == runOrder)
                    {
                        used = true;
                        break;
                    }
                }
                if (!used)
                {
                    break;
                }
                runOrder++;
            }
            // The waypoint index restarts and runP_[4] = -1 marks that no base is held yet.
            // Because the call sets base 0 to base 1, Proc_instruction_runner uses waypoint mode
            // despite the progress value of 100.
            runP_[2] = 0;
            Set_baseStart(-1);
            runP_[4] = -1;
            runP_[14] = runOrder;
            SetRunningNextBase(1, 0, 100);
        }

        public void Start_batting()
        {
            Set_baseStart(runP_[4]);
        }

        /// <summary>
        /// Clears the per-base referee-call bits in runP_[22] set by Proc_collisionHit. The base
        /// start is reset only for active runners when the defence follows a base steal.
        /// </summary>
        public void Start_batting_reMatch()
        {
            runP_[22] = 0;
            if (gameManager_.Is_deffence_from_stealBase() && runP_[0] == 1)
            {
                Set_baseStart(runP_[4]);
            }
        }

        /// <summary>
        /// runP_[8] and runP_[11] both hold the target base, runP_[10] the start base, and
        /// runP_[12] the 0–100 progress used for interpolation. runP_[9] is the frame counter that
        /// is zeroed here.
        /// </summary>
        public void SetRunningNextBase(int goBaseId, int startBaseId, int baseProcess)
        {
            runP_[8] = goBaseId;
            runP_[9] = 0;
            runP_[10] = startBaseId;
            runP_[11] = goBaseId;
            runP_[12] = baseProcess;
        }

        /// <summary>
        /// Records baseId as the base held (runP_[4]). If the enemy has caught a fly ball and this
        /// is the base in runP_[3], runP_[13] is set to 1. Reaching base 0 scores through
        /// team_.Proc_homeIn. With resetSpeed the velocity is zeroed.
        /// </summary>
        public void SetRunnningOnBase(int baseId, bool resetSpeed)
        {
            runP_[4] = baseId;
            if (GetEnemyTeam().IsFlyOutGet() && baseId == runP_[3])
            {
                runP_[13] = 1;
            }
            if (baseId == 0)
            {
                team_.Proc_homeIn(this);
            }
            if (resetSpeed)
            {
                v_.Set(0f, 0f, 0f);
            }
        }

        /// <summary>
        /// Starts the play after contact. It switches the game to step 14 and records the count and
        /// the last offence-list index, clamped to 0 for an empty list. It launches the ball, picks
        /// a sound and a speech bubble, and resets per-play state on both teams.
        /// </summary>
        public void Batting()
        {
            gameManager_.ChangeStep(14);
            gameManager_.paramI_[7] = gameManager_.GetCount(2);
            gameManager_.paramI_[8] = AppData.ClampMin(gameManager_.GetOffenceTeam().offencePlayerList_.Size() - 1, 0);
            Ball ball = gameManager_.GetBall();
            ball.SetMoveParam_batting(this);
            // The sound is chosen in priority order: swing type 6, then bunt, then ball type 4, 3
            // or 2. Ball type 1 plays a sound only for swing types 3 to 5. A value of -1 means
            // silence.
            int se = -1;
            if (batterP_[2] == 6)
            {
                se = 22;
            }
            else if (IsBuntSwing())
            {
                se = 15;
            }
            else
            {
                int ballType = ball.paramI_[23];
                if (ballType == 4)
                {
                    se = 17;
                }
                else if (ballType == 3)
                {
                    se = 16;
                }
                else if (ballType == 2)
                {
                    se = 18;
                }
                else if (ballType == 1)
                {
                    if (batterP_[2] == 3 || batterP_[2] == 4 || batterP_[2] == 5)
                    {
                        se = 27;
                    }
                }
            }
            if (se != -1)
            {
                apdat_.PlaySe(se);
            }
            AddScript_changeRunPState(1);
            runP_[28] = 0;
            int fukidashiId = -1;
            if (batterP_[2] != 6 && !IsBuntSwing())
            {
                int ballType2 = ball.paramI_[23];
                if (ballType2 == 4)
                {
                    fukidashiId = 32;
                }
            }
            // Bubble 32 appears only for ball type 4 on a normal swing, and is skipped when bit 32
            // of ball.paramI_[18] is set.
            if (fukidashiId != -1 && !BitUtil.Check(ball.paramI_[18], 32))
            {
                Regist_charaFukidashi_player(fukidashiId);
            }
            // Clears every offence player's runP_[13] flag and go-base info, so the last play's
            // state does not carry over.
            for (int i = 0; i < team_.offencePlayerList_.Size(); i++)
            {
                Player player = team_.offencePlayerList_.ElementAt(i);
                player.runP_[13] = 0;
                player.Reset_goBaseInfo();
            }
            Team enemyTeam = GetEnemyTeam();
            enemyTeam.SetDeffenceMainStartWait();
            enemyTeam.paramI_[2] = 0;
            // Resets ballHolderP_[6] for every fielder of the defending team.
            for (int j = 0; j < enemyTeam.deffencePlayerAry_.Length; j++)
            {
                Player player = enemyTeam.deffencePlayerAry_[j];
                player.ballHolderP_[6] = 0;
            }
        }

        /// <summary>
        /// The player's bit flags, including FLAG_RUNNER_OUT, live in paramI_[10].
        /// </summary>
        public bool CheckFlag(int flag)
        {
            return BitUtil.Check(paramI_[10], flag);
        }

        public void OnFlag(int flag)
        {
            paramI_[10] = BitUtil.On(paramI_[10], flag);
        }

        public void OffFlag(int flag)
        {
            paramI_[10] = BitUtil.Off(paramI_[10], flag);
        }

        /// <summary>
        /// Runs only in step 14, for a defending player who holds the ball. Each opposing runner
        /// not yet out is tested when within 30 units, or at any distance when in runner state 3.
        /// </summary>
        public void Collision_chara()
        {
            if (!gameManager_.IsStep(14) || team_.IsOffenceTern() || haveBall_ == null)
            {
                return;
            }
            Team enemyTeam = GetEnemyTeam();
            for (int i = 0; i < enemyTeam.offencePlayerList_.Size(); i++)
            {
                Player player = enemyTeam.offencePlayerList_.ElementAt(i);
                float lenFrom2Pos = game_soccer.GameUtil.GetLenFrom2Pos(pos_, player.pos_);
                if (!player.CheckFlag(FLAG_RUNNER_OUT))
                {
                    if (lenFrom2Pos < 30f || player.runP_[0] == 3)
                    {
                        Proc_collisionHit(0, this, player);
                    }
                }
            }
        }

        /// <summary>
        /// Only type 0 (fielder with ball against a runner) is handled. A state-1 runner off every
        /// base is out. A runner sharing the fielder's base triggers one referee call per base: bit
        /// 1&lt;&lt;base in runP_[22] is set, so a fielder and runner both on base 2 set bit 4
        /// once, and later frames do nothing until the bits are cleared.
        /// </summary>
        public void Proc_collisionHit(int type, Player player1, Player player2)
        {
            if (type == 0)
            {
                if (player2.runP_[0] == 1)
                {
                    if (!player2.IsOnBase())
                    {
                        team_.Proc_out(3, -1, player2);
                        return;
                    }
                    // The base is taken from this player, the fielder calling the method, rather
                    // than from player1.
                    int onBaseId = GetOnBaseId();
                    if (onBaseId != -1 && onBaseId == player2.GetOnBaseId() && !BitUtil.Check(player2.runP_[22], 1 << onBaseId))
                    {
                        player2.runP_[22] = BitUtil.On(player2.runP_[22], 1 << onBaseId);
                        gameManager_.Call_referee(1, gameManager_.GetBall().pos_);
                        return;
                    }
                }
                else if (player2.runP_[0] == 3)
                {
                    // A state-3 runner triggers a call only at home. The fielder must be on home
                    // and the bit not yet set, and the runner must either be on home too or have
                    // runP_[1] below 15.
                    int onBaseId = GetOnBaseId();
                    if (onBaseId != -1 && onBaseId == 0 && !BitUtil.Check(player2.runP_[22], 1 << onBaseId) && (onBaseId == player2.GetOnBaseId() || player2.runP_[1] < 15))
                    {
                        player2.runP_[22] = BitUtil.On(player2.runP_[22], 1 << onBaseId);
                        gameManager_.Call_referee(1, gameManager_.GetBall().pos_);
                    }
                }
            }
        }
    }
}
