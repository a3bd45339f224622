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
        public bool ProcScript_practiceGroundCheer_moveCheerPos(int[] script)
        {
            if (schoolManager_.GetTenantFromAddress(address_[0], address_[1]) != null)
            {
                GoHome();
                return false;
            }
            int a = game.Tenant.Get_practiceGround_cheerDirect(schoolManager_.GetTenant_fromUId(schoolParamI_[9]), address_);
            if (a == -1)
            {
                GoHome();
                return false;
            }
            float b = 0f;
            float c = 0f;
            float d = 0f;
            float e = 0f;
            int f = 0x19;
            int g = 0x20;
            int h = 0x2d - f;
            int i = 0x2d - g;
            if ((a == 2) || (a == 1))
            {
                b = 100f * address_[0];
                c = 100f * (address_[0] + 1);
            }
            else if (a == 3)
            {
                b = (100f * address_[0]) + (((100f * f) / 100f));
                c = b + (((100f * h) / 100f));
            }
            else if (a == 0)
            {
                b = (100f * (address_[0] + 1)) - (((100f * f) / 100f));
                c = b - (((100f * h) / 100f));
            }
            if ((a == 3) || (a == 0))
            {
                d = 100f * address_[1];
                e = 100f * (address_[1] + 1);
            }
            else if (a == 2)
            {
                d = (100f * (address_[1] + 1)) - (((100f * g) / 100f));
                e = d - (((100f * i) / 100f));
            }
            else if (a == 1)
            {
                d = (100f * address_[1]) + (((100f * g) / 100f));
                e = d + (((100f * i) / 100f));
            }
            int j = (int) GameUtil.RateConvert(GameUtil.Random(100), 0f, 99f, b, c, true);
            int k = (int) GameUtil.RateConvert(GameUtil.Random(100), 0f, 99f, d, e, true);
            schoolParamI_[0x13] = 0;
            this.AddScript_moveGoalPos(j, k, true, 1f);
            this.AddScript_changeDirect4(a);
            this.AddScript_waitStop(0x1e);
            this.AddScript_practiceGroundCheer_wait();
            return true;
        }

        public void AddScript_practiceGroundCheer_wait()
        {
            int[] item = new int[] { 50, 0 };
            this.AddScript(item);
        }

        public bool ProcScript_practiceGroundCheer_wait(int[] script)
        {
            script[1]++;
            this.paramI_[7] = 0;
            if ((script[1] >= 150) || !apdat_.frmBaseball_.Is_timeJudge(1))
            {
                this.Set_nextGoPlace(this.schoolParamI_[1], false);
                return true;
            }
            bool flag = false;
            if ((script[1] % 10) == 0)
            {
                game.Tenant tenant_fromUId = this.schoolManager_.GetTenant_fromUId(this.schoolParamI_[9]);
                if ((tenant_fromUId != null) && tenant_fromUId.GetTenantData().IsData_practiceGround() && (tenant_fromUId.tArea_ != null))
                {
                    if ((tenant_fromUId.tArea_.playerList_.Size() > 0) || (tenant_fromUId.tArea_.standbyList_.Size() > 0))
                    {
                        if (tenant_fromUId.tArea_.IsState(5))
                        {
                            flag = true;
                        }
                    }
                    else if (tenant_fromUId.tArea_.IsState(1) && !apdat_.frmBaseball_.Is_timeJudge(2))
                    {
                        this.Set_nextGoPlace(this.schoolParamI_[1], false);
                        return true;
                    }
                }
                if ((tenant_fromUId == null) || !tenant_fromUId.GetTenantData().IsData_practiceGround())
                {
                    this.Set_nextGoPlace(this.schoolParamI_[1], false);
                    return true;
                }
            }
            if (flag)
            {
                int num2 = (this.IsCharaTypeSchoolManager() ? 0x46 : 0x23) & ((int) 255);
                bool flag2 = GameUtil.Random(100) < num2;
                int num3 = (this.IsCharaTypeSchoolManager() || this.IsCharaTypeSchoolTeacher()) ? 0x33 : 0x32;
                if (flag2)
                {
                    game.Tenant tenant2 = this.schoolManager_.GetTenant_fromUId(this.schoolParamI_[9]);
                    int playerSchoolId = -1;
                    if (tenant2 != null)
                    {
                        playerSchoolId = tenant2.Get_practiceCheer_playerSchoolId();
                    }
                    this.AddScript_waitStop(PRACTICEGROUNDCHEER_CHEER_WAITDATA[0]);
                    this.AddScript_fukidashi(num3, 0);
                    this.AddScript_cheer_jump();
                    this.AddScript_cheer_jump();
                    this.AddScript_waitStop(PRACTICEGROUNDCHEER_CHEER_WAITDATA[1] - 0x18);
                    this.AddScript_cheer_jump();
                    this.AddScript_cheer_jump();
                    if (playerSchoolId != -1)
                    {
                        int aryRateIndex2 = GameUtil.GetAryRateIndex2(PRACTICEGROUNDCHEER_CHEER_UPNUM);
                        int num5 = PRACTICEGROUNDCHEER_CHEER_UPNUM_WAIT[aryRateIndex2];
                        bool flag3 = GameUtil.Random(100) < (0x17 & ((int) 255));
                        int index = 0;
                        while (index < aryRateIndex2)
                        {
                            int wait = 0 + (num5 * index);
                            if (flag3)
                            {
                                this.AddScript_effect(2, wait);
                                udat_.Add_teamParam(1, 1, new int[0]);
                            }
                            else
                            {
                                int num9 = 0;
                                if (tenant2.tArea_ != null)
                                {
                                    num9 = GameUtil.GetAryRateIndex2(game.UserData.PRACTICE_POLICY_STATUSRATE[tenant2.tArea_.Get_practicePolicy_policy()]);
                                }
                                else
                                {
                                    num9 = GameUtil.Random(8);
                                }
                                this.AddScript_practiceGroundCheer_paramUp(this.schoolParamI_[9], playerSchoolId, num9, wait);
                            }
                            index++;
                        }
                    }
                    this.AddScript_waitStop(PRACTICEGROUNDCHEER_CHEER_WAITDATA[2]);
                }
                else
                {
                    int num6 = 0;
                    for (int i = 0; i < PRACTICEGROUNDCHEER_CHEER_WAITDATA.Length; i++)
                    {
                        num6 += PRACTICEGROUNDCHEER_CHEER_WAITDATA[i];
                    }
                    this.AddScript_waitStop(num6);
                }
                int num7 = PRACTICEGROUNDCHEER_ROOPRATE[AppData.Clamp(this.schoolParamI_[0x13], 0, PRACTICEGROUNDCHEER_ROOPRATE.Length - 1)];
                bool flag4 = GameUtil.Random(100) < num7;
                if (flag4)
                {
                    this.AddScript_practiceGroundCheer_wait();
                    this.schoolParamI_[0x13]++;
                }
                else
                {
                    this.AddScript_setNextGoPlace(this.schoolParamI_[1]);
                }
                return true;
            }
            return false;
        }

        public void AddScript_practiceGroundCheer_paramUp(int tenantUid, int player_schoolId, int paramUpId, int wait)
        {
            int[] item = new int[] { 0x33, tenantUid, player_schoolId, paramUpId, wait };
            this.AddScript(item);
        }

        public bool ProcScript_practiceGroundCheer_paramUp(int[] script)
        {
            game.Tenant tenant_fromUId = this.schoolManager_.GetTenant_fromUId(script[1]);
            if ((tenant_fromUId != null) && (tenant_fromUId.tArea_ != null))
            {
                for (int i = 0; i < tenant_fromUId.tArea_.playerList_.Size(); i++)
                {
                    Player player = tenant_fromUId.tArea_.playerList_.ElementAt(i);
                    if (player.paramI_[3] == script[2])
                    {
                        int[] expressionParam = new int[] { script[3] };
                        player.Add_effect(0, script[4], expressionParam);
                        break;
                    }
                }
            }
            return true;
        }

        public void AddScript_fukidashi(int fukidashiId, int wait)
        {
            int[] item = new int[] { 0x34, fukidashiId, wait };
            this.AddScript(item);
        }

        public bool ProcScript_fukidashi(int[] script)
        {
            this.Regist_charaFukidashi_player(script[1], script[2]);
            return true;
        }

        public void AddScript_effect(int effectId, int wait)
        {
            int[] item = new int[] { 0x35, effectId, wait };
            this.AddScript(item);
        }

        public bool ProcScript_effect(int[] script)
        {
            this.Add_effect(script[1], script[2], new int[0]);
            return true;
        }

        public void AddScript_setNextGoPlace(int old_goType)
        {
            int[] item = new int[] { 0x36, old_goType };
            this.AddScript(item);
        }

        public bool ProcScript_setNextGoPlace(int[] script)
        {
            this.Set_nextGoPlace(script[1], false);
            return true;
        }

        public void AddScript_cheer_jump()
        {
            int[] item = new int[] { 0x37, 0 };
            this.AddScript(item);
        }

        public bool ProcScript_cheer_jump(int[] script)
        {
            int[] numArray = new int[] { 4, 6 };
            int num = 0;
            int num2 = 0;
            if (script[1] < numArray[0])
            {
                num = 0;
                num2 = script[1];
            }
            else
            {
                num = 1;
                num2 = script[1] - numArray[0];
            }
            this.ChangeSeb(9);
            this.SetSebF(1);
            if (num == 0)
            {
                this.pos_.y_ = GameUtil.GetParabolaValue(2f, numArray[0], num2);
            }
            else
            {
                this.pos_.y_ = 0f;
            }
            this.OnFlag(0x2000);
            script[1]++;
            if (script[1] >= numArray[numArray.Length - 1])
            {
                this.ChangeSeb(0);
                return true;
            }
            return false;
        }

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

        public void SetSebF(int animeFrame)
        {
            CharaAnimeSebData dat = this.GetCharaAnimeSebData();
            this.paramI_[7] = (animeFrame == 0) ? 0 : (dat.animeFrame_[animeFrame - 1] + 1);
        }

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
                apdat_.PlaySe(isPitcher ? 0x18 : 0x1c);
            }
            int[] throwBallInfo = this.GetThrowBallInfo();
            this.haveBall_.SetMoveParam(this, throwBallInfo, isExistGap);
            this.ReleaseBall();
        }

        public int[] GetThrowBallInfo()
        {
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            if (this.IsPitcher() && (this.gameManager_.IsStep(7) || this.gameManager_.IsStep(8)))
            {
                num = 1;
                num2 = 1;
                num3 = 1;
            }
            else if (this.gameManager_.IsStep(0x12))
            {
                num = 0;
                num2 = 0;
                num3 = 3;
            }
            else if (this.ballHolderP_[0] == 1)
            {
                num = this.ballHolderP_[2];
                num2 = this.ballHolderP_[3];
                num3 = this.ballHolderP_[4];
            }
            else
            {
                object[] objArray = this.team_.GetThrowOutTarget_outInfo();
                if (objArray != null)
                {
                    int[] numArray = (int[]) objArray[0];
                    int num4 = numArray[1];
                    Player player = this.team_.GetBaseCoverPlayer(num4);
                    if (player != null)
                    {
                        num = player.paramI_[12];
                        num2 = GameManager.BASE_TO_POSITION_ID[num4];
                        num3 = 2;
                    }
                }
                else if (this.gameManager_.IsDeffenceStep(4) && (this.IsLeft() || this.IsCenter() || this.IsRight()))
                {
                    num = this.team_.GetNearCharaPosFrom2Pos(this.pos_, 3, 5);
                    num2 = 3;
                    Player player2 = this.team_.deffencePlayerAry_[num];
                    num3 = player2.IsOnBase(2) ? 2 : 3;
                }
                else if (this.gameManager_.IsDeffenceStep(4) && (this.IsFirst() || this.IsSecond() || this.IsThird() || this.IsShort() || this.IsCatcher()))
                {
                    num = 0;
                    num2 = 0;
                    num3 = 3;
                }
                else
                {
                    num3 = 2;
                    if (this.paramI_[12] == 4)
                    {
                        num = 2;
                        num2 = 2;
                    }
                    else
                    {
                        num = 4;
                        num2 = 4;
                    }
                }
            }
            throwBallParam[0] = num;
            throwBallParam[1] = num2;
            throwBallParam[2] = num3;
            return throwBallParam;
        }

        public Vector3D GetGoalPosFromThrowBallInfo(int[] throwBallInfo, bool isDeadBall)
        {
            int index = throwBallInfo[0];
            int num2 = throwBallInfo[1];
            int num3 = throwBallInfo[2];
            if (num3 == 1)
            {
                if (isDeadBall)
                {
                    Player batter = this.gameManager_.GetOffenceTeam().GetBatter();
                    temp_goalPos.Set(batter.pos_);
                }
                else
                {
                    temp_goalPos.Set(game.Map.POSITION_POS[num2]);
                }
            }
            else if (num3 == 2)
            {
                temp_goalPos.Set(game.Map.POSITION_BASEPOS[num2]);
            }
            else if (num3 == 3)
            {
                Player playerTemp = this.team_.deffencePlayerAry_.ElementAt(index);
                temp_goalPos.Set(playerTemp.pos_);
            }
            return temp_goalPos;
        }

        public void Move()
        {
            this.old_pos_.Set(this.pos_);
            float num = 0f;
            float num2 = 0f;
            if (this.CheckFlag(0x20))
            {
                num = 0.91f;
                num2 = 0.91f;
            }
            else
            {
                num = MOVE_A_RATE.x_;
                num2 = MOVE_A_RATE.z_;
            }
            this.v_.x_ *= num;
            this.v_.y_ += this.a_.y_;
            this.v_.z_ *= num2;
            this.pos_.x_ += this.v_.x_;
            this.pos_.y_ += this.v_.y_;
            this.pos_.z_ += this.v_.z_;
            if (this.pos_.y_ < 0f)
            {
                this.a_.y_ = 0f;
                this.v_.y_ = 0f;
                this.pos_.y_ = 0f;
            }
            if ((JMath.Abs(this.v_.x_) < 1f) && (JMath.Abs(this.v_.z_) < 1f))
            {
                return;
            }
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
            if (((this.team_ != null) && this.team_.IsOffenceTern()) && (!this.gameManager_.IsStep(20) && (this.runP_[0] == 1)))
            {
                this.Update_baseProcess();
                bool flag = this.IsExistNearRunner(20);
                if (flag)
                {
                    this.pos_.Set(this.old_pos_);
                    this.v_.Set(0f, 0f, 0f);
                    this.Update_baseProcess();
                }
            }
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

        public bool SetMoveParam(Vector3D goalPos, float multiSpeed, bool goalStop)
        {
            PlayerData dat = this.GetPlayerData();
            int num = dat.GetEva_speed();
            if (this.gameManager_.Is_playerOffence(this))
            {
                if (this.Is_stealBaseAct() && dat.Is_equipSkill(50))
                {
                    num += 50;
                }
            }
            else if (this.gameManager_.Is_playerDeffence(this))
            {
                if (dat.Is_equipSkill(0x1f))
                {
                    num += 100;
                }
                if (dat.Is_equipSkill(0x20))
                {
                    num += 50;
                }
            }
            if (dat.Is_equipSkill(220))
            {
                num = (num * data.SkillData.Get_skillValue(new int[] { 220 })) / 100;
            }
            return this.SetMoveParam(goalPos, multiSpeed, goalStop, num);
        }

        public bool SetMoveParam(Vector3D goalPos, float multiSpeed, bool goalStop, int speedEva)
        {
            float num = 0f;
            float num2 = 0f;
            bool flag = this.Is_gateClose_speedUpReturnMode();
            bool flag2 = this.Is_move_schoolOut();
            if (flag || flag2)
            {
                multiSpeed *= SPEED_SPEEDUP_RATE;
            }
            if (this.IsCharaTypeSchoolPasser() || (this.IsCharaTypeSchoolPlayer() && (this.tArea_ == null)))
            {
                num = this.GetMoveSpeed_school() * multiSpeed;
                num2 = this.GetMoveSpeedMax_school() * multiSpeed;
            }
            else
            {
                num = this.GetMoveSpeed(speedEva) * multiSpeed;
                num2 = this.GetMoveSpeedMax(speedEva) * multiSpeed;
            }
            float num3 = goalPos.x_ - this.pos_.x_;
            float num4 = goalPos.z_ - this.pos_.z_;
            float num5 = (float) JMath.Sqrt(((double) (num3 * num3)) + ((double) (num4 * num4)));
            if (this.paramI_[6] != 2)
            {
                if ((flag && this.IsCharaTypeSchoolPlayer()) || (!this.IsCharaTypeSchoolPlayer() && !this.IsCharaTypeSchoolPasser()))
                {
                    this.ChangeSeb(2);
                }
            }
            if (num5 < 5f)
            {
                this.SetSebF(0);
                if (goalStop)
                {
                    this.pos_.Set(goalPos.x_, 0f, goalPos.z_);
                    this.v_.Set(0f, 0f, 0f);
                }
                return true;
            }
            if (goalStop)
            {
                num = num5;
            }
            this.v_.x_ += (num3 * num) / num5;
            this.v_.z_ += (num4 * num) / num5;
            float num6 = (float) JMath.Sqrt((double) ((this.v_.x_ * this.v_.x_) + (this.v_.z_ * this.v_.z_)));
            if (num6 > num2)
            {
                this.v_.x_ = (this.v_.x_ * num2) / num6;
                this.v_.z_ = (this.v_.z_ * num2) / num6;
            }
            return false;
        }

        public float GetMoveSpeed()
        {
            PlayerData dat = this.GetPlayerData();
            int eva = dat.GetEva_speed();
            return this.GetMoveSpeed(eva);
        }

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
                if (playerData.Is_equipSkill(0x1f))
                {
                    minValue += 0.5f;
                    maxValue += 0.5f;
                }
                if (playerData.Is_equipSkill(0x20))
                {
                    minValue += 0.25f;
                    maxValue += 0.25f;
                }
            }
            float num3 = GameUtil.RateConvert((float) eva, 0f, 1000f, minValue, maxValue, true);
            return num3;
        }

        public float GetMoveSpeedMax()
        {
            PlayerData dat = this.GetPlayerData();
            int eva = dat.GetEva_speed();
            return this.GetMoveSpeedMax(eva);
        }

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
                if (playerData.Is_equipSkill(0x1f))
                {
                    minValue += 0.5f;
                    maxValue += 0.5f;
                }
                if (playerData.Is_equipSkill(0x20))
                {
                    minValue += 0.25f;
                    maxValue += 0.25f;
                }
            }
            float num3 = GameUtil.RateConvert((float) eva, 0f, 1000f, minValue * SPEED_MAX_RATE, maxValue * SPEED_MAX_RATE, true);
            return num3;
        }

        public float GetMoveSpeed_school()
        {
            return 4f;
        }

        public float GetMoveSpeedMax_school()
        {
            return (this.GetMoveSpeed_school() * SPEED_MAX_RATE);
        }

        public float GetThrowSpeed()
        {
            PlayerData dat = this.GetPlayerData();
            int eva_throwSpeed = dat.GetEva_throwSpeed();
            float minValue = 25f;
            float maxValue = 46f;
            if (dat.Is_equipSkill(0x1e))
            {
                minValue += 1f;
                maxValue += 2f;
                eva_throwSpeed += 100;
            }
            if (dat.Is_equipSkill(0x20))
            {
                minValue += 0.5f;
                maxValue += 1f;
                eva_throwSpeed += 50;
            }
            float num5 = GameUtil.RateConvert((float) eva_throwSpeed, 0f, 1000f, minValue, maxValue, true);
            if ((udat_.IsMatchForm() && this.IsCatcher()) && this.gameManager_.Is_deffence_from_stealBase())
            {
                float num6 = GameUtil.RateConvert((float) eva_throwSpeed, 0f, 1000f, 1.15f, 1.05f, true);
                num5 *= num6;
            }
            return num5;
        }

        public float GetThrowDisMax()
        {
            float minValue = game.Map.BASE_TO_BASE_DIS * 1.1f;
            float maxValue = game.Map.BASE_TO_BASE_DIS * 2.2f;
            PlayerData dat = this.GetPlayerData();
            int eva_deffence = dat.GetEva_deffence();
            float num3 = GameUtil.RateConvert((float) eva_deffence, 0f, 1000f, minValue, maxValue, true);
            return num3;
        }

        public int GetDeffenceEva()
        {
            return 500;
        }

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
                    else if (this.gameManager_.IsStep(0x12))
                    {
                        this.AddScript_returnToPitcher();
                    }
                }
                return;
            }
            if (this.gameManager_.IsStep(0x12))
            {
                if (this.IsPitcher())
                {
                    this.gameManager_.Proc_GoBatterStep_fromBallReturn();
                    return;
                }
                bool isExistGap = this.paramI_[12] != 1;
                this.AddScript_throwBall(isExistGap);
            }
            else if (!this.IsCatcher() || !this.gameManager_.IsStep(0x13))
            {
                this.Proc_ballHolder();
            }
        }

        public void Proc_instruction_ballCatch()
        {
            Ball ball = this.gameManager_.GetBall();
            if (ball.havePlayer_ == null)
            {
                int num = this.GetDeffenceCatchType(ball);
                if (num == 0)
                {
                    this.Proc_catchBall_fly();
                }
                else if (num == 1)
                {
                    this.Proc_catchBall_base();
                }
                else if (num == 2)
                {
                    this.Proc_catchBall_baseAround();
                }
                else if (num == 3)
                {
                    this.Proc_catchBall_chara();
                }
                else if (num == 4)
                {
                    this.Proc_catchBall_charaAround();
                }
                else if (num == 5)
                {
                    this.Proc_catchBall_grounder_ver2();
                }
            }
        }

        public void Proc_catchBall_fly()
        {
            Ball ball = this.gameManager_.GetBall();
            this.goalPos_.Set(ball.catchPos_);
            bool flag = this.SetMoveParam(this.goalPos_);
            if (flag)
            {
                int num = ball.paramI_[13] - ball.paramI_[9];
                if ((num >= 20) && (this.ballHolderP_[6] == 0))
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

        public void Proc_catchBall_base()
        {
            Ball ball = this.gameManager_.GetBall();
            this.goalPos_.Set(game.Map.POSITION_BASEPOS[ball.paramI_[6]]);
            bool flag = this.SetMoveParam(this.goalPos_);
            if (flag)
            {
                float num = (float) Math.Sqrt((double) (((ball.pos_.x_ - this.pos_.x_) * (ball.pos_.x_ - this.pos_.x_)) + ((ball.pos_.z_ - this.pos_.z_) * (ball.pos_.z_ - this.pos_.z_))));
                if (num > 150f)
                {
                    this.SetDirectFrom2Pos(this.pos_, ball.pos_);
                }
                int index = 0;
                this.SetSebF(index);
                this.ChangeDirect8(this.gameManager_.GetReverseDirect(ball.paramI_[7]));
                this.ChangeDirect4(this.gameManager_.GetReverseDirect(ball.paramI_[8]));
            }
        }

        public void Proc_catchBall_baseAround()
        {
            Ball ball = this.gameManager_.GetBall();
            if (this.paramI_[13] == -1)
            {
                this.goalPos_.Set(ball.pos_);
            }
            else
            {
                Vector3D vectord = ball.movePosData_[this.paramI_[13]];
                this.goalPos_.Set(vectord);
            }
            bool flag = this.SetMoveParam(this.goalPos_);
            if (flag)
            {
                this.ChangeDirect8(this.gameManager_.GetReverseDirect(ball.paramI_[7]));
                this.ChangeDirect4(this.gameManager_.GetReverseDirect(ball.paramI_[8]));
            }
        }

        public void Proc_catchBall_chara()
        {
            Ball ball = this.gameManager_.GetBall();
            this.ChangeDirect8(this.gameManager_.GetReverseDirect(ball.paramI_[7]));
            this.ChangeDirect4(this.gameManager_.GetReverseDirect(ball.paramI_[8]));
            int index = 0;
            this.SetSebF(index);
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
                Vector3D vectord = ball.movePosData_[this.paramI_[13]];
                this.goalPos_.Set(vectord);
            }
            bool flag = this.SetMoveParam(this.goalPos_);
            if (flag)
            {
                this.ChangeDirect8(this.gameManager_.GetReverseDirect(ball.paramI_[7]));
                this.ChangeDirect4(this.gameManager_.GetReverseDirect(ball.paramI_[8]));
            }
        }

        public void Proc_catchBall_grounder_ver2()
        {
            Ball ball = this.gameManager_.GetBall();
            int num = 50;
            bool flag = false;
            for (int index = ball.paramI_[9]; index < ball.paramI_[10]; index++)
            {
                int num3 = index - ball.paramI_[9];
                if (num3 >= num)
                {
                    break;
                }
                Vector3D vectord = ball.movePosData_[index];
                if (vectord.y_ >= 12.5f)
                {
                    continue;
                }
                float lenFrom2Pos = GameUtil.GetLenFrom2Pos(vectord, this.pos_);
                if (lenFrom2Pos < 15f)
                {
                    flag = true;
                    break;
                }
            }
            int num4 = -1;
            int num9 = -1;
            int num10 = -2147483647;
            bool flag2 = this.IsInFieldPlayer();
            if (!flag)
            {
                for (int num5 = ball.paramI_[9]; num5 < ball.paramI_[10]; num5++)
                {
                    int num6 = num5 - ball.paramI_[9];
                    if (num6 >= num)
                    {
                        if (num9 == -1)
                        {
                            num9 = num5;
                        }
                        break;
                    }
                    Vector3D vectord2 = ball.movePosData_[num5];
                    if (vectord2.y_ >= 12.5f)
                    {
                        continue;
                    }
                    if (flag2 && !this.gameManager_.IsInField(vectord2))
                    {
                        continue;
                    }
                    float lenFrom2 = GameUtil.GetLenFrom2Pos(vectord2, this.pos_);
                    int num8 = num6 - this.GetMoveArriveTime(lenFrom2);
                    if (num8 > num10)
                    {
                        num10 = num8;
                        num9 = num5;
                    }
                    if (num8 > 0)
                    {
                        num4 = num5;
                        break;
                    }
                }
            }
            if (flag)
            {
                this.goalPos_.Set(ball.pos_);
            }
            else if (num4 != -1)
            {
                this.goalPos_.Set(ball.movePosData_[num4]);
            }
            else if (num9 != -1)
            {
                this.goalPos_.Set(ball.movePosData_[num9]);
            }
            else
            {
                this.goalPos_.Set(ball.pos_);
            }
            this.Update_deffencePos(this.goalPos_);
            bool flag3 = this.SetMoveParam(this.goalPos_);
            if (flag3)
            {
                this.ChangeDirect8(this.gameManager_.GetReverseDirect(ball.paramI_[7]));
                this.ChangeDirect4(this.gameManager_.GetReverseDirect(ball.paramI_[8]));
            }
        }

        public int GetDeffenceCatchType(Ball ball)
        {
            if (this.gameManager_.IsStep(0x12) && (ball.paramI_[4] == 1))
            {
                return 3;
            }
            if (this.gameManager_.IsDeffenceStep(1))
            {
                bool flag = this.team_.IsCatchMode_FlyToGrounder();
                if (flag)
                {
                    return 5;
                }
                return 0;
            }
            if (!this.gameManager_.IsDeffenceStep(4))
            {
                return 5;
            }
            bool flag2 = ball.paramI_[3] == 2;
            int num = flag2 ? 1 : 3;
            this.paramI_[13] = -1;
            Vector3D vectord = flag2 ? game.Map.POSITION_BASEPOS[ball.paramI_[6]] : this.pos_;
            float maxValue = float.MaxValue;
            int num2 = -1;
            for (int index = ball.paramI_[9]; index < ball.paramI_[10]; index++)
            {
                Vector3D vectord2 = ball.movePosData_[index];
                if (vectord2.y_ >= 25f)
                {
                    continue;
                }
                float num4 = (float) Math.Sqrt((double) (((vectord2.x_ - vectord.x_) * (vectord2.x_ - vectord.x_)) + ((vectord2.z_ - vectord.z_) * (vectord2.z_ - vectord.z_))));
                if (maxValue < num4)
                {
                    this.paramI_[13] = index - 1;
                    break;
                }
                maxValue = num4;
                if (num4 < 30f)
                {
                    num2 = index;
                    this.paramI_[13] = index;
                    break;
                }
            }
            if (num2 == -1)
            {
                num = flag2 ? 2 : 4;
            }
            return num;
        }

        public void Proc_instruction_ballCatch_pitcherThrow()
        {
            this.goalPos_.Set(game.Map.POSITION_POS[this.paramI_[12]]);
            bool flag = this.SetMoveParam(this.goalPos_);
            if (flag)
            {
                this.ChangeDirect8(7);
            }
            if (this.paramI_[6] != 0x23)
            {
                this.ChangeSeb(0x23);
            }
            this.SetSebF(0);
        }

        public void Proc_instruction_batter()
        {
            if (!this.IsSeb(0x15) && !this.IsSeb(0x21))
            {
                this.ChangeSeb(0x15);
            }
            if (this.gameManager_.IsStep(8))
            {
                this.Set_batterPParam();
                this.AddScript_batterSwing();
            }
            else if (this.gameManager_.IsStep(9))
            {
                CharaAnimeSebData dat = this.GetCharaAnimeSebData();
                this.SetSebF(dat.animeFrame_.Length - 1);
            }
            else
            {
                this.SetSebF(0);
            }
        }
    }
}
