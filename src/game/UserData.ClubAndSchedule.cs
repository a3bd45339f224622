/*
 * Club bookkeeping, the month-end report and tournament scheduling for UserData, mostly kept in
 * shared integer slots in paramI_ and monthReport_. Costs are checked or paid as money (costType
 * 0) or as one of four research point kinds (1 to 4), and shortfalls are counted in paramI_.
 * Set_monthReport fills the report numbers, Change_monthReportState moves its state, and
 * Draw_monthReport paints the panel for states 2, 3 and 4. Members move in and out through
 * Proc_joinClub and Proc_withdrawalClub. Tournament schedules live in tournamentScheduleAry_, one
 * list per month, which Update_tournamentScheduleMonth refills and Proc_tournamentAutoEntry reads
 * to enter events.
 */
using System;
using bririlin;
using bririlin.unity;
using bririlin.unity.m3d4;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.ui;
using bririlin.unity.util;
using game_baseball;
using data;
using form;
using java.util;
using main;
using game;
using game_soccer;
namespace game
{
public partial class UserData
{
    /// <summary>
    /// Draws a cost as money or as a research-point icon plus number; costType values other than 0
    /// to 4 draw nothing. For types 1 to 4 the total width is 17 pixels for the icon plus
    /// GetFig(value) times the width in sprite[4]. With flag 2 in anchor the start is shifted left
    /// by half that width, and with flag 4 by the full width. For example, if GetFig gives 3 and
    /// the width is 6, the width is 35 and a centred draw moves ox left by 17.
    /// </summary>
    public void Draw_costType_value(Graphics g, int costType, int value, int ox, int oy, int seb, int anchor)
    {
        if (costType == 0) {
            apdat_.Draw_money(g, ox, oy, value, seb, anchor);
        }
         else {
            if ((((costType == 1) 
                        || (costType == 2)) 
                        || (costType == 3)) 
                        || (costType == 4)) {
                // Research types are numbered from 0, one below costType: costType 1 gives icon
                // frame 0 and costType 4 gives frame 3.
                int type = 0;
                if (costType == 1) {
                    type = 0;
                }
                 else {
                    if (costType == 2) {
                        type = 1;
                    }
                     else {
                        if (costType == 3) {
                            type = 2;
                        }
                         else {
                            if (costType == 4) {
                                type = 3;
                            }
                        }
                    }
                }
                // Reads frame 0 of the chosen number sprite set only to get one number's width, so
                // the icon and digits can be placed as one block before drawing.
                int[] sprite = apdat_.resBaseballCom_.seb[seb].GetSprite(0, 0);
                int numWidth = sprite[4];
                int width = 17 + AppData.GetFig(value) * numWidth;
                if (BitUtil.Check(anchor, 2)) {
                    ox -= width / 2;
                }
                if (BitUtil.Check(anchor, 4)) {
                    ox -= width;
                }
                // The icon is raised 4 pixels so it lines up with the number text, and the number
                // starts 17 pixels to its right.
                form.SubForm.Draw_icon(g, ox, oy - 4, 11, type, new int[0]);
                apdat_.DrawNumImage(g, seb, value, ox + 17, oy);
            }
        }
    }
    
    /// <summary>
    /// Tests whether a cost can be paid, and deducts it only when pay is true, so pay false is a
    /// pure check. Money with value 0 succeeds at once without calling ChPayMoney. On a shortfall
    /// it increments a counter in paramI_ at PARAMI_NOTENOUGH_COST_MONEY plus costType, so money
    /// uses that slot and the four research types the next four. When actEvent is true it fires a
    /// shortfall event: 11 for money, 31 to 34 for research types 0 to 3. Any other costType
    /// returns false without counting.
    /// </summary>
    public bool CheckPay_costType_value(int costType, int value, bool actEvent, bool pay, int recordId)
    {
        if (costType == 0) {
            if (value == 0) {
                return true;
            }
             else {
                if (apdat_.ChPayMoney(value)) {
                    if (pay) {
                        apdat_.SubMoney(value, recordId);
                    }
                    return true;
                }
                 else {
                    this.paramI_[PARAMI_NOTENOUGH_COST_MONEY]++;
                    if (actEvent) {
                        apdat_.ExecEvent(11, null, null);
                    }
                    return false;
                }
            }
        }
         else {
            if ((((costType == 1) 
                        || (costType == 2)) 
                        || (costType == 3)) 
                        || (costType == 4)) {
                int researchType = 0;
                if (costType == 1) {
                    researchType = 0;
                }
                 else {
                    if (costType == 2) {
                        researchType = 1;
                    }
                     else {
                        if (costType == 3) {
                            researchType = 2;
                        }
                         else {
                            if (costType == 4) {
                                researchType = 3;
                            }
                        }
                    }
                }
                // Unlike money, a zero research cost still goes through ChPayResearchPoint and
                // SubResearchPoint.
                if (this.ChPayResearchPoint(researchType, value)) {
                    if (pay) {
                        this.SubResearchPoint(researchType, value);
                    }
                    return true;
                }
                 else {
                    this.paramI_[PARAMI_NOTENOUGH_COST_MONEY + costType]++;
                    if (actEvent) {
                        if (researchType == 0) {
                            // Each research event gets the localized name of that point type from
                            // RESEARCHP_NAME_POINT as its argument.
                            apdat_.ExecEvent(31, form.MyFormBase.LT(RESEARCHP_NAME_POINT[researchType]), null);
                        }
                         else {
                            if (researchType == 1) {
                                apdat_.ExecEvent(32, form.MyFormBase.LT(RESEARCHP_NAME_POINT[researchType]), null);
                            }
                             else {
                                if (researchType == 2) {
                                    apdat_.ExecEvent(33, form.MyFormBase.LT(RESEARCHP_NAME_POINT[researchType]), null);
                                }
                                 else {
                                    if (researchType == 3) {
                                        apdat_.ExecEvent(34, form.MyFormBase.LT(RESEARCHP_NAME_POINT[researchType]), null);
                                    }
                                }
                            }
                        }
                    }
                    return false;
                }
            }
        }
        return false;
    }
    
    /// <summary>
    /// Adds to slot 23 of paramI_, while Get_clubIncome reads slot 22.
    /// </summary>
    public void Add_clubIncocme(int @add)
    {
        this.paramI_[23] += @add;
    }
    
    public int Get_clubIncome()
    {
        return this.paramI_[22];
    }
    
    /// <summary>
    /// Refreshes the income with Update_clubIncome, reads slot 22, then adds the gap to
    /// CLUBINCOME_SETINITVALUE through Add_clubIncocme. For example, if the read value is 300 and
    /// the constant is 1000, 700 is added.
    /// </summary>
    public void Set_clubIncome_initValue()
    {
        this.Update_clubIncome();
        int old_value = this.Get_clubIncome();
        int add_value = CLUBINCOME_SETINITVALUE - old_value;
        this.Add_clubIncocme(add_value);
    }
    
    /// <summary>
    /// Fills the month report from this month's records and from the team figures. Slots 2 to 4
    /// hold income, upkeep and their difference. Slots 5 to 7 hold the fans, cheer and fame last
    /// seen, and slots 8 to 10 hold the change since then. Each change must be computed before its
    /// snapshot slot is overwritten. For example, fans stored as 120 and now 150 give slot 8 the
    /// value 30 and slot 5 the value 150. On the first call the changes are measured from whatever
    /// slots 5 to 7 held.
    /// </summary>
    public void Set_monthReport()
    {
        int savedCurMonth = apdat_.save_.ints[2];
        // records_ is indexed by the zero-based month in save_.ints[2]; entry [2][0] is shown as
        // club funds and [1][1] as upkeep.
        this.monthReport_[2] = this.records_[savedCurMonth][2][0];
        this.monthReport_[3] = this.records_[savedCurMonth][1][1];
        this.monthReport_[4] = (this.monthReport_[2] - this.monthReport_[3]);
        int fans = this.Get_teamParam(6);
        int cheer = this.Get_teamParam(1);
        int fame = this.Get_teamParam(2);
        this.monthReport_[8] = (fans - this.monthReport_[5]);
        this.monthReport_[9] = (cheer - this.monthReport_[6]);
        this.monthReport_[10] = (fame - this.monthReport_[7]);
        this.monthReport_[5] = fans;
        this.monthReport_[6] = cheer;
        this.monthReport_[7] = fame;
    }
    
    /// <summary>
    /// Sets the report state in slot 0 and resets its frame counter in slot 1 to 0, so the slide
    /// animations in Draw_monthReport start over.
    /// </summary>
    public void Change_monthReportState(int nextState)
    {
        this.monthReport_[0] = nextState;
        this.monthReport_[1] = 0;
    }
    
    /// <summary>
    /// Draws the month report panel by state: 2 shows money, 3 shows team-figure changes, 4 shows
    /// next month's schedule, and 0, 1 and 5 draw nothing. State 3 draws at x 0. Rows are 12 pixels
    /// apart from 4 pixels below the panel top, with values right-anchored 95 pixels from the text
    /// start.
    /// </summary>
    public void Draw_monthReport(Graphics g)
    {
        if (this.monthReport_[0] == 0 
                    || this.monthReport_[0] == 1 
                    || this.monthReport_[0] == 5) {
            return;
        }
        int ox = 0;
        int oy = 2;
        int px = 0;
        int py = 0;
        Font font = g.GetFont(null);
        int MAIN_IMAGE_SIZE = 108;
        // In state 2 the panel slides in from x -108 to 0 over frames 0 to 6 of the counter in
        // slot 1.
        if (this.monthReport_[0] == 2) {
            ox = game_soccer.GameUtil.RateConvert(this.monthReport_[1], 0, 6, - (MAIN_IMAGE_SIZE), 0, true);
        }
         else {
            // In state 4 the panel slides out to x -108 over the last 6 frames of that state's
            // MONTHREPORT_ANIME_TIME length.
            if (this.monthReport_[0] == 4) {
                ox = game_soccer.GameUtil.RateConvert(this.monthReport_[1], (MONTHREPORT_ANIME_TIME[this.monthReport_[0]] - 6), MONTHREPORT_ANIME_TIME[this.monthReport_[0]], 0, - (MAIN_IMAGE_SIZE), true);
            }
        }
        g.DrawImage(apdat_.resBaseball_.img[192], ox, oy);
        if (this.monthReport_[0] == 2) {
            for (int i = 0; i < 3; i++) {
                px = ox + 5;
                py = oy + 4 + i * 12;
                string title = string.Empty;
                int color = 0;
                int value = 0;
                int seb = 0;
                if (i == 0) {
                    title = bririlin.unity.util.Language.LT("部費", string.Empty);
                    color = Graphics.GetColorOfRGB(0, 31, 255);
                    value = this.monthReport_[2];
                    seb = 4;
                }
                 else {
                    if (i == 1) {
                        title = bririlin.unity.util.Language.LT("維持費", string.Empty);
                        color = Graphics.GetColorOfRGB(255, 2, 8);
                        value = this.monthReport_[3];
                        seb = 11;
                    }
                     else {
                        if (i == 2) {
                            title = bririlin.unity.util.Language.LT("合計", string.Empty);
                            color = AppData.COLOR_BLACK;
                            value = this.monthReport_[4];
                            // The total row uses the plus colour set 4 when value is zero or more
                            // and the minus set 11 otherwise, which also picks Draw_money or
                            // Draw_minusMoney below.
                            seb = ((value >= 0)?(4):(11));
                        }
                    }
                }
                SubForm.DrawString_colorAndFontSize(g, title, px, py, color, 9, 1);
                int valueX = px + 95;
                if (seb == 4) {
                    apdat_.Draw_money(g, valueX, py, value, seb, 4);
                }
                 else {
                    apdat_.Draw_minusMoney(g, valueX, py, value, seb, 4);
                }
            }
        }
         else {
            if (this.monthReport_[0] == 3) {
                for (int i = 0; i < 3; i++) {
                    px = ox + 5;
                    py = oy + 4 + i * 12;
                    int teamParamType = 0;
                    if (i == 0) {
                        teamParamType = 6;
                    }
                     else {
                        if (i == 1) {
                            teamParamType = 1;
                        }
                         else {
                            if (i == 2) {
                                teamParamType = 2;
                            }
                        }
                    }
                    // Row labels come from Draw_teamParam for fans (6), cheer (1) and fame (2),
                    // matching the order that Set_monthReport stores changes in slots 8, 9 and 10.
                    this.Draw_teamParam(g, px, py, 0, 1, teamParamType, 0, new int[] {AppData.COLOR_BLACK, 9});
                    int valueX = px + 95;
                    apdat_.Draw_plusValue(g, valueX, py, this.monthReport_[8 + i], 7, 4);
                }
            }
             else {
                if (this.monthReport_[0] == 4) {
                    YearScheduleData yearSchedualData1 = null;
                    YearScheduleData yearSchedualData2 = null;
                    // Next month, wrapped with %12 in the same zero-based form as save_.ints[2]:
                    // from 11 it becomes 0. At most the first two schedule entries with that
                    // month_ are kept; later matches are ignored.
                    int possibleMonth = (apdat_.save_.ints[2] + 1) % 12;
                    int foundCount = 0;
                    for (int j = 0; j < apdat_.yearScheduleData_.Length; j++) {
                        YearScheduleData ysd = apdat_.yearScheduleData_[j];
                        if (ysd.month_ == possibleMonth) {
                            if (foundCount == 0) {
                                yearSchedualData1 = ysd;
                            }
                             else {
                                if (foundCount == 1) {
                                    yearSchedualData2 = ysd;
                                }
                            }
                            foundCount++;
                            if (foundCount >= 2) {
                                break;
                            }
                        }
                    }
                    for (int i = 0; i < 3; i++) {
                        px = ox + 5;
                        py = oy + 4 + i * 12;
                        if (i == 0) {
                            // The month heading is centred on the panel, which is why its anchor
                            // argument is 2 while the entry rows use 1.
                            px = ox + apdat_.resBaseball_.img[192].GetWidth() / 2;
                        }
                        if (i == 0) {
                            SubForm.DrawString_colorAndFontSize(g, bririlin.unity.util.Language.LT("888029", ((long) (possibleMonth))), px, py, AppData.COLOR_BLACK, 9, 2);
                        }
                         else {
                            YearScheduleData ysd = ((i == 1)?(yearSchedualData1):(yearSchedualData2));
                            // With fewer than two matching entries the empty rows are skipped,
                            // leaving blank lines.
                            if (ysd == null) {
                                continue;
                            }
                            SubForm.Draw_icon(g, px, py - 3, 26, ysd.iconIndex_);
                            SubForm.DrawString_colorAndFontSize(g, ysd.Get_name(), px + 18, py, AppData.COLOR_BLACK, 9, 1);
                            // The hold hour is split into a half-day sprite frame and a 12-hour
                            // clock face: holdTime_ 15 gives frame 1 and a clock at 3, and 9 gives
                            // frame 0 and 9.
                            int holdHour = ysd.holdTime_;
                            int sebFrm = ((holdHour >= 12)?(1):(0));
                            int hourOfDay = ((holdHour % 12));
                            apdat_.DrawSeb(g, px + 60, py + 1, apdat_.resBaseballCom_.seb[40], apdat_.resBaseballCom_.img[2], sebFrm);
                            apdat_.Draw_clock(g, px + 60 + 13, py, hourOfDay, 0, 1, 1, false);
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// The window fade flag is slot 24 of paramI_: 1 while the fade runs and 0 after
    /// Finish_windowEffect_fade.
    /// </summary>
    public void Start_windowEffect_fade()
    {
        this.paramI_[24] = 1;
    }
    
    public void Finish_windowEffect_fade()
    {
        this.paramI_[24] = 0;
    }
    
    public bool Is_windowEffect_fade()
    {
        return this.paramI_[24] == 1;
    }
    
    /// <summary>
    /// save_.ints[2] holds the month from 0, so 1 is added to get the displayed month from 1 to 12.
    /// </summary>
    public int Get_semesterNumber()
    {
        return this.Get_semesterNumber(apdat_.save_.ints[2] + 1);
    }
    
    /// <summary>
    /// Maps a displayed month to a semester: April to August give 1, September to December give 2,
    /// and every other value, including January to March and out-of-range input, gives 3.
    /// </summary>
    public int Get_semesterNumber(int dispMonth)
    {
        int ret = 0;
        if (dispMonth >= 4 && dispMonth <= 8) {
            ret = 1;
        }
         else {
            if (dispMonth >= 9 && dispMonth <= 12) {
                ret = 2;
            }
             else {
                ret = 3;
            }
        }
        return ret;
    }
    
    /// <summary>
    /// Stores the chosen manager id in slot 25 of paramI_. It puts the manager's first dormitory
    /// meal into state 1 and copies the body image, face image id and gender into schoolParamI_
    /// slots 16 to 18 of every school-manager character on the school map. A manager with an empty
    /// dormitoryMealDatas_ array would throw before the id is applied to the characters.
    /// </summary>
    public void Set_managerDataId(int managerDataId)
    {
        this.paramI_[25] = managerDataId;
        ManagerData md = apdat_.managerData_[managerDataId];
        DormitoryMealData dormitoryMealData = apdat_.dormitoryMealData_[md.dormitoryMealDatas_[0]];
        dormitoryMealData.ChangeState(1);

        for (int i = 0; i < this.schoolManager_.playerList_.Size(); i++) {
            Player player = this.schoolManager_.playerList_.ElementAt(i);
            if (player.IsCharaTypeSchoolManager()) {
                player.schoolParamI_[16] = md.Get_bodyImg();
                player.schoolParamI_[17] = md.faceImgDataId_;
                player.schoolParamI_[18] = md.gender_;
            }
        }
    }
    
    public data.ManagerData Get_managerData()
    {
        return apdat_.managerData_[paramI_[25]];
    }
    
    /// <summary>
    /// Slot 26 carries the extend id from Proc_extend to End_extend, so the two must run in that
    /// order. End_extend applies the data, returns the form from state 5 to state 0, fires event
    /// 111 every time, and fires event 112 only the first time.
    /// </summary>
    public void Proc_extend(data.ExtendData extendData)
    {
        this.paramI_[26] = extendData.id_;
        apdat_.frmBaseball_.ChangeState(5);
    }
    
    public void End_extend()
    {
        ExtendData startEd = apdat_.extendData_[this.paramI_[26]];
        startEd.Set_actInfo();
        apdat_.frmBaseball_.ChangeState(0);
        apdat_.ExecEvent(111, null, null);
        if (!apdat_.CheckAlreadyEvent(112)) {
            apdat_.ExecEvent(112, null, null);
        }
    }
    
    /// <summary>
    /// Adds a player to the club unless one with the same id_ is already listed, in which case
    /// nothing changes. It puts the player data, face image and personality into state 1,
    /// increments paramI_[45], and clears the player's records. Then it picks a place: with
    /// setXlsData the starting positions come from init_memberParam_; otherwise the first empty
    /// defence slot and the first empty batting-order slot are used.
    /// </summary>
    public void Proc_joinClub(bool setXlsData, PlayerData playerData)
    {
        bool isMember = false;
        foreach (PlayerData member in this.playerDataList_){
            if (member.id_ == playerData.id_) {
                isMember = true;
                break;
            }
        }
        if (isMember) {
            return;
        }
        playerData.ChangeState(1);
        playerData.paramI_[45]++;
        FaceImgData faceImgData = apdat_.faceImgData_[playerData.paramI_[6]];
        faceImgData.ChangeState(1);
        PlayerPersonalityData personalityData = playerData.Get_playerPersonalityData();
        personalityData.ChangeState(1);
        playerData.Reset_allRecord();
        this.playerDataList_.Add(playerData);
        // -2 means no starting slot. It stays when every defence slot is filled, or when the sheet
        // data gives -2, and such a player goes to the bench. The order index defaults to 0 when
        // no order slot is empty.
        int startMemberIndex_deffence = -2;
        int startMemberIndex_order = 0;
        if (setXlsData) {
            startMemberIndex_deffence = playerData.init_memberParam_[0];
            startMemberIndex_order = playerData.init_memberParam_[1];
        }
         else {
            for (int i = 0; i < this.startMemberData_deffence_.Length; i++) {
                if (this.startMemberData_deffence_[i] == null) {
                    startMemberIndex_deffence = i;
                    break;
                }
            }
            for (int i = 0; i < this.startMemberData_order_.Length; i++) {
                if (this.startMemberData_order_[i] == null) {
                    startMemberIndex_order = i;
                    break;
                }
            }
        }
        if (startMemberIndex_deffence == -2) {
            this.benchList_.Add(playerData);
        }
         else {
            this.Set_startMember(playerData, startMemberIndex_deffence, startMemberIndex_order);
        }
    }
    
    /// <summary>
    /// Removes a player from the club. The loop runs backwards because Delete_player shrinks
    /// playerList_ while it is being walked. After the player leaves the bench and member lists,
    /// Set_startMember with -1 clears any starting slot and Replenish_matchStartMember fills the
    /// gap. Slots 4 to 6 of paramI_ that held this player's id are reset to -1, and the player
    /// leaves any dormitory.
    /// </summary>
    public void Proc_withdrawalClub(PlayerData playerData)
    {
        for (int i = this.schoolManager_.playerList_.Size() - 1; i >= 0; i--) {
            Player player = this.schoolManager_.playerList_.ElementAt(i);
            if (player.GetPlayerData().id_ == playerData.id_) {
                player.GoHome();
                this.schoolManager_.Delete_player(player);
            }
        }
        this.playerDataList_.Remove(playerData);
        this.benchList_.Remove(playerData);
        this.Set_startMember(playerData, -1, -1);
        this.Replenish_matchStartMember();
        for (int i = 0; i < 3; i++) {
            int withdrawnPlayerDataParamIndex = 4 + i;
            if (paramI_[withdrawnPlayerDataParamIndex] == playerData.id_) {
                paramI_[withdrawnPlayerDataParamIndex] = -1;
            }
        }
        Tenant tenant = playerData.Get_belongDormitry();
        if (tenant != null) {
            tenant.RemoveAll_dormitoryPlayerData(playerData);
        }
    }
    
    /// <summary>
    /// Builds this year's list of new recruits and returns joinClubList3, the same vector on every
    /// call, which the next call empties. List 1 holds non-members whose init_param_[1] equals the
    /// 1-based year, and all of them are included. List 2 holds non-members in state 1; it is
    /// shuffled, and recruits are taken from its front until the total target is reached. If list 1
    /// already meets the target, none are taken from list 2.
    /// </summary>
    public java.util.Vector<data.PlayerData> Get_joinClubList()
    {
        if (this.joinClubList1.Size() > 0) {
            this.joinClubList1.RemoveAllElements();
        }
        if (this.joinClubList2.Size() > 0) {
            this.joinClubList2.RemoveAllElements();
        }
        if (this.joinClubList3.Size() > 0) {
            this.joinClubList3.RemoveAllElements();
        }
        int year = apdat_.save_.ints[1] + 1;
        for (int i = 0; i < apdat_.playerData_.Length; i++) {
            PlayerData pd = apdat_.playerData_[i];
            if (this.playerDataList_.IndexOf(pd) != -1) {
                continue;
            }
            if (pd.init_param_[1] == year) {
                this.joinClubList1.Add(pd);
            }
        }
        for (int i = 0; i < apdat_.playerData_.Length; i++) {
            PlayerData pd = apdat_.playerData_[i];
            if (this.playerDataList_.IndexOf(pd) != -1) {
                continue;
            }
            if (pd.state_ == 1) {
                this.joinClubList2.Add(pd);
            }
        }
        int joinClubAllNum = 0;
        int JOIN_PLAYER_MAX = 15;
        float rate1 = 0.3f;
        float rate2 = 0.7f;
        // The target count blends year (1 to 15 mapped to 0 to 1000) at weight 0.3 with fame (0 to
        // 1000) at weight 0.7, then maps the blend onto 3 to 15. For example, year 8 gives 500 and
        // fame 600 gives 600, so the blend is 150 plus 420, which is 570, or about 9 players. A
        // random step of -1 to +1 is then added and the result clamped to 3 to 15.
        int yearRate = game_soccer.GameUtil.RateConvert(year, 1, JOIN_PLAYER_MAX, 0, 1000, true);
        int fameRate = game_soccer.GameUtil.RateConvert(this.Get_teamParam(2), 0, 1000, 0, 1000, true);
        int clubStrength = ((int)((rate1 * yearRate + rate2 * fameRate) / (rate1 + rate2)));
        joinClubAllNum = game_soccer.GameUtil.RateConvert(clubStrength, 0, 1000, 3, JOIN_PLAYER_MAX, true);
        joinClubAllNum = AppData.Clamp(joinClubAllNum + game_soccer.GameUtil.Random(3) - 1, 3, JOIN_PLAYER_MAX);
        int joinClubList3_num = 0;
        for (int i = 0; i < this.joinClubList1.Size(); i++) {
            PlayerData pd = this.joinClubList1.ElementAt(i);
            this.joinClubList3.Add(pd);
            joinClubList3_num++;
        }
        // Shuffles list 2 by swapping each position with a random index, skipping the case where
        // the index is the position itself.
        for (int i = 0; i < this.joinClubList2.Size(); i++) {
            PlayerData pd1 = this.joinClubList2.ElementAt(i);
            int rnd = game_soccer.GameUtil.Random(this.joinClubList2.Size());
            if (rnd == i) {
                continue;
            }
            this.joinClubList2.SetElementAt(this.joinClubList2.ElementAt(rnd), i);
            this.joinClubList2.SetElementAt(pd1, rnd);
        }
        for (int i = 0; i < joinClubAllNum - joinClubList3_num; i++) {
            if (i >= this.joinClubList2.Size()) {
                break;
            }
            PlayerData pd = this.joinClubList2.ElementAt(i);
            this.joinClubList3.Add(pd);
        }
        return this.joinClubList3;
    }
    
    public string Get_tournamentAreaStr()
    {
        return this.Get_myArea().name_;
    }
    
    public data.AreaData Get_myArea()
    {
        return apdat_.areaData_[this.paramI_[27]];
    }
    
    /// <summary>
    /// Of the neighbour cells in GameUtil.DIRECT around start_address that lie inside the map,
    /// returns the address of the one whose centre is nearest to now_pos. Distance is squared and
    /// measured in the x and z plane only. The cell centre is taken as its global corner plus 50 on
    /// x and z. It returns null when no neighbour is inside the map. nearAddressPos is a static
    /// scratch vector that every call overwrites.
    /// </summary>
    public int[] Get_nearAddress(int[] start_address, Vector3D now_pos)
    {
        float distMin = float.MaxValue;
        int[] nearAddress = null;
        for (int i = 0; i < game_soccer.GameUtil.DIRECT.Length; i++) {
            int address_x = start_address[0] + game_soccer.GameUtil.DIRECT[i][0];
            int address_y = start_address[1] + game_soccer.GameUtil.DIRECT[i][1];
            if (!MapMain.IsInMap(address_x, address_y)) {
                continue;
            }
            MapchipMain mapchip = apdat_.mapchipMain_[address_y][address_x];
            GameCamera.ConvertAddressToGlobal(address_x, address_y, UserData.nearAddressPos);
            UserData.nearAddressPos.x_ += 50f;
            UserData.nearAddressPos.z_ += 50f;
            float dist = ((now_pos.x_ - UserData.nearAddressPos.x_)) * ((now_pos.x_ - UserData.nearAddressPos.x_)) + ((now_pos.z_ - UserData.nearAddressPos.z_)) * ((now_pos.z_ - UserData.nearAddressPos.z_));
            if (dist < distMin) {
                distMin = dist;
                nearAddress = mapchip.address_;
            }
        }
        return nearAddress;
    }
    
    public void Add_tournamentSchedule(data.TournamentData tournamentData, int year, int month, int hour, int joinCost)
    {
        this.Add_tournamentSchedule(tournamentData, year, month, hour, joinCost, false);
    }
    
    /// <summary>
    /// Each schedule entry is {tournament id, year, month, hour, join cost} and is stored in the
    /// list for month - 1, so month must be 1 to 12. A formal tournament first drops any entry with
    /// the same id and month, whatever its year, so it keeps one slot per month. Any other
    /// tournament drops entries with the same id, year and month only when isOverLapOk is false and
    /// the id is already scheduled somewhere. The new entry is always appended.
    /// </summary>
    public void Add_tournamentSchedule(data.TournamentData tournamentData, int year, int month, int hour, int joinCost, bool isOverLapOk)
    {
        if (tournamentData.IsTournamentFormal()) {
            for (int i = 0; i < this.tournamentScheduleAry_.Length; i++) {
                for (int j = this.tournamentScheduleAry_[i].Size() - 1; j >= 0; j--) {
                    int[] scheduleData = this.tournamentScheduleAry_[i].ElementAt(j);
                    int scheduleData_tournamentId = scheduleData[0];
                    int scheduleData_month = scheduleData[2];
                    if (scheduleData_tournamentId == tournamentData.id_ && month == scheduleData_month) {
                        this.tournamentScheduleAry_[i].RemoveElementAt(j);
                    }
                }
            }
        }
         else {
            if (!isOverLapOk && this.IsExist_tournamentSchedule(tournamentData)) {
                for (int i = 0; i < this.tournamentScheduleAry_.Length; i++) {
                    for (int j = this.tournamentScheduleAry_[i].Size() - 1; j >= 0; j--) {
                        int[] scheduleData = this.tournamentScheduleAry_[i].ElementAt(j);
                        int scheduleData_tournamentId = scheduleData[0];
                        int scheduleData_year = scheduleData[1];
                        int scheduleData_month = scheduleData[2];
                        if (scheduleData_tournamentId == tournamentData.id_ && year == scheduleData_year && month == scheduleData_month) {
                            this.tournamentScheduleAry_[i].RemoveElementAt(j);
                        }
                    }
                }
            }
        }
        int index = month - 1;
        this.tournamentScheduleAry_[index].Add(new int[] {tournamentData.id_, year, month, hour, 
                joinCost});
    }
    
    /// <summary>
    /// Drops every entry matching the id, month and hour in any month list; the year is not
    /// compared.
    /// </summary>
    public void Remove_tournamentSchedule(data.TournamentData tournamentData, int entryMonth, int entryHour)
    {
        for (int i = 0; i < this.tournamentScheduleAry_.Length; i++) {
            for (int j = this.tournamentScheduleAry_[i].Size() - 1; j >= 0; j--) {
                int[] scheduleData = this.tournamentScheduleAry_[i].ElementAt(j);
                if (scheduleData[0] == tournamentData.id_ && scheduleData[2] == entryMonth && scheduleData[3] == entryHour) {
                    this.tournamentScheduleAry_[i].RemoveElementAt(j);
                }
            }
        }
    }
    
    /// <summary>
    /// Counts tournaments that could still be joined in the current month and the next two. It
    /// returns 0 as soon as any entry exists. Within one month an entry counts only if its hour is
    /// later than the last counted entry's hour, so entries at the same or an earlier hour that
    /// come after it in list order are skipped. Entries that fail Check_joinAble or are already
    /// entered are also skipped.
    /// </summary>
    public int Get_joinAbleTournamentNum()
    {
        if (this.tournamentEntryList_.Size() > 0) {
            return 0;
        }
        int presentMonth = apdat_.save_.ints[2];
        int hour = apdat_.frmBaseball_.GetTimeDayDispHour();
        int count = 0;
        for (int i = 0; i < 3; i++) {
            int checkMonth = (presentMonth + i) % 12;
            int prevHour = 0;
            for (int j = 0; j < this.tournamentScheduleAry_[checkMonth].Size(); j++) {
                int[] tournamentSchedule = this.tournamentScheduleAry_[checkMonth].ElementAt(j);
                int tournamentId = tournamentSchedule[0];
                bool isJoinAble = data.TournamentData.Check_joinAble(false, tournamentSchedule);
                if (!isJoinAble) {
                    continue;
                }
                if (this.Is_tournamentEntry(tournamentId)) {
                    continue;
                }
                if (prevHour >= tournamentSchedule[3]) {
                    continue;
                }
                count++;
                prevHour = tournamentSchedule[3];
            }
        }
        return count;
    }
    
    /// <summary>
    /// Searches all twelve month lists by id only; the overload takes a 1-based month and searches
    /// that list alone.
    /// </summary>
    public bool IsExist_tournamentSchedule(data.TournamentData tournamentData)
    {
        for (int i = 0; i < this.tournamentScheduleAry_.Length; i++) {
            if (this.IsExist_tournamentSchedule(tournamentData, i + 1)) {
                return true;
            }
        }
        return false;
    }
    
    public bool IsExist_tournamentSchedule(data.TournamentData tournamentData, int entryMonth)
    {
        for (int i = 0; i < this.tournamentScheduleAry_[entryMonth - 1].Size(); i++) {
            int[] tournamentSchedule = this.tournamentScheduleAry_[entryMonth - 1].ElementAt(i);
            if (tournamentSchedule[0] == tournamentData.id_) {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Refreshes the schedule for the month three ahead of the current one. For example, save month
    /// 10 (display 11) gives target month (12 % 12) + 1, which is January, and the year is bumped
    /// because 11 is greater than 1. Non-formal entries outside the current three-month window are
    /// removed first, and formal entries stay. Then every tournament in state 2 that is not forced
    /// is placed in the shared temp_tournamentList and may be scheduled by chance. Finally random
    /// picks from that list top the target month up to 1 to 3 entries.
    /// </summary>
    public void Update_tournamentScheduleMonth()
    {
        if (UserData.temp_tournamentList.Size() > 0) {
            UserData.temp_tournamentList.RemoveAllElements();
        }
        int present_month = apdat_.save_.ints[2];

        int year = apdat_.save_.ints[1] + 1;
        int month = (apdat_.save_.ints[2] + 2) % 12 + 1;
        if (apdat_.save_.ints[2] + 1 > month) {
            year++;
        }
        for (int i = 0; i < this.tournamentScheduleAry_.Length; i++) {
            bool isWithinThreeMonths = false;
            if (i == (present_month + 0) % 12 || i == (present_month + 1) % 12 || i == (present_month + 2) % 12) {
                isWithinThreeMonths = true;
            }
            if (isWithinThreeMonths) {
                continue;
            }
            for (int j = this.tournamentScheduleAry_[i].Size() - 1; j >= 0; j--) {
                int[] tournamentSchedule = this.tournamentScheduleAry_[i].ElementAt(j);
                data.TournamentData tournamentData = apdat_.tournamentData_[tournamentSchedule[0]];
                if (!tournamentData.IsTournamentFormal()) {
                    this.Remove_tournamentSchedule(tournamentData, tournamentSchedule[2], tournamentSchedule[3]);
                }
            }
        }
        int myPotential = this.Get_myTeamData().Get_warPotential();
        // The outer loop only ever runs with i equal to 0, because i equal to 1 breaks at once, so
        // the chance below always includes the extra terms.
        for (int i = 0; i < 2; i++) {
            if (i == 1) {
                break;
            }
            for (int j = 0; j < apdat_.tournamentData_.Length; j++) {
                data.TournamentData tournamentData = apdat_.tournamentData_[j];
                if (tournamentData.state_ != 2) {
                    continue;
                }
                if (tournamentData.Is_forceJoinTournament()) {
                    continue;
                }
                UserData.temp_tournamentList.Add(tournamentData);
                // The chance starts at 10 percent, adds 40 when paramI_[4] is not 4, and adds up
                // to 30 as team strengths get closer (difference 100 or more adds 0, equal
                // strength adds 30). It is cut to a tenth if the tournament is already scheduled
                // anywhere. For example, a difference of 50 gives 10 plus 40 plus 15, which is 65,
                // or 6 if already scheduled.
                int per = 10;
                if (i == 0) {
                    per += ((tournamentData.paramI_[4] != 4)?(40):(0));
                    int targetPotential = tournamentData.Get_matchTeamData().Get_warPotential();
                    per += game_soccer.GameUtil.RateConvert(System.Math.Abs(myPotential - targetPotential), 100, 0, 0, 30, true);
                    bool isExist = false;
                    for (int k = 0; k < this.tournamentScheduleAry_.Length; k++) {
                        for (int l = 0; l < this.tournamentScheduleAry_[k].Size(); l++) {
                            int[] tournamentSchedule = this.tournamentScheduleAry_[k].ElementAt(l);
                            if (tournamentSchedule[0] == tournamentData.id_) {
                                isExist = true;
                                break;
                            }
                        }
                        if (isExist) {
                            break;
                        }
                    }
                    if (isExist) {
                        per = per * 10 / 100;
                    }
                }
                if (game_soccer.GameUtil.Random(100) < per) {
                    int hour = 10 + game_soccer.GameUtil.Random(8);
                    this.Add_tournamentSchedule(tournamentData, year, month, hour, 0, true);
                }
            }
        }
        // Draws a target count of 1 to 3 from an eased random value. The loop starts at the
        // month's current entry count, so a month already at or above the target gets nothing
        // more.
        int selectedTournamentNum = (int)bririlin.unity.graph.Graph.Easing(1, 3, 99, game_soccer.GameUtil.Random(100), 80);
        for (int i = this.tournamentScheduleAry_[month - 1].Size(); i < selectedTournamentNum; i++) {
            if (UserData.temp_tournamentList.Size() == 0) {
                break;
            }
            for (int j = 0; j < UserData.temp_tournamentList.Size(); j++) {
                data.TournamentData curTournamentData = UserData.temp_tournamentList.ElementAt(j);
                int swapIndex = game_soccer.GameUtil.Random(UserData.temp_tournamentList.Size());
                if (swapIndex == j) {
                    continue;
                }
                UserData.temp_tournamentList.SetElementAt(UserData.temp_tournamentList.ElementAt(swapIndex), j);
                UserData.temp_tournamentList.SetElementAt(curTournamentData, swapIndex);
            }
            // After the shuffle, schedules the first candidate not already in the target month at
            // a random hour from 10 upward and removes it from the temp list, so each pass adds at
            // most one tournament.
            for (int j = 0; j < UserData.temp_tournamentList.Size(); j++) {
                data.TournamentData tournamentData = UserData.temp_tournamentList.ElementAt(j);
                if (tournamentData.state_ != 2) {
                    continue;
                }
                if (tournamentData.Is_forceJoinTournament()) {
                    continue;
                }
                if (this.IsExist_tournamentSchedule(tournamentData, month)) {
                    continue;
                }
                int hour = 10 + game_soccer.GameUtil.Random(8);
                this.Add_tournamentSchedule(tournamentData, year, month, hour, 0, true);
                UserData.temp_tournamentList.RemoveElementAt(j);
                break;
            }
        }
    }
    
    public void Proc_tournamentAutoEntry()
    {
        this.Proc_tournamentAutoEntry(true, (data.TournamentData)null);
    }
    
    /// <summary>
    /// Enters at most one tournament per call, from the fixed check list in
    /// SchoolManager.TOURNAMENTJOIN_CHECK_DATAS; ch_tournamentData, when given, limits the scan to
    /// that tournament. Any tournament already in tournamentEntryList_ is skipped. In term mode
    /// only the first five are considered. There the current month must be the hold month or one or
    /// two months before it; for a July hold month that means May, June or July.
    /// </summary>
    public void Proc_tournamentAutoEntry(bool ch_term, data.TournamentData ch_tournamentData)
    {
        int year = apdat_.save_.ints[1] + 1;
        int saveMonth = apdat_.save_.ints[2] + 1;
        for (int i = 0; i < game_baseball.SchoolManager.TOURNAMENTJOIN_CHECK_DATAS.Length; i++) {
            int targetMonth = 0;
            int tournamentDataId = game_baseball.SchoolManager.TOURNAMENTJOIN_CHECK_DATAS[i].id_;
            if (ch_term && i >= 5) { //期間でのエントリーは地区大会と招待まで(5-8 の県・全国・地方は前の大会を勝ってから)
                continue;
            }
            if (ch_tournamentData != null && ch_tournamentData.id_ != tournamentDataId) {
                continue;
            }
            data.TournamentData td = apdat_.tournamentData_[tournamentDataId];
            bool isTournamentEntry = false;
            for (int j = 0; j < this.tournamentEntryList_.Size(); j++) {
                int[] tournamentEntry = this.tournamentEntryList_.ElementAt(j);
                if (tournamentEntry[0] == tournamentDataId) {
                    isTournamentEntry = true;
                    break;
                }
            }
            if (isTournamentEntry) {
                continue;
            }
            targetMonth = td.hold_month_[0];
            if (ch_term && saveMonth - 1 != (targetMonth - 1) % 12 && saveMonth - 1 != (targetMonth - 1 - 1 + 12) % 12 && saveMonth - 1 != (targetMonth - 1 - 2 + 12) % 12) {
                continue;
            }
            bool chk_tournamentEntry = false;
            // Check 0 is skipped once the spring tournament g3 is entered, and check 1 once any of
            // the summer tournaments g1 to g3 is entered. Checks 2 to 4 need a positive count in
            // paramI_[11], which is lowered by one after each such entry.
            if (i == 0) {
                for (int j = 0; j < this.tournamentEntryList_.Size(); j++) {
                    int[] tournamentEntry = this.tournamentEntryList_.ElementAt(j);
                    if (tournamentEntry[0] == data.TournamentData.data_spring_tournamet_g3.id_) {
                        chk_tournamentEntry = true;
                        break;
                    }
                }
            }
             else {
                if (i == 1) {
                    for (int j = 0; j < this.tournamentEntryList_.Size(); j++) {
                        int[] tournamentEntry = this.tournamentEntryList_.ElementAt(j);
                        if (tournamentEntry[0] == data.TournamentData.data_summer_tournamet_g1.id_ || tournamentEntry[0] == data.TournamentData.data_summer_tournamet_g2.id_ || tournamentEntry[0] == data.TournamentData.data_summer_tournamet_g3.id_) {
                            chk_tournamentEntry = true;
                            break;
                        }
                    }
                }
                 else {
                    if (i == 2 || i == 3 || i == 4) {
                        if (td.paramI_[11] <= 0) {
                            continue;
                        }
                    }
                }
            }
            if (chk_tournamentEntry) {
                continue;
            }
            // In term mode check 0 is never entered in the first year.
            if (ch_term) {
                if (i == 0) {
                    if (year == 1) {
                        continue;
                    }
                }
            }
            // The entry is for next year when the current displayed month is already past the hold
            // month; it always starts at hour 10 with no join cost.
            int entryYear = apdat_.save_.ints[1] + 1;
            int tournamentMonth = td.hold_month_[0];
            if (apdat_.save_.ints[2] + 1 > tournamentMonth) {
                entryYear += 1;
            }
            this.Entry_tournament(td, entryYear, tournamentMonth, 10, 0);
            // Shows popup 2, or popup 42 for a non-formal tournament when the language is not
            // Japanese.
            int popupId = 2;
            if (!bririlin.unity.util.Language.Japanese() && !td.IsTournamentFormal()) {
                popupId = 42;
            }
            apdat_.AddPopupMessage(popupId, td.Get_name(false), new int[0]);
            if (i == 2 || i == 3 || i == 4) {
                td.paramI_[11] = AppData.ClampMin(td.paramI_[11] - 1, 0);
            }
            break;
        }
    }
    
    /// <summary>
    /// Draws image 157 on every map cell covered by the ExtendData found at address, or nothing if
    /// there is none. Each cell's screen position is converted into the static extendArea_cpos
    /// buffer, which every call shares.
    /// </summary>
    public void Draw_extendArea(Graphics g, int[] address)
    {
        ExtendData ed = ExtendData.Get_extendData(address);
        if (ed == null) {
            return;
        }
        java.util.Vector<int[]> extendAddressList = ed.Get_extendAddressList();
        for (int i = 0; i < extendAddressList.Size(); i++) {
            int[] extendAddress = extendAddressList.ElementAt(i);
            GameCamera.ConvertScreenToCamera(MapMain.MAPCHIP_SPOS[extendAddress[1]][extendAddress[0]], UserData.extendArea_cpos);
            g.DrawImage(apdat_.resBaseball_.img[157], UserData.extendArea_cpos[0], UserData.extendArea_cpos[1]);
        }
    }
}
}
