/*
 * Runs the school map simulation through one shared manager. It owns the lists of on-site players,
 * their walking groups, placed tenants and practice areas, the gate geometry and a small integer
 * state array. Update_main is the per-tick driver: it spawns newcomers through Update_appear,
 * Appear_oneGroup, AppearHuman and Set_group, updates each player, tenant and area, animates the
 * gates and fires timed work such as dormitory bonuses and tournament-entry prompts. Route
 * blocking is recomputed by Update_isNotRoute and read back through a per-tenant bit. Serialize
 * and Deserialize share one field order, and Deserialize_final must follow Deserialize.
 */
namespace game_baseball
{
    using data;
    using game;
    using game_soccer;
    using java.util;
    using bririlin.unity.graph;
    using bririlin.unity.m3d4.util3d;
    using bririlin.unity.ui;
    using bririlin.unity.util;
    using main;
    using System;

    public class SchoolManager
    {
        /// <summary>
        /// Event ids for the tournament-join check in Update_main. Entry i is paired with
        /// TOURNAMENTJOIN_CHECK_DATAS[i], and the loop length comes from that array, so this one
        /// needs at least as many entries in the same order.
        /// </summary>
        private static int[] TOURNAMENTJOIN_CHECK_EVENTID = new int[] { 0x53, 0x54, 0x55, 0x56, 0x57, 0x58, 0x59, 90, 0x5b };
        public bririlin.unity.ui.Canvas canvas_;
        /// <summary>
        /// Created lazily by GetInstance and shared by every caller.
        /// </summary>
        private static SchoolManager instance;
        /// <summary>
        /// Tournaments scanned in order by the tournament-join check; entry i prompts with event id
        /// TOURNAMENTJOIN_CHECK_EVENTID[i].
        /// </summary>
        public static TournamentData[] TOURNAMENTJOIN_CHECK_DATAS;
        /// <summary>
        /// Reused two-element camera-coordinate buffers that Draw_schoolGate fills for each gate
        /// leaf, so drawing allocates no new arrays.
        /// </summary>
        private int[] schoolGate_cpos = new int[2];
        private int[] schoolGate_cpos_staticRender = new int[2];
        private int[] camera_pos2 = new int[2];
        /// <summary>
        /// Returned by Get_studyStartPlayerSPos. The same array is overwritten on each call, so a
        /// caller that keeps the result must copy it.
        /// </summary>
        private int[] studyStartSpos = new int[2];
        public static long[] APPEAR_ATRUCT_CUSTOMEREVA = new long[] { 100L, 0x30d40L };
        public static long[] APPEAR_ATRUCT_CUSTOMERSUM = new long[] { 
            0x1388L, 0x30d40L
         };
        public static int[] APPEAR_INTERVAL = new int[] { 0x5a, 0x12 };
        public static int[] APPEAR_LIMITGUEST = new int[] { 20, 80 };
        public static int[] APPEAR_GUESTSUM = new int[] { 6, 80 };
        /// <summary>
        /// All three are reset to zero whenever Update_appear's countdown reaches zero.
        /// </summary>
        public int appear_guestSum;
        public int appear_guestNowNum;
        public int appear_guestRate;
        public bool APPEAR_ISMANY;
        /// <summary>
        /// Slots of paramI_. Serialize and Deserialize walk paramI_.Length ints, so adding a slot
        /// and raising PARAMI_MAX changes the saved layout.
        /// </summary>
        public const int PARAMI_STATE = 0;
        public const int PARAMI_STATECNT = 1;
        public const int PARAMI_APPEAR_RATE = 2;
        public const int PARAMI_MINUTE_NOW = 3;
        public const int PARAMI_MINUTE_OLD = 4;
        public const int PARAMI_SCHOOLGATE_STATE = 5;
        public const int PARAMI_SCHOOLGATE_STATECNT = 6;
        public const int PARAMI_CHARATYPENUM_PLAYER = 7;
        public const int PARAMI_CHARATYPENUM_STUDENT = 8;
        public const int PARAMI_CHARATYPENUM_MANAGER = 9;
        public const int PARAMI_CHARATYPENUM_TEACHER = 10;
        public const int PARAMI_CHARATYPENUM_CHEER = 11;
        public const int PARAMI_TENANT_LVUP_NOTDISPINFO_CNT = 12;
        public const int PARAMI_MAX = 13;
        /// <summary>
        /// Gate animation states, kept in paramI_[PARAMI_SCHOOLGATE_STATE]. The two transitional
        /// states last SCHOOLGATETIME[state] updates before Update_schoolGate settles them into
        /// OPEN or CLOSE.
        /// </summary>
        public const int SCHOOLGATESTATE_CLOSE = 0;
        public const int SCHOOLGATESTATE_CLOSE_TO_OPEN = 1;
        public const int SCHOOLGATESTATE_OPEN = 2;
        public const int SCHOOLGATESTATE_OPEN_TO_CLOSE = 3;
        public static int GROUP_ADD_RATE = 0;
        /// <summary>
        /// End points of the eased passer cap. Update_appear and Get_appearMaxNum map an appearance
        /// score of 0..1000 onto a limit between 1 and 90 on-site passers.
        /// </summary>
        public static int[] PASSERNUM_LIMIT = new int[] { 1, 90 };
        /// <summary>
        /// Countdown ranges for non-player spawns. Row 0 gives the min and max at score 0 (20 and
        /// 60), row 1 the min and max at score 1000 (5 and 20). Update_appear maps the score
        /// between the rows, then eases between min and max by how full the passer cap is.
        /// </summary>
        public static int[][] PASSERNUM_APPEAR_RATE = new int[][] { 
            new int[] { 20, 60 }, new int[] { 5, 20 }
         };
        /// <summary>
        /// Static scratch list that Appear_oneGroup fills with the PlayerData entries to spawn; it
        /// is cleared at the start of each call.
        /// </summary>
        private static Vector<PlayerData> setDataList = new Vector<PlayerData>();
        private int temp_addNum;
        /// <summary>
        /// Weights for student groups of 1, 2, 3 and 4 people at appearance scores 0, 500 and 1000.
        /// Appear_oneGroup maps between neighbouring rows, so at score 0 the three- and four-person
        /// weights are zero.
        /// </summary>
        private static int[][] APPEAR_GROUNUM_RATEDATA = new int[][] { 
            new int[] { 90, 10, 0, 0 }, new int[] { 0x41, 0x19, 5, 0 }, new int[] { 40, 40, 10, 10 }
         };
        /// <summary>
        /// Per-call result of that mapping, handed to GetAryRateIndex2.
        /// </summary>
        private static int[] APPEAR_GROUPNUM_RATEDATA_CAL = new int[4];
        public int PASSER_LIMIT = 0x19;
        /// <summary>
        /// Players created by the most recent Appear_oneGroup call that spawned anyone.
        /// </summary>
        public Vector<Player> appearPlayerList = new Vector<Player>();
        /// <summary>
        /// Refreshed by Proc_check_existPracticeGround at the start of each Update_main and read
        /// through IsExist_practiceGround.
        /// </summary>
        public bool is_existPracticeGround_;
        /// <summary>
        /// Candidate data rebuilt by Update_appear each time its countdown expires. Appear_oneGroup
        /// removes the player entries it spawns from this list.
        /// </summary>
        public Vector<PlayerData> appearAbleDataList = new Vector<PlayerData>();
        public int[] appearRate = new int[2];
        /// <summary>
        /// School id of the first non-player character spawned by AppearHuman. It is static and
        /// only written while it is still -1, so it keeps its value across instances.
        /// </summary>
        public static int firstSchoolId_passer = -1;
        private static Vector<FaceImgData> passerImgDataList = new Vector<FaceImgData>();
        private static Vector<Player> reorganizePlayerList = new Vector<Player>();
        private static Vector<game.Tenant> dormitoryTenantList = new Vector<game.Tenant>();
        /// <summary>
        /// Weights for group sizes 1 to 4, used by Reorganize_group when groups are not forced to
        /// one person.
        /// </summary>
        private static int[] REORGANIZE_GROUPNUM = new int[] { 30, 20, 10, 5 };
        private static Vector<Player> reorganizeGroupOneList = new Vector<Player>();
        private static Vector<PlayerData> startDormitoryPlayerDataList = new Vector<PlayerData>();
        /// <summary>
        /// Update counts each gate state lasts. Only indices 1 (close to open) and 3 (open to
        /// close) are read, because the stable states never time out.
        /// </summary>
        public static int[] SCHOOLGATETIME = new int[] { 0, 10, 0, 10 };
        /// <summary>
        /// Shared result of Get_schoolGate_dispPos; each call overwrites it.
        /// </summary>
        private static Vector3D schoolGate_dispPos = new Vector3D();
        /// <summary>
        /// Per-hour spawn chance in thousandths, indexed by display hour minus one.
        /// Get_passerAppearRate scales it by 13/10, so the 1000 entry becomes 1300.
        /// </summary>
        private static int[] PASSER_APPEARRATE_DATA = new int[] { 
            0, 0, 0, 200, 300, 600, 800, 0x3e8, 800, 500, 
            400, 300, 200, 100, 100, 100, 0, 0, 0, 0, 
            0, 0, 0, 0
         };
        /// <summary>
        /// Scratch list of spawn points near the chosen greet address, rebuilt by
        /// Get_appearAddress_rand.
        /// </summary>
        private static Vector<int[]> appearAddressList_ = new Vector<int[]>();
        /// <summary>
        /// Breakpoints for Get_eva_appearNum. Each row holds a fan-count ceiling and the score
        /// reached at it, giving the segments 0..1000 fans to score 0..300, 1000..5000 to 300..600,
        /// and 5000..20000 to 600..1000.
        /// </summary>
        public static int[][] APPEARMAX_FANNUM_DATA = new int[][] { 
            new int[] { 0x3e8, 300 }, new int[] { 0x1388, 600 }, new int[] { 0x4e20, 0x3e8 }
         };
        public AppData apdat_;
        public Vector<Group> groupList_;
        public Vector<Player> playerList_;
        /// <summary>
        /// Counters and states indexed by the PARAMI_ constants.
        /// </summary>
        public int[] paramI_;
        /// <summary>
        /// Per gate: 1 when its leaves slide along x and 0 when they slide along z (see
        /// Init_schoolGate and Get_schoolGate_dispPos).
        /// </summary>
        public int[] schoolGateDirect_;
        /// <summary>
        /// Two world-space leaf anchors per gate, found by Init_schoolGate. Drawing offsets from
        /// these anchors; schoolGatePos_ is set to the same values there.
        /// </summary>
        public Vector3D[][] schoolGateBasePos_;
        public Vector3D[][] schoolGatePos_;
        public Vector<TArea> tAreaList_;
        public Vector<game.Tenant> tenantList_;
        public UserData udat_;
        public surface.GameView view_;

        /// <summary>
        /// Creates the manager on first use and runs Init once; later calls return the same object.
        /// The gate arrays stay null until Init_schoolGate or Deserialize fills them.
        /// </summary>
        public static SchoolManager GetInstance()
        {
            if (instance == null)
            {
                instance = new SchoolManager();
                instance.Init();
            }
            return instance;
        }

        /// <summary>
        /// Binds the shared app, user, canvas and view singletons. It starts with empty lists and a
        /// zeroed paramI_ of PARAMI_MAX slots.
        /// </summary>
        public void Init()
        {
            this.apdat_ = AppData.GetInstance();
            this.udat_ = UserData.GetInstance();
            this.canvas_ = bririlin.unity.ui.Canvas.GetInstance();
            this.view_ = surface.GameView.GetInstance();
            this.paramI_ = new int[PARAMI_MAX];
            this.playerList_ = new Vector<Player>();
            this.groupList_ = new Vector<Group>();
            this.tenantList_ = new Vector<game.Tenant>();
            this.tAreaList_ = new Vector<TArea>();
            this.schoolGatePos_ = null;
            this.schoolGateBasePos_ = null;
        }

        /// <summary>
        /// Writes paramI_ as ints. Each list follows as a 16-bit count and then its elements, then
        /// both gate position tables as gate count, side count and vectors, and last the gate
        /// directions. The gate arrays must already exist, so Init_schoolGate or Deserialize has to
        /// run first. Counts are cast to short, so each list must stay below 32768 items.
        /// Deserialize reads in exactly this order.
        /// </summary>
        public void Serialize(java.io.OutputStream os)
        {
            for (int i = 0; i < this.paramI_.Length; i++)
            {
                StreamUtil.WriteInt(os, this.paramI_[i]);
            }
            StreamUtil.WriteShort(os, (short) this.playerList_.Size());
            for (int i = 0; i < this.playerList_.Size(); i++)
            {
                Player player = this.playerList_.ElementAt(i);
                player.Serialize(os);
            }
            StreamUtil.WriteShort(os, (short) this.groupList_.Size());
            for (int i = 0; i < this.groupList_.Size(); i++)
            {
                Group group = this.groupList_.ElementAt(i);
                group.Serialize(os);
            }
            StreamUtil.WriteShort(os, (short) this.tenantList_.Size());
            for (int i = 0; i < this.tenantList_.Size(); i++)
            {
                game.Tenant tenant = this.tenantList_.ElementAt(i);
                tenant.Serialize(os);
            }
            StreamUtil.WriteShort(os, (short) this.tAreaList_.Size());
            for (int i = 0; i < this.tAreaList_.Size(); i++)
            {
                TArea area = this.tAreaList_.ElementAt(i);
                area.Serialize(os);
            }
            StreamUtil.WriteShort(os, (short) this.schoolGatePos_.Length);
            for (int gate = 0; gate < this.schoolGatePos_.Length; gate++)
            {
                StreamUtil.WriteShort(os, (short) this.schoolGatePos_[gate].Length);
                for (int side = 0; side < this.schoolGatePos_[gate].Length; side++)
                {
                    StreamUtil.WriteVector3D(os, this.schoolGatePos_[gate][side]);
                }
            }
            StreamUtil.WriteShort(os, (short) this.schoolGateBasePos_.Length);
            for (int gate = 0; gate < this.schoolGateBasePos_.Length; gate++)
            {
                StreamUtil.WriteShort(os, (short) this.schoolGateBasePos_[gate].Length);
                for (int side = 0; side < this.schoolGateBasePos_[gate].Length; side++)
                {
                    StreamUtil.WriteVector3D(os, this.schoolGateBasePos_[gate][side]);
                }
            }
            StreamUtil.WriteShort(os, (short) this.schoolGateDirect_.Length);
            for (int gate = 0; gate < this.schoolGateDirect_.Length; gate++)
            {
                StreamUtil.WriteInt(os, this.schoolGateDirect_[gate]);
            }
        }

        /// <summary>
        /// Reads the same fields in the same order Serialize wrote them. It replaces each list's
        /// contents and reallocates the gate arrays to the stored sizes. paramI_ must already have
        /// its final length, because the first loop reads paramI_.Length ints. Deserialize_final is
        /// the second pass, run on each element after all lists are read.
        /// </summary>
        public void Deserialize(java.io.InputStream @is)
        {
            int count = 0;
            for (int i = 0; i < this.paramI_.Length; i++)
            {
                this.paramI_[i] = StreamUtil.ReadInt(@is);
            }
            // Existing entries are dropped so a load replaces the lists instead of appending to
            // them.
            if (this.playerList_.Size() > 0)
            {
                this.playerList_.RemoveAllElements();
            }
            count = StreamUtil.ReadShort(@is);
            for (int i = 0; i < count; i++)
            {
                Player player = new Player();
                player.Deserialize(@is);
                this.playerList_.Add(player);
            }
            if (this.groupList_.Size() > 0)
            {
                this.groupList_.RemoveAllElements();
            }
            count = StreamUtil.ReadShort(@is);
            for (int i = 0; i < count; i++)
            {
                Group group = new Group();
                group.Deserialize(@is);
                this.groupList_.Add(group);
            }
            if (this.tenantList_.Size() > 0)
            {
                this.tenantList_.RemoveAllElements();
            }
            count = StreamUtil.ReadShort(@is);
            for (int i = 0; i < count; i++)
            {
                game.Tenant tenant = new game.Tenant();
                tenant.Deserialize(@is);
                this.tenantList_.Add(tenant);
            }
            if (this.tAreaList_.Size() > 0)
            {
                this.tAreaList_.RemoveAllElements();
            }
            count = StreamUtil.ReadShort(@is);
            for (int i = 0; i < count; i++)
            {
                TArea area = new TArea();
                area.Deserialize(@is);
                this.tAreaList_.Add(area);
            }
            count = StreamUtil.ReadShort(@is);
            this.schoolGatePos_ = new Vector3D[count][];
            for (int gate = 0; gate < count; gate++)
            {
                int sideNum = StreamUtil.ReadShort(@is);
                this.schoolGatePos_[gate] = new Vector3D[sideNum];
                for (int side = 0; side < sideNum; side++)
                {
                    this.schoolGatePos_[gate][side] = StreamUtil.ReadVector3D(@is);
                }
            }
            count = StreamUtil.ReadShort(@is);
            this.schoolGateBasePos_ = new Vector3D[count][];
            for (int gate = 0; gate < count; gate++)
            {
                int sideNum = StreamUtil.ReadShort(@is);
                this.schoolGateBasePos_[gate] = new Vector3D[sideNum];
                for (int side = 0; side < sideNum; side++)
                {
                    this.schoolGateBasePos_[gate][side] = StreamUtil.ReadVector3D(@is);
                }
            }
            count = StreamUtil.ReadShort(@is);
            this.schoolGateDirect_ = new int[count];
            for (int gate = 0; gate < count; gate++)
            {
                this.schoolGateDirect_[gate] = StreamUtil.ReadInt(@is);
            }
        }

        /// <summary>
        /// Second pass after Deserialize. Once all four lists are populated, each player, group,
        /// tenant and area gets its Deserialize_final call, in that order.
        /// </summary>
        public void Deserialize_final()
        {
            for (int i = 0; i < this.playerList_.Size(); i++)
            {
                Player player = this.playerList_.ElementAt(i);
                player.Deserialize_final();
            }
            for (int i = 0; i < this.groupList_.Size(); i++)
            {
                Group group = this.groupList_.ElementAt(i);
                group.Deserialize_final();
            }
            for (int i = 0; i < this.tenantList_.Size(); i++)
            {
                game.Tenant tenant = this.tenantList_.ElementAt(i);
                tenant.Deserialize_final();
            }
            for (int i = 0; i < this.tAreaList_.Size(); i++)
            {
                TArea area = this.tAreaList_.ElementAt(i);
                area.Deserialize_final();
            }
        }

        /// <summary>
        /// Per-tick driver. It refreshes the practice-ground flag, runs the spawn scheduler, then
        /// updates players, tenants and areas, and only then advances the gates and user data. The
        /// remainder reacts to frmBaseball_ time judges: a sound and a possible unreachable-school
        /// event on 0x12 or 0x13, a popup on 0x12 during summer vacation, dormitory bonuses on 20,
        /// and the tournament-join check on 0x15.
        /// </summary>
        public void Update_main()
        {
            this.paramI_[PARAMI_STATECNT]++;
            // Countdown that stops at zero.
            if (this.paramI_[PARAMI_TENANT_LVUP_NOTDISPINFO_CNT] > 0)
            {
                this.paramI_[PARAMI_TENANT_LVUP_NOTDISPINFO_CNT]--;
            }
            this.Proc_check_existPracticeGround();
            this.Update_appear();
            // Walks backwards because Delete_player removes the current element; a forward loop
            // would skip the player after each removal.
            for (int i = this.playerList_.Size() - 1; i >= 0; i--)
            {
                Player player = this.playerList_.ElementAt(i);
                player.Update_school();
                if (player.CheckFlag(Player.FLAG_SCHOOL_DELETE))
                {
                    this.Delete_player(player);
                }
            }
            for (int i = 0; i < this.tenantList_.Size(); i++)
            {
                game.Tenant tenant = this.tenantList_.ElementAt(i);
                tenant.Update();
            }
            for (int i = 0; i < this.tAreaList_.Size(); i++)
            {
                TArea area = this.tAreaList_.ElementAt(i);
                area.Update();
            }
            this.Update_schoolGate();
            this.udat_.Update_school();
            this.udat_.Update_researchSchoolPoint_effect();
            // School-point level-up checks run only while user data reports menu flag 2 as open.
            if (this.udat_.Is_menuOpenFlag(2))
            {
                SchoolPointLvUpData.Check_lvUp();
            }
            NameValueBonusData.Check_nameValueBonusGet();
            TenantData.Proc_updateExistInfo();
            // Both time judges play sound 13. Only 0x12 also runs event 0x131, and only when
            // Update_isNotRoute has flagged a school tenant as unreachable.
            if (this.apdat_.frmBaseball_.Is_timeJudge(0x12) || this.apdat_.frmBaseball_.Is_timeJudge(0x13))
            {
                this.apdat_.PlaySe(13);
                if (this.apdat_.frmBaseball_.Is_timeJudge(0x12) && this.Is_school_notRoute())
                {
                    this.apdat_.ExecEvent(0x131, null, null);
                }
            }
            if (this.apdat_.frmBaseball_.Is_timeJudge(0x12) && this.udat_.Is_summerVacation())
            {
                this.apdat_.AddPopupMessage(0x23, string.Empty, new int[0]);
            }
            if (this.apdat_.frmBaseball_.Is_timeJudge(20))
            {
                this.Proc_dormitory_paramUp();
            }
            // Prompts for tournaments whose first hold month minus one equals save_.ints[2] + 1,
            // unless the user already has a formal entry that counts against them.
            if (this.apdat_.frmBaseball_.Is_timeJudge(0x15))
            {
                int nextMonth = this.apdat_.save_.ints[2] + 1;
                for (int i = 0; i < TOURNAMENTJOIN_CHECK_DATAS.Length; i++)
                {
                    TournamentData data = TOURNAMENTJOIN_CHECK_DATAS[i];
                    int checkMonth = 0;
                    int eventId = TOURNAMENTJOIN_CHECK_EVENTID[i];
                    // The debug flag bypasses every eligibility filter below.
                    if (!cfg.MyConfig.DEBUG_CHMODE_SUBWINDOW_JOINTOURNAMENT_ALLOK)
                    {
                        // A value of 1 in paramI_[6] removes the tournament from the check.
                        if (data.paramI_[6] == 1)
                        {
                            continue;
                        }
                        // These three tournaments are gated only by the remaining count in
                        // paramI_[11], which the prompt below decrements.
                        if (((data.id_ == TournamentData.data_spring_tournamet_g3.id_) || (data.id_ == TournamentData.data_world_tournamet.id_)) || (data.id_ == TournamentData.data_bririlin_tournamet.id_))
                        {
                            if (data.paramI_[11] <= 0)
                            {
                                continue;
                            }
                        }
                        else if ((((this.apdat_.save_.ints[1] + 1) == 1) && (data.id_ == TournamentData.data_summer_tournamet_g1.id_)) || (((data.id_ == TournamentData.data_summer_tournamet_g2.id_) && (this.udat_.Get_tournamentInfo_result(TournamentData.data_summer_tournamet_g1, 1) != 5)) || (((data.id_ == TournamentData.data_summer_tournamet_g3.id_) && (this.udat_.Get_tournamentInfo_result(TournamentData.data_summer_tournamet_g2, 1) != 5)) || (((data.id_ == TournamentData.data_autumn_tournamet_g2.id_) && (this.udat_.Get_tournamentInfo_result(TournamentData.data_autumn_tournamet_g1, 2) != 5)) || ((data.id_ == TournamentData.data_autumn_tournamet_g3.id_) && (this.udat_.Get_tournamentInfo_result(TournamentData.data_autumn_tournamet_g2, 2) != 5))))))
                        {
                            // Skipped here: summer g1 while save_.ints[1] + 1 is 1, and each later
                            // stage of the summer and autumn series unless
                            // Get_tournamentInfo_result gives 5 for the previous stage.
                            continue;
                        }
                    }
                    // Example: hold month 7 gives checkMonth 6. Hold month 1 gives 0, which wraps
                    // to 12.
                    checkMonth = data.hold_month_[0] - 1;
                    if (checkMonth == 0)
                    {
                        checkMonth = 12;
                    }
                    if (nextMonth == checkMonth)
                    {
                        // Any formal entry normally suppresses the prompt. A first entry in autumn
                        // g1 does not count against summer g3, and a first entry in spring g3 does
                        // not count against the world tournament or the tournament listed with it.
                        bool isEntered = this.udat_.Is_tournamentEntry_tournamentFormal();
                        TournamentData firstEntry = this.udat_.Get_tournamentEntry_first_tournamentFormal();
                        if (firstEntry != null)
                        {
                            if (data.id_ == TournamentData.data_summer_tournamet_g3.id_)
                            {
                                if (firstEntry.id_ == TournamentData.data_autumn_tournamet_g1.id_)
                                {
                                    isEntered = false;
                                }
                            }
                            else if (((data.id_ == TournamentData.data_world_tournamet.id_) || (data.id_ == TournamentData.data_bririlin_tournamet.id_)) && (firstEntry.id_ == TournamentData.data_spring_tournamet_g3.id_))
                            {
                                isEntered = false;
                            }
                        }
                        if (!isEntered)
                        {
                            // Tab-separated arguments for the event text: the tournament's own
                            // name, plus for the three count-gated tournaments the name of one
                            // related tournament.
                            string tabArgs = data.Get_name(false, new int[0]);
                            if (data.id_ == TournamentData.data_spring_tournamet_g3.id_)
                            {
                                tabArgs = tabArgs + "\t" + TournamentData.data_autumn_tournamet_g2.Get_name(false, new int[0]);
                            }
                            else if (data.id_ == TournamentData.data_world_tournamet.id_)
                            {
                                tabArgs = tabArgs + "\t" + TournamentData.data_summer_tournamet_g3.Get_name(false, new int[0]);
                            }
                            else if (data.id_ == TournamentData.data_bririlin_tournamet.id_)
                            {
                                tabArgs = tabArgs + "\t" + TournamentData.data_world_tournamet.Get_name(false, new int[0]);
                            }
                            this.apdat_.ExecEvent(eventId, tabArgs, null);
                            // Uses up one remaining prompt; ClampMin keeps the count from going
                            // below zero.
                            if (data.paramI_[11] > 0)
                            {
                                data.paramI_[11] = AppData.ClampMin(data.paramI_[11] - 1, 0);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lighter tick: it runs only each tenant's Update_common and the research-effect update.
        /// It does no spawning, player updates or gate changes.
        /// </summary>
        public void Update_build()
        {
            for (int i = 0; i < this.tenantList_.Size(); i++)
            {
                game.Tenant tenant = this.tenantList_.ElementAt(i);
                tenant.Update_common();
            }
            this.udat_.Update_researchSchoolPoint_effect();
        }

        /// <summary>
        /// Only the non-static pass queues players, tenants, areas and gates; a static-render call
        /// draws nothing here.
        /// </summary>
        public void Draw_insert(bririlin.unity.ui.Graphics g, bool isStaticRender)
        {
            if (!isStaticRender)
            {
                for (int i = 0; i < this.playerList_.Size(); i++)
                {
                    Player player = this.playerList_.ElementAt(i);
                    player.Draw_insert(g, false);
                }
                for (int i = 0; i < this.tenantList_.Size(); i++)
                {
                    game.Tenant tenant = this.tenantList_.ElementAt(i);
                    tenant.Draw_insert(g, false);
                }
                for (int i = 0; i < this.tAreaList_.Size(); i++)
                {
                    TArea area = this.tAreaList_.ElementAt(i);
                    area.Draw_insert(g, false);
                }
                this.Draw_schoolGate(g);
            }
        }

        /// <summary>
        /// Linear search on paramI_[3], the school id AppearHuman stores. Returns the first match,
        /// or null.
        /// </summary>
        public Player GetPlayer_fromSchoolId(int schoolId)
        {
            for (int i = 0; i < this.playerList_.Size(); i++)
            {
                Player player = this.playerList_.ElementAt(i);
                if (player.paramI_[3] == schoolId)
                {
                    return player;
                }
            }
            return null;
        }

        /// <summary>
        /// Spawn scheduler. It runs only on time judge 4, or on judge 5 when save_.ints[1] + 1 is 1
        /// and save_.ints[2] + 1 is 4, and it counts PARAMI_APPEAR_RATE down. At zero it picks a
        /// character type (4 user player, 5 student, 6 manager, 7 teacher), sets the next countdown
        /// and may call Appear_oneGroup.
        /// </summary>
        public void Update_appear()
        {
            if (((this.apdat_.save_.ints[1] + 1) == 1) && ((this.apdat_.save_.ints[2] + 1) == 4))
            {
                if (!this.apdat_.frmBaseball_.Is_timeJudge(5))
                {
                    return;
                }
            }
            else if (!this.apdat_.frmBaseball_.Is_timeJudge(4))
            {
                return;
            }
            // Debug modes stop spawning once any group exists.
            if ((cfg.MyConfig.DEBUG_CHMODE_SCHOOL_APPEAR_1GROUP_1 && (this.groupList_.Size() >= 1)) || (cfg.MyConfig.DEBUG_CHMODE_SCHOOL_APPEAR_1GROUP_2 && (this.groupList_.Size() >= 1)))
            {
                return;
            }
            if (this.paramI_[PARAMI_APPEAR_RATE] > 0)
            {
                this.paramI_[PARAMI_APPEAR_RATE]--;
            }
            if (this.paramI_[PARAMI_APPEAR_RATE] <= 0)
            {
                int evaAppearNum = 0;
                // The appearance score comes from team parameter 6 through the fan-count curve in
                // Get_eva_appearNum.
                evaAppearNum = this.Get_eva_appearNum(this.udat_.Get_teamParam(6, new int[0]));
                this.appear_guestNowNum = 0;
                this.appear_guestSum = 0;
                this.appear_guestRate = 0;
                bool isPasser = false;
                int charaType = 4;
                // Fills the candidates with the user's players not yet on site; passer data is
                // left out here.
                this.Set_appearPlayerDataList(this.appearAbleDataList, false);
                // With no such player, or on a 10 percent roll, the list is replaced by the first
                // passer entry from the app data, so a passer-style spawn is attempted instead.
                if ((this.appearAbleDataList.Size() == 0) || (GameUtil.Random(100) < 10))
                {
                    isPasser = true;
                    if (this.appearAbleDataList.Size() > 0)
                    {
                        this.appearAbleDataList.RemoveAllElements();
                    }
                    for (int i = 0; i < this.apdat_.playerData_.Length; i++)
                    {
                        PlayerData data = this.apdat_.playerData_[i];
                        if (data.IsPasserData())
                        {
                            this.appearAbleDataList.Add(data);
                            break;
                        }
                    }
                }
                // Before event 0x17 has run, only type 4 is used. Afterwards a missing manager
                // gets a 40 percent chance, then a missing teacher gets 40 percent, and otherwise
                // a passer choice becomes a student. If isPasser stayed true with type 4, the list
                // holds only passer data and Appear_oneGroup adds no one.
                if (this.apdat_.CheckAlreadyEvent(0x17))
                {
                    if ((this.paramI_[PARAMI_CHARATYPENUM_MANAGER] == 0) && (GameUtil.Random(100) < 40))
                    {
                        charaType = 6;
                    }
                    else if ((this.paramI_[PARAMI_CHARATYPENUM_TEACHER] == 0) && (GameUtil.Random(100) < 40))
                    {
                        charaType = 7;
                    }
                    else if (isPasser)
                    {
                        charaType = 5;
                    }
                }
                // Player spawns wait 1 to 5 countdown steps, where 1 is (5 * 30) / 100. The wait
                // comes from on-site players as a percentage of the remaining candidates, mapped
                // over 50..70 percent; for example, 3 on site and 5 candidates give a ratio of 60.
                // With no candidates the countdown becomes 0, so the check repeats on the next
                // qualifying tick.
                if (charaType == 4)
                {
                    int maxInterval = 5;
                    int interval = 0;
                    int playerNum = this.playerList_.Size();
                    int ableNum = this.appearAbleDataList.Size();
                    if (ableNum != 0)
                    {
                        int ratio = (playerNum * 100) / ableNum;
                        interval = GameUtil.RateConvert(ratio, 50, 70, (maxInterval * 30) / 100, maxInterval, true);
                    }
                    this.paramI_[PARAMI_APPEAR_RATE] = interval;
                }
                else
                {
                    // Non-player spawns count on-site passers other than managers and teachers and
                    // compare them with the eased cap. The next countdown comes from the
                    // score-dependent range, eased by how full the cap is.
                    int passerNum = 0;
                    int passerLimit = 0;
                    int passerRatio = 0;
                    for (int i = 0; i < this.playerList_.Size(); i++)
                    {
                        Player player = this.playerList_.ElementAt(i);
                        if ((player.IsCharaTypeSchoolPasser() && !player.IsCharaTypeSchoolManager()) && !player.IsCharaTypeSchoolTeacher())
                        {
                            passerNum++;
                        }
                    }
                    passerLimit = Graph.Easing(PASSERNUM_LIMIT[0], PASSERNUM_LIMIT[1], 0x3e8, evaAppearNum, -50);
                    passerRatio = (passerNum * 100) / passerLimit;
                    int minVal = GameUtil.RateConvert(evaAppearNum, 0, 0x3e8, PASSERNUM_APPEAR_RATE[0][0], PASSERNUM_APPEAR_RATE[1][0], true);
                    int maxVal = GameUtil.RateConvert(evaAppearNum, 0, 0x3e8, PASSERNUM_APPEAR_RATE[0][1], PASSERNUM_APPEAR_RATE[1][1], true);
                    int interval = Graph.Easing(minVal, maxVal, 100, passerRatio, -50);
                    this.paramI_[PARAMI_APPEAR_RATE] = interval;
                    // Students stop once the cap is reached. The countdown has already been reset,
                    // so the next attempt waits for it.
                    if ((charaType == 5) && (passerNum >= passerLimit))
                    {
                        return;
                    }
                }
                // Final gates: students need a reachable school, no summer vacation and the debug
                // hide flag off. Every non-player type must also roll below Get_passerAppearRate
                // out of 1000, while players skip the roll.
                if ((charaType != 5) || !this.Is_school_notRoute())
                {
                    if ((charaType == 4) || (GameUtil.Random(0x3e8) < this.Get_passerAppearRate()))
                    {
                        if ((charaType != 5) || !this.udat_.Is_summerVacation())
                        {
                            if (!cfg.MyConfig.DEBUG_CHECK_STUDENT_NOTSHOW || (charaType != 5))
                            {
                                this.Appear_oneGroup(charaType, this.appearAbleDataList, evaAppearNum);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the given list. App passer data comes first when includePasser is set, then
        /// every user player whose id does not already belong to a spawned player; the overlap
        /// debug flag admits duplicates.
        /// </summary>
        public void Set_appearPlayerDataList(Vector<PlayerData> appearAbleDataList, bool includePasser)
        {
            if (appearAbleDataList.Size() > 0)
            {
                appearAbleDataList.RemoveAllElements();
            }
            for (int i = 0; i < this.apdat_.playerData_.Length; i++)
            {
                PlayerData data = this.apdat_.playerData_[i];
                if (data.IsPasserData() && includePasser)
                {
                    appearAbleDataList.Add(data);
                }
            }
            for (int i = 0; i < this.udat_.playerDataList_.Size(); i++)
            {
                PlayerData userData = this.udat_.playerDataList_.ElementAt(i);
                if (!cfg.MyConfig.DEBUG_CHMODE_SCHOOL_CHARA_OVERLAPAPPEAR)
                {
                    bool isAppeared = false;
                    for (int j = 0; j < this.playerList_.Size(); j++)
                    {
                        if (this.playerList_.ElementAt(j).GetPlayerData().id_ == userData.id_)
                        {
                            isAppeared = true;
                            break;
                        }
                    }
                    if (isAppeared)
                    {
                        continue;
                    }
                }
                appearAbleDataList.Add(userData);
            }
        }

        /// <summary>
        /// Spawns one group from the candidates and returns whether anyone appeared. Non-player
        /// groups repeat the first passer entry. Player groups take shuffled non-passer entries and
        /// remove them from the caller's list. The new players join playerList_ and
        /// appearPlayerList and form one group, and the leader gets the go-place script.
        /// </summary>
        public bool Appear_oneGroup(int charaType, Vector<PlayerData> appearAbleDataList, int eva_appearNum)
        {
            if (appearAbleDataList.Size() == 0)
            {
                return false;
            }
            if (setDataList.Size() > 0)
            {
                setDataList.RemoveAllElements();
            }
            this.temp_addNum++;
            // Group size stays 1 except for students (1 to 4 from APPEAR_GROUNUM_RATEDATA) or
            // debug flags forcing 2. It is then clamped to the candidates for players and forced
            // to 1 for managers and teachers.
            int groupNum = 1;
            if (charaType == 5)
            {
                // Scores below 500 map between rows 0 and 1, the rest between rows 1 and 2; the
                // picked index plus one is the head count.
                if (eva_appearNum < 500)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        APPEAR_GROUPNUM_RATEDATA_CAL[i] = GameUtil.RateConvert(eva_appearNum, 0, 500, APPEAR_GROUNUM_RATEDATA[0][i], APPEAR_GROUNUM_RATEDATA[1][i], true);
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        APPEAR_GROUPNUM_RATEDATA_CAL[i] = GameUtil.RateConvert(eva_appearNum, 500, 1000, APPEAR_GROUNUM_RATEDATA[1][i], APPEAR_GROUNUM_RATEDATA[2][i], true);
                    }
                }
                groupNum = GameUtil.GetAryRateIndex2(APPEAR_GROUPNUM_RATEDATA_CAL) + 1;
            }
            if (cfg.MyConfig.DEBUG_CHMODE_SCHOOL_APPEAR_1GROUP_2)
            {
                groupNum = 2;
            }
            if (cfg.MyConfig.DEBUG_CHMODE_SCHOOL_APPEAR_2HUMAN)
            {
                groupNum = 2;
            }
            if (charaType == 4)
            {
                groupNum = AppData.ClampMax(groupNum, appearAbleDataList.Size());
            }
            if ((charaType == 6) || (charaType == 7))
            {
                groupNum = 1;
            }
            if (charaType != 4)
            {
                PlayerData passerData = null;
                for (int i = 0; i < appearAbleDataList.Size(); i++)
                {
                    PlayerData candidate = appearAbleDataList.ElementAt(i);
                    if (candidate.IsPasserData())
                    {
                        passerData = candidate;
                        break;
                    }
                }
                if (passerData != null)
                {
                    for (int i = 0; i < groupNum; i++)
                    {
                        setDataList.Add(passerData);
                    }
                }
            }
            else
            {
                // Swaps each slot with a random one to shuffle the candidates in place before
                // taking from the end.
                for (int i = 0; i < appearAbleDataList.Size(); i++)
                {
                    PlayerData swapData = appearAbleDataList.ElementAt(i);
                    int swapIndex = GameUtil.Random(appearAbleDataList.Size());
                    if (swapIndex != i)
                    {
                        appearAbleDataList.SetElementAt(appearAbleDataList.ElementAt(swapIndex), i);
                        appearAbleDataList.SetElementAt(swapData, swapIndex);
                    }
                }
                int addCount = 0;
                // Walks from the end so RemoveElement does not disturb indices still to be
                // visited; passer entries are left in place.
                for (int i = appearAbleDataList.Size() - 1; i >= 0; i--)
                {
                    PlayerData candidate = appearAbleDataList.ElementAt(i);
                    if (!candidate.IsPasserData())
                    {
                        setDataList.Add(candidate);
                        appearAbleDataList.RemoveElement(candidate);
                        if ((++addCount) >= groupNum)
                        {
                            break;
                        }
                    }
                }
            }
            // Nothing was chosen, for example a player spawn whose list held only passer data.
            if (setDataList.Size() == 0)
            {
                return false;
            }
            // The real count can be lower than the planned size when fewer player candidates were
            // left.
            groupNum = setDataList.Size();
            if (this.appearPlayerList.Size() > 0)
            {
                this.appearPlayerList.RemoveAllElements();
            }
            for (int i = 0; i < setDataList.Size(); i++)
            {
                PlayerData playerData = setDataList.ElementAt(i);
                // Each member gets a fresh school id from Player.GetPlayerSchoolId.
                int schoolId = Player.GetPlayerSchoolId();
                Player player = this.AppearHuman(charaType, schoolId, playerData.id_, playerData);
                this.playerList_.AddElement(player);
                this.appearPlayerList.Add(player);
            }
            Player[] players = new Player[this.appearPlayerList.Size()];
            for (int i = 0; i < players.Length; i++)
            {
                players[i] = this.appearPlayerList.ElementAt(i);
            }
            // Set_group makes players[0] the leader; passing true moves the followers onto the
            // leader's position.
            this.Set_group(true, players);
            int go_type = Player.Get_appear_goType(charaType);
            // A leader whose data has homework uses go type 1 instead of its type's default.
            if (players[0].GetPlayerData().Is_haveHomework())
            {
                go_type = 1;
            }
            players[0].AddScript_goPlace_regist(go_type);
            for (int i = 0; i < players.Length; i++)
            {
                Player member = players[i];
                PlayerData memberData = member.GetPlayerData();
                // Player characters switch to body image 1; every other type switches to 0.
                if (charaType == 4)
                {
                    memberData.Proc_changeBodyImg(1);
                }
                else
                {
                    memberData.Proc_changeBodyImg(0);
                }
            }
            this.Update_charaTypeNum();
            // The first player spawn before event 0x17 converts the leader's position to screen
            // space and runs that event. Update_appear checks this event before allowing managers,
            // teachers and students.
            if (!this.apdat_.CheckAlreadyEvent(0x17) && players[0].IsCharaTypeSchoolPlayer())
            {
                GameCamera.ConvertGlobalToScreen(players[0].pos_, players[0].screen_pos);
                this.apdat_.ExecEvent(0x17, null, null);
            }
            return true;
        }

        /// <summary>
        /// Builds one character: paramI_[5] holds the type, [3] the school id and [0] the data id,
        /// and every non-player type gets FLAG_SCHOOL_PASSER. The spawn address is front point 0 in
        /// the debug modes, front point 2 before event 0x17, and otherwise a weighted random point
        /// near a greet address. Students, managers and teachers copy body image, face id and
        /// gender into schoolParamI_ 16, 17 and 18, taken from random passer face data, the manager
        /// data or the coach respectively.
        /// </summary>
        public Player AppearHuman(int charaType, int schoolId, int dataId, PlayerData playerData)
        {
            int[] appearAddress;
            Player player = new Player();
            player.Init();
            player.paramI_[5] = charaType;
            player.paramI_[3] = schoolId;
            player.paramI_[0] = dataId;
            if (charaType != 4)
            {
                player.OnFlag(Player.FLAG_SCHOOL_PASSER);
            }
            if (cfg.MyConfig.DEBUG_CHMODE_SCHOOL_APPEAR_1GROUP_1 || cfg.MyConfig.DEBUG_CHMODE_SCHOOL_APPEAR_1GROUP_2)
            {
                appearAddress = MapMain.APPEAR_POINT_LIST_FRONT.ElementAt(0);
            }
            else if (!this.apdat_.CheckAlreadyEvent(0x17))
            {
                appearAddress = MapMain.APPEAR_POINT_LIST_FRONT.ElementAt(2);
            }
            else
            {
                appearAddress = this.Get_appearAddress_rand();
            }
            this.SetInitPosData(appearAddress, player);
            player.Set_moveSpeedAry();
            if ((firstSchoolId_passer == -1) && (charaType != 4))
            {
                firstSchoolId_passer = schoolId;
            }
            if (charaType != 4)
            {
                if (charaType == 5)
                {
                    FaceImgData faceData = this.Get_passerFaceImgData();
                    player.schoolParamI_[0x10] = PlayerData.Get_student_bodyImg(faceData.gender_, faceData);
                    player.schoolParamI_[0x11] = faceData.id_;
                    player.schoolParamI_[0x12] = faceData.gender_;
                }
                else if (charaType == 6)
                {
                    ManagerData managerData = this.udat_.Get_managerData();
                    player.schoolParamI_[0x10] = managerData.Get_bodyImg();
                    player.schoolParamI_[0x11] = managerData.faceImgDataId_;
                    player.schoolParamI_[0x12] = managerData.gender_;
                }
                else if (charaType == 7)
                {
                    player.schoolParamI_[0x10] = this.udat_.Get_coach_bodyImg();
                    player.schoolParamI_[0x11] = this.udat_.Get_coach_faceImgDataId();
                    player.schoolParamI_[0x12] = this.udat_.paramI_[0x25];
                }
            }
            return player;
        }

        /// <summary>
        /// Picks gender 0 on a 70 percent roll and gender 1 otherwise. It gathers that gender's
        /// face entries carrying FLAG_PASSER into a reused static list and returns one of them at
        /// random.
        /// </summary>
        public FaceImgData Get_passerFaceImgData()
        {
            if (passerImgDataList.Size() > 0)
            {
                passerImgDataList.RemoveAllElements();
            }
            bool flag = GameUtil.Random(100) < 70;
            for (int i = 0; i < this.apdat_.faceImgData_.Length; i++)
            {
                FaceImgData data = this.apdat_.faceImgData_[i];
                if (data.gender_ != (!flag ? 1 : 0))
                {
                    continue;
                }
                if (BitUtil.Check(data.flag_, FaceImgData.FLAG_PASSER))
                {
                    passerImgDataList.Add(data);
                }
            }
            return passerImgDataList.ElementAt(GameUtil.Random(passerImgDataList.Size()));
        }

        /// <summary>
        /// Forms a new group from the given players. Each player's old group is dissolved first
        /// (Delete_group acts only for leaders), and null entries are dropped. The rest keep their
        /// order: index 0 leads and the others follow. The group joins groupList_, and each member
        /// stores its slot in schoolParamI_[0].
        /// </summary>
        public void Set_group(bool isUpdateLeaderPos, params Player[] players)
        {
            for (int i = 0; i < players.Length; i++)
            {
                this.Delete_group(players[i]);
            }
            int validNum = 0;
            for (int i = 0; i < players.Length; i++)
            {
                Player player = players[i];
                if (player != null)
                {
                    validNum++;
                }
            }
            // The array is rebuilt only when some entries are null.
            if (validNum < players.Length)
            {
                Vector<Player> validPlayers = new Vector<Player>();
                for (int i = 0; i < players.Length; i++)
                {
                    Player player = players[i];
                    if (player != null)
                    {
                        validPlayers.Add(player);
                    }
                }
                players = new Player[validPlayers.Size()];
                for (int i = 0; i < players.Length; i++)
                {
                    players[i] = validPlayers.ElementAt(i);
                }
            }
            Group group = new Group();
            group.uid_ = Group.Get_groupUId();
            group.Init(players.Length);
            group.sub_ = new Player[players.Length];
            this.groupList_.AddElement(group);
            for (int i = 0; i < players.Length; i++)
            {
                Player member = players[i];
                member.group_ = group;
                member.schoolParamI_[0] = i;
                group.sub_[i] = member;
                if (i == 0)
                {
                    group.leader_ = member;
                    // Calls Update_saveLeaderPos once per history slot, so the whole
                    // leader-position trail starts filled from the leader's current spot.
                    for (int j = 0; j < group.saveLeaderPosAry_.Length; j++)
                    {
                        group.Update_saveLeaderPos();
                    }
                }
                else
                {
                    // With isUpdateLeaderPos false, as in regrouping, followers keep their own
                    // positions and walk to the leader.
                    if (isUpdateLeaderPos)
                    {
                        member.pos_.Set(group.leader_.pos_);
                    }
                    member.AddScript_follow_leader();
                }
            }
        }

        /// <summary>
        /// Dissolves the groups of the given players and regroups them; an empty list does nothing.
        /// The players are first copied into a static buffer, so the caller's list itself is not
        /// changed. In dormitory mode, residents of each dormitory tenant form one group and
        /// everyone else goes alone. Otherwise groups of 1, or of 1 to 4 by REORGANIZE_GROUPNUM
        /// weights, are cut from a shuffled list.
        /// </summary>
        public void Reorganize_group(Vector<Player> playerList, bool isOne, bool isDormitoryGroup)
        {
            if (playerList.Size() != 0)
            {
                if (reorganizePlayerList.Size() > 0)
                {
                    reorganizePlayerList.RemoveAllElements();
                }
                for (int i = 0; i < playerList.Size(); i++)
                {
                    Player player = playerList.ElementAt(i);
                    reorganizePlayerList.Add(player);
                }
                for (int i = 0; i < reorganizePlayerList.Size(); i++)
                {
                    Player player = reorganizePlayerList.ElementAt(i);
                    this.Delete_group(player);
                }
                if (isDormitoryGroup)
                {
                    if (dormitoryTenantList.Size() > 0)
                    {
                        dormitoryTenantList.RemoveAllElements();
                    }
                    for (int i = 0; i < this.tenantList_.Size(); i++)
                    {
                        game.Tenant tenant = this.tenantList_.ElementAt(i);
                        if (tenant.GetTenantData().IsData_dormitory())
                        {
                            dormitoryTenantList.Add(tenant);
                        }
                    }
                    for (int i = 0; i < dormitoryTenantList.Size(); i++)
                    {
                        game.Tenant dormitory = dormitoryTenantList.ElementAt(i);
                        int count = 0;
                        // A resident belongs to this dormitory when its data's paramI_[1] equals
                        // the tenant's uid in param_.ints[0].
                        int dormitoryUId = dormitory.param_.ints[0];
                        for (int j = 0; j < reorganizePlayerList.Size(); j++)
                        {
                            Player resident = reorganizePlayerList.ElementAt(j);
                            PlayerData data = resident.GetPlayerData();
                            if (data.paramI_[1] == dormitoryUId)
                            {
                                count++;
                            }
                        }
                        if (count != 0)
                        {
                            Player[] players = new Player[count];
                            int setCount = 0;
                            // Counting first lets the array be sized exactly; taking from the end
                            // keeps RemoveElementAt from shifting entries still to be visited.
                            for (int j = reorganizePlayerList.Size() - 1; j >= 0; j--)
                            {
                                Player resident = reorganizePlayerList.ElementAt(j);
                                PlayerData residentData = resident.GetPlayerData();
                                if (residentData.paramI_[1] == dormitoryUId)
                                {
                                    players[setCount] = resident;
                                    reorganizePlayerList.RemoveElementAt(j);
                                    if ((++setCount) >= count)
                                    {
                                        break;
                                    }
                                }
                            }
                            this.Set_group(false, players);
                        }
                    }
                    // Players matching no dormitory each become a single-person group.
                    if (reorganizePlayerList.Size() > 0)
                    {
                        for (int i = reorganizePlayerList.Size() - 1; i >= 0; i--)
                        {
                            Player[] singlePlayers = new Player[] { reorganizePlayerList.ElementAt(i) };
                            reorganizePlayerList.RemoveElementAt(i);
                            this.Set_group(false, singlePlayers);
                        }
                    }
                }
                else
                {
                    if (!isOne)
                    {
                        for (int i = 0; i < reorganizePlayerList.Size(); i++)
                        {
                            Player swapPlayer = reorganizePlayerList.ElementAt(i);
                            int swapIndex = GameUtil.Random(reorganizePlayerList.Size());
                            if (swapIndex != i)
                            {
                                reorganizePlayerList.SetElementAt(reorganizePlayerList.ElementAt(swapIndex), i);
                                reorganizePlayerList.SetElementAt(swapPlayer, swapIndex);
                            }
                        }
                    }
                    // Example: 5 players and a first draw of 3 make a group of 3, and the next
                    // draw is clamped to the 2 players left.
                    int groupNum = 0;
                    while (reorganizePlayerList.Size() > 0)
                    {
                        groupNum = isOne ? 1 : (GameUtil.GetAryRateIndex2(REORGANIZE_GROUPNUM) + 1);
                        groupNum = AppData.ClampMax(groupNum, reorganizePlayerList.Size());
                        Player[] groupPlayers = new Player[groupNum];
                        int setNum = 0;
                        for (int i = reorganizePlayerList.Size() - 1; i >= 0; i--)
                        {
                            groupPlayers[setNum] = reorganizePlayerList.ElementAt(i);
                            reorganizePlayerList.RemoveElementAt(i);
                            if ((++setNum) >= groupNum)
                            {
                                break;
                            }
                        }
                        this.Set_group(false, groupPlayers);
                    }
                }
            }
        }

        /// <summary>
        /// Splits a multi-slot group so each member walks alone. A player without a group, or in a
        /// one-slot group, is left as is.
        /// </summary>
        public void Reorganize_group_one(Player player)
        {
            if ((player.group_ != null) && (player.group_.sub_.Length != 1))
            {
                if (reorganizeGroupOneList.Size() > 0)
                {
                    reorganizeGroupOneList.RemoveAllElements();
                }
                for (int i = 0; i < player.group_.sub_.Length; i++)
                {
                    if (player.group_.sub_[i] != null)
                    {
                        reorganizeGroupOneList.Add(player.group_.sub_[i]);
                    }
                }
                this.Reorganize_group(reorganizeGroupOneList, true, false);
            }
        }

        /// <summary>
        /// Places the player at the address's global position shifted by 25 on x and z, then
        /// recomputes address_ from that position so the two agree.
        /// </summary>
        public void SetInitPosData(int[] appearAddress, Player player)
        {
            GameCamera.ConvertAddressToGlobal(appearAddress[0], appearAddress[1], player.pos_);
            player.pos_.x_ += 25f;
            player.pos_.z_ += 25f;
            GameCamera.ConvertGlobalToAddressMain(player.pos_, player.address_);
        }

        /// <summary>
        /// Finds the tenant covering the address by checking every mapchip of every tenant; returns
        /// null when none does.
        /// </summary>
        public game.Tenant GetTenantFromAddress(int goalAddressX, int goalAddressY)
        {
            for (int i = 0; i < this.tenantList_.Size(); i++)
            {
                game.Tenant tenant = this.tenantList_.ElementAt(i);
                for (int j = 0; j < tenant.mapchips_.Length; j++)
                {
                    MapchipMain mapchip = tenant.mapchips_[j];
                    if ((mapchip.address_[0] == goalAddressX) && (mapchip.address_[1] == goalAddressY))
                    {
                        return tenant;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on param_.ints[0], the tenant uid also used for dormitory residents; returns
        /// null when absent.
        /// </summary>
        public game.Tenant GetTenant_fromUId(int tenantUId)
        {
            for (int i = 0; i < this.tenantList_.Size(); i++)
            {
                game.Tenant tenant = this.tenantList_.ElementAt(i);
                if (tenant.param_.ints[0] == tenantUId)
                {
                    return tenant;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches the uid assigned in Set_group; returns null when absent.
        /// </summary>
        public Group GetGroup_fromUId(int groupUId)
        {
            for (int i = 0; i < this.groupList_.Size(); i++)
            {
                Group group = this.groupList_.ElementAt(i);
                if (group.uid_ == groupUId)
                {
                    return group;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds and registers a practice area over a tenant: 3 by 3 cells for mapchip pattern 4,
        /// 4 by 4 otherwise. The right-bottom corner sits 100 along x from the global position of
        /// the tenant's address, and the area extends 100 per cell toward -x and +z. Example for
        /// size 3 at global (0, 0): RB (100, 0), RT (100, 300), LT (-200, 300), LB (-200, 0).
        /// </summary>
        public TArea CreateTArea(game.Tenant tenant)
        {
            TenantData tenantData = tenant.GetTenantData();
            TArea tArea = new TArea();
            tArea.Init();
            tArea.Set_tenant(tenant);
            tArea.paramI_[TArea.PARAMI_UID] = TArea.GetTArea_fromUId();
            tArea.address_[0] = tenant.address_[0];
            tArea.address_[1] = tenant.address_[1];
            tArea.paramI_[TArea.PARAMI_PRACTICE_GROUNDTYPE] = tenantData.mapchipPattern_ == 4 ? TArea.PRACTICEGROUNDTYPE_3_3 : TArea.PRACTICEGROUNDTYPE_4_4;
            int areaSize = tenantData.mapchipPattern_ == 4 ? 3 : 4;
            Vector3D pos = new Vector3D();
            GameCamera.ConvertAddressToGlobal(tenant.address_, pos);
            tArea.connerPos_[TArea.CONNERPOS_RB].x_ = (pos.x_ + 50f) + 50f;
            tArea.connerPos_[TArea.CONNERPOS_RB].z_ = pos.z_;
            tArea.connerPos_[TArea.CONNERPOS_LT].x_ = tArea.connerPos_[TArea.CONNERPOS_RB].x_ - (100f * areaSize);
            tArea.connerPos_[TArea.CONNERPOS_LT].z_ = tArea.connerPos_[TArea.CONNERPOS_RB].z_ + (100f * areaSize);
            tArea.connerPos_[TArea.CONNERPOS_RT].x_ = tArea.connerPos_[TArea.CONNERPOS_RB].x_;
            tArea.connerPos_[TArea.CONNERPOS_RT].z_ = tArea.connerPos_[TArea.CONNERPOS_RB].z_ + (100f * areaSize);
            tArea.connerPos_[TArea.CONNERPOS_LB].x_ = tArea.connerPos_[TArea.CONNERPOS_RB].x_ - (100f * areaSize);
            tArea.connerPos_[TArea.CONNERPOS_LB].z_ = tArea.connerPos_[TArea.CONNERPOS_RB].z_;
            this.tAreaList_.Add(tArea);
            return tArea;
        }

        /// <summary>
        /// Dissolves the player's group if it leads one, removes the player from playerList_ and
        /// recounts the character types.
        /// </summary>
        public void Delete_player(Player player)
        {
            this.Delete_group(player);
            this.playerList_.RemoveElement(player);
            this.Update_charaTypeNum();
        }

        /// <summary>
        /// Acts only when the player leads its group: every member loses its group reference and
        /// the group leaves groupList_. Called for a non-leader, it keeps the group intact.
        /// </summary>
        public void Delete_group(Player player)
        {
            if ((player != null) && (player.group_ != null))
            {
                if (player.IsGroupLeader())
                {
                    Group group = player.group_;
                    for (int i = 0; i < group.sub_.Length; i++)
                    {
                        Player member = group.sub_[i];
                        if (member != null)
                        {
                            member.group_ = null;
                        }
                    }
                    this.groupList_.RemoveElement(group);
                }
            }
        }

        /// <summary>
        /// Players in the tenant's practice area, matched by area uid, are sent home before the
        /// area and the tenant leave their lists.
        /// </summary>
        public void Delete_tenant(game.Tenant tenant)
        {
            if (tenant.tArea_ != null)
            {
                TArea tArea = tenant.tArea_;
                for (int i = 0; i < tArea.playerList_.Size(); i++)
                {
                    Player player = tArea.playerList_.ElementAt(i);
                    if ((player.tArea_ != null) && (player.tArea_.paramI_[TArea.PARAMI_UID] == tArea.paramI_[TArea.PARAMI_UID]))
                    {
                        player.GoHome();
                    }
                }
                this.tAreaList_.RemoveElement(tArea);
            }
            this.tenantList_.RemoveElement(tenant);
        }

        /// <summary>
        /// Keeps the previous value so Get_minute_progress can measure elapsed minutes.
        /// </summary>
        public void Set_minute_now(int minute)
        {
            this.paramI_[PARAMI_MINUTE_OLD] = this.paramI_[PARAMI_MINUTE_NOW];
            this.paramI_[PARAMI_MINUTE_NOW] = minute;
        }

        /// <summary>
        /// Elapsed minutes since the last Set_minute_now. A drop in value is treated as a wrap of
        /// 1440: old 1430 and new 10 give 1440 + 10 - 1430 = 20.
        /// </summary>
        public int Get_minute_progress()
        {
            int progress = 0;
            if (this.paramI_[PARAMI_MINUTE_NOW] < this.paramI_[PARAMI_MINUTE_OLD])
            {
                int nextDayMinute = 0x5a0 + this.paramI_[PARAMI_MINUTE_NOW];
                progress = nextDayMinute - this.paramI_[PARAMI_MINUTE_OLD];
            }
            else
            {
                progress = this.paramI_[PARAMI_MINUTE_NOW] - this.paramI_[PARAMI_MINUTE_OLD];
            }
            return progress;
        }

        /// <summary>
        /// Matches on the area's PARAMI_UID slot; returns null when absent.
        /// </summary>
        public TArea GetTArea_fromUId(int tAreaUId)
        {
            for (int i = 0; i < this.tAreaList_.Size(); i++)
            {
                TArea area = this.tAreaList_.ElementAt(i);
                if (area.paramI_[TArea.PARAMI_UID] == tAreaUId)
                {
                    return area;
                }
            }
            return null;
        }

        /// <summary>
        /// Spawns each dormitory's stored residents one at a time as player characters and puts
        /// them inside the tenant. It relies on Appear_oneGroup appending the new player as the
        /// last element of playerList_. That player is moved to the dormitory address, its scripts
        /// are cleared, flag 0x20000 is set and it is registered through SetTenantIn.
        /// </summary>
        public void Set_startDormitoryPlayer()
        {
            for (int i = 0; i < this.tenantList_.Size(); i++)
            {
                game.Tenant tenant = this.tenantList_.ElementAt(i);
                if (tenant.GetTenantData().IsData_dormitory())
                {
                    for (int j = 0; j < tenant.dormitoryPlayerDatas_.Length; j++)
                    {
                        if (tenant.dormitoryPlayerDatas_[j] != null)
                        {
                            if (startDormitoryPlayerDataList.Size() > 0)
                            {
                                startDormitoryPlayerDataList.RemoveAllElements();
                            }
                            startDormitoryPlayerDataList.Add(tenant.dormitoryPlayerDatas_[j]);
                            // Score 0 does not matter here, because type 4 keeps group size 1.
                            this.Appear_oneGroup(4, startDormitoryPlayerDataList, 0);
                            Player player = this.playerList_.ElementAt(this.playerList_.Size() - 1);
                            this.SetInitPosData(tenant.address_, player);
                            player.ClearScript();
                            player.OnFlag(0x20000);
                            player.tenant_ = tenant;
                            tenant.SetTenantIn(player);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans the map for gate mapchips (special process 2 or 0x40000) and sizes the gate arrays
        /// to that count. Process-2 gates put their two leaves at addresses (x+1, y+1) and (x+2,
        /// y+1) with direction 1; process-0x40000 gates use (x-1, y+1) and (x-1, y+2) with
        /// direction 0. The same addresses fill MapMain.greetAddressList_, and the gate state
        /// resets to closed. A chip with both flags is handled as process 2.
        /// </summary>
        public void Init_schoolGate()
        {
            int gateNum = 0;
            // The first pass only counts gates, so the arrays can be sized before filling.
            for (int y = 0; y < this.apdat_.mapchipMain_.Length; y++)
            {
                for (int x = 0; x < this.apdat_.mapchipMain_[y].Length; x++)
                {
                    MapchipMain mapchip = this.apdat_.mapchipMain_[y][x];
                    MapchipMainData mapchipMainData = mapchip.GetMapchipMainData();
                    if (mapchipMainData.IsSpProc(2) || mapchipMainData.IsSpProc(0x40000))
                    {
                        gateNum++;
                    }
                }
            }
            this.schoolGatePos_ = JTool.MakeArray<Vector3D[][]>(new int[] { gateNum, 2 });
            this.schoolGateBasePos_ = JTool.MakeArray<Vector3D[][]>(new int[] { gateNum, 2 });
            this.schoolGateDirect_ = new int[gateNum];
            for (int gate = 0; gate < this.schoolGatePos_.Length; gate++)
            {
                for (int side = 0; side < this.schoolGatePos_[gate].Length; side++)
                {
                    this.schoolGatePos_[gate][side] = new Vector3D();
                    this.schoolGateBasePos_[gate][side] = new Vector3D();
                }
            }
            int gateIndex = 0;
            for (int y = 0; y < this.apdat_.mapchipMain_.Length; y++)
            {
                for (int x = 0; x < this.apdat_.mapchipMain_[y].Length; x++)
                {
                    MapchipMain mapchip = this.apdat_.mapchipMain_[y][x];
                    MapchipMainData mapchipData = mapchip.GetMapchipMainData();
                    if (mapchipData.IsSpProc(2) || mapchipData.IsSpProc(0x40000))
                    {
                        for (int side = 0; side < 2; side++)
                        {
                            this.schoolGateBasePos_[gateIndex][side] = new Vector3D();
                            int addressX = 0;
                            int addressY = 0;
                            if (mapchipData.IsSpProc(2))
                            {
                                addressX = (x + 1) + side;
                                addressY = y + 1;
                            }
                            else
                            {
                                addressX = x - 1;
                                addressY = (y + 1) + side;
                            }
                            GameCamera.ConvertAddressToGlobal(addressX, addressY, this.schoolGateBasePos_[gateIndex][side]);
                            int direct = mapchipData.IsSpProc(2) ? 1 : 0;
                            this.schoolGateDirect_[gateIndex] = direct;
                        }
                        gateIndex++;
                    }
                }
            }
            for (int gate = 0; gate < this.schoolGatePos_.Length; gate++)
            {
                for (int side = 0; side < this.schoolGatePos_[gate].Length; side++)
                {
                    this.schoolGatePos_[gate][side].Set(this.schoolGateBasePos_[gate][side]);
                }
            }
            this.ChangeSchoolGateState(SCHOOLGATESTATE_CLOSE);
            if (MapMain.greetAddressList_.Size() > 0)
            {
                MapMain.greetAddressList_.RemoveAllElements();
            }
            for (int y = 0; y < this.apdat_.mapchipMain_.Length; y++)
            {
                for (int x = 0; x < this.apdat_.mapchipMain_[y].Length; x++)
                {
                    MapchipMain mapchip = this.apdat_.mapchipMain_[y][x];
                    MapchipMainData mapchipData = mapchip.GetMapchipMainData();
                    if (mapchipData.IsSpProc(2))
                    {
                        for (int side = 0; side < 2; side++)
                        {
                            MapchipMain greetMapchip = this.apdat_.mapchipMain_[y + 1][(x + 1) + side];
                            MapMain.greetAddressList_.Add(greetMapchip.address_);
                        }
                    }
                    else if (mapchipData.IsSpProc(0x40000))
                    {
                        for (int side = 0; side < 2; side++)
                        {
                            MapchipMain greetMapchip = this.apdat_.mapchipMain_[(y + 1) + side][x - 1];
                            MapMain.greetAddressList_.Add(greetMapchip.address_);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts opening on time judge 10 and closing on 11, restarting the state counter each
        /// time. A transitional state becomes OPEN or CLOSE once its counter reaches SCHOOLGATETIME
        /// for that state, which is 10 updates either way. Opening from closed while save_.ints[2]
        /// + 1 is 6 also shows popup 0x16.
        /// </summary>
        public void Update_schoolGate()
        {
            this.paramI_[PARAMI_SCHOOLGATE_STATECNT]++;
            if (this.apdat_.frmBaseball_.Is_timeJudge(10))
            {
                if ((this.paramI_[PARAMI_SCHOOLGATE_STATE] == SCHOOLGATESTATE_CLOSE) && ((this.apdat_.save_.ints[2] + 1) == 6))
                {
                    this.apdat_.AddPopupMessage(0x16, null, new int[0]);
                }
                this.ChangeSchoolGateState(SCHOOLGATESTATE_CLOSE_TO_OPEN);
            }
            else if (this.apdat_.frmBaseball_.Is_timeJudge(11))
            {
                this.ChangeSchoolGateState(SCHOOLGATESTATE_OPEN_TO_CLOSE);
            }
            if ((this.paramI_[PARAMI_SCHOOLGATE_STATE] != SCHOOLGATESTATE_CLOSE) && (this.paramI_[PARAMI_SCHOOLGATE_STATE] != SCHOOLGATESTATE_OPEN))
            {
                int stateTime = SCHOOLGATETIME[this.paramI_[PARAMI_SCHOOLGATE_STATE]];
                if (this.paramI_[PARAMI_SCHOOLGATE_STATECNT] >= stateTime)
                {
                    int nextState = (this.paramI_[PARAMI_SCHOOLGATE_STATE] == SCHOOLGATESTATE_CLOSE_TO_OPEN) ? SCHOOLGATESTATE_OPEN : SCHOOLGATESTATE_CLOSE;
                    this.ChangeSchoolGateState(nextState);
                }
            }
        }

        /// <summary>
        /// Every state change restarts the counter that the transitions and drawing depend on.
        /// </summary>
        public void ChangeSchoolGateState(int nextState)
        {
            this.paramI_[PARAMI_SCHOOLGATE_STATE] = nextState;
            this.paramI_[PARAMI_SCHOOLGATE_STATECNT] = 0;
        }

        /// <summary>
        /// Queues two leaf images per gate, with the sprite offset chosen by direction and the
        /// day-light alpha taken from user data. Nothing is drawn before the gate arrays exist.
        /// </summary>
        public void Draw_schoolGate(bririlin.unity.ui.Graphics g)
        {
            if (this.schoolGateBasePos_ != null)
            {
                for (int i = 0; i < this.schoolGateBasePos_.Length; i++)
                {
                    int direct = this.schoolGateDirect_[i];
                    for (int side = 0; side < 2; side++)
                    {
                        Vector3D dispPos = this.Get_schoolGate_dispPos(i, side, direct);
                        GameCamera.ConvertGlobalToCamera(dispPos, this.schoolGate_cpos);
                        GameCamera.ConvertGlobalToCamera_staticRender(dispPos, this.schoolGate_cpos_staticRender);
                        // Depth is 390 plus the static-render camera y of the leaf.
                        int depth = 400 + (this.schoolGate_cpos_staticRender[1] - 10);
                        int imgX = (direct == 1) ? 130 : 0xf4;
                        int imgY = (direct == 1) ? 0x3f : 0x5b;
                        this.apdat_.InsertGameObject(0, 0, depth, imgX, imgY, 0, this.schoolGate_cpos[0], this.schoolGate_cpos[1], false, 0, this.udat_.Get_timeDayLightAlpha(2));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the leaf's drawn position in the shared schoolGate_dispPos, so the result must
        /// be used before the next call. The position is the base anchor plus a per-direction
        /// offset. An open gate moves leaf 0 by -100 and leaf 1 by +100 along x (direction 1) or z
        /// (direction 0). While changing state, the counter is mapped over SCHOOLGATETIME from no
        /// shift to the full shift when opening, and back when closing.
        /// </summary>
        private Vector3D Get_schoolGate_dispPos(int schoolGateId, int index, int direct)
        {
            schoolGate_dispPos.Set(this.schoolGateBasePos_[schoolGateId][index]);
            if (direct == 1)
            {
                schoolGate_dispPos.x_ += 50f;
                schoolGate_dispPos.z_ += 15f;
            }
            else
            {
                schoolGate_dispPos.x_ += 85f;
                schoolGate_dispPos.z_ += 50f;
            }
            float openWidth = 100f;
            if (this.paramI_[PARAMI_SCHOOLGATE_STATE] == SCHOOLGATESTATE_OPEN)
            {
                if (direct == 1)
                {
                    schoolGate_dispPos.x_ += (index == 0) ? -openWidth : openWidth;
                }
                else
                {
                    schoolGate_dispPos.z_ += (index == 0) ? -openWidth : openWidth;
                }
            }
            else if (this.paramI_[PARAMI_SCHOOLGATE_STATE] == SCHOOLGATESTATE_CLOSE_TO_OPEN)
            {
                if (direct == 1)
                {
                    schoolGate_dispPos.x_ = GameUtil.RateConvert(this.paramI_[PARAMI_SCHOOLGATE_STATECNT], 0f, SCHOOLGATETIME[this.paramI_[PARAMI_SCHOOLGATE_STATE]], schoolGate_dispPos.x_, schoolGate_dispPos.x_ + ((index == 0) ? -openWidth : openWidth), true);
                }
                else
                {
                    schoolGate_dispPos.z_ = GameUtil.RateConvert(this.paramI_[PARAMI_SCHOOLGATE_STATECNT], 0f, SCHOOLGATETIME[this.paramI_[PARAMI_SCHOOLGATE_STATE]], schoolGate_dispPos.z_, schoolGate_dispPos.z_ + ((index == 0) ? -openWidth : openWidth), true);
                }
            }
            else if (this.paramI_[PARAMI_SCHOOLGATE_STATE] == SCHOOLGATESTATE_OPEN_TO_CLOSE)
            {
                if (direct == 1)
                {
                    schoolGate_dispPos.x_ = GameUtil.RateConvert(this.paramI_[PARAMI_SCHOOLGATE_STATECNT], 0f, SCHOOLGATETIME[this.paramI_[PARAMI_SCHOOLGATE_STATE]], schoolGate_dispPos.x_ + ((index == 0) ? -openWidth : openWidth), schoolGate_dispPos.x_, true);
                }
                else
                {
                    schoolGate_dispPos.z_ = GameUtil.RateConvert(this.paramI_[PARAMI_SCHOOLGATE_STATECNT], 0f, SCHOOLGATETIME[this.paramI_[PARAMI_SCHOOLGATE_STATE]], schoolGate_dispPos.z_ + ((index == 0) ? -openWidth : openWidth), schoolGate_dispPos.z_, true);
                }
            }
            return schoolGate_dispPos;
        }

        /// <summary>
        /// Refreshes reachability flags. Tenant chips are first blocked so the route search from
        /// front point 0 cannot pass through them, then blocking is rebuilt without that rule. A
        /// tenant's bit 1 in param_.ints[12] is set when none of its entrance addresses has a cost
        /// other than int.MaxValue. The first time this happens, event 0xa4 runs unless the tenant
        /// data has flag 0x800.
        /// </summary>
        public void Update_isNotRoute()
        {
            this.Update_isNotRoute_mapchip(true);
            RouteSearch.GetInstance().RouteSearchMain(null, MapMain.APPEAR_POINT_LIST_FRONT.ElementAt(0), null, 0);
            this.Update_isNotRoute_mapchip(false);
            for (int i = 0; i < this.tenantList_.Size(); i++)
            {
                game.Tenant tenant = this.tenantList_.ElementAt(i);
                // Cleared first so a tenant that has become reachable loses the flag.
                tenant.param_.ints[12] = BitUtil.Off(tenant.param_.ints[12], 1);
                bool isReachable = false;
                Vector<int[]> addressList = tenant.Get_tenantInAddressList();
                for (int j = 0; j < addressList.Size(); j++)
                {
                    int[] address = addressList.ElementAt(j);
                    MapchipMain mapchip = this.apdat_.mapchipMain_[address[1]][address[0]];
                    if (mapchip.cost_ != 0x7fffffff)
                    {
                        isReachable = true;
                        break;
                    }
                }
                if (!isReachable)
                {
                    tenant.param_.ints[12] = BitUtil.On(tenant.param_.ints[12], 1);
                    if (!this.apdat_.CheckAlreadyEvent(0xa4) && !BitUtil.Check(tenant.GetTenantData().flag_, 0x800))
                    {
                        this.apdat_.ExecEvent(0xa4, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds each mapchip's per-direction isNotRoute_ flags from scratch. An edge whose
        /// passable bit (8 shifted by the direction) is clear is blocked on both sides. With
        /// isNotTenantIn, every other edge of a tenant chip is blocked too. A last pass blocks both
        /// sides between a chip of a non-practice-ground tenant and any neighbouring chip that has
        /// a tenant.
        /// </summary>
        public void Update_isNotRoute_mapchip(bool isNotTenantIn)
        {
            for (int y = 0; y < this.apdat_.mapchipMain_.Length; y++)
            {
                for (int x = 0; x < this.apdat_.mapchipMain_[y].Length; x++)
                {
                    MapchipMain mapchip = this.apdat_.mapchipMain_[y][x];
                    for (int d = 0; d < mapchip.isNotRoute_.Length; d++)
                    {
                        mapchip.isNotRoute_[d] = false;
                    }
                }
            }
            for (int y = 0; y < this.apdat_.mapchipMain_.Length; y++)
            {
                for (int x = 0; x < this.apdat_.mapchipMain_[y].Length; x++)
                {
                    int nextX;
                    int nextY;
                    MapchipMain mapchip = this.apdat_.mapchipMain_[y][x];
                    game.Tenant tenant = mapchip.GetTenant();
                    MapchipMainData mapchipMainData = mapchip.GetMapchipMainData();
                    for (int d = 0; d < GameUtil.DIRECT.Length; d++)
                    {
                        if (!BitUtil.Check(mapchipMainData.flag_, 8 << d))
                        {
                            mapchip.isNotRoute_[d] = true;
                            nextX = x + GameUtil.DIRECT[d][0];
                            nextY = y + GameUtil.DIRECT[d][1];
                            if (MapMain.IsInMap(nextX, nextY))
                            {
                                MapchipMain nextMapchip = this.apdat_.mapchipMain_[nextY][nextX];
                                // Opposite direction: 0 and 2 swap through 2 - d, 1 and 3 through
                                // 4 - d; for d = 1 this gives 3.
                                int reverseDirect = ((d == 0) || (d == 2)) ? (2 - d) : (4 - d);
                                nextMapchip.isNotRoute_[reverseDirect] = true;
                            }
                        }
                        else if (isNotTenantIn && (tenant != null))
                        {
                            mapchip.isNotRoute_[d] = true;
                        }
                    }
                }
            }
            for (int y = 0; y < this.apdat_.mapchipMain_.Length; y++)
            {
                for (int x = 0; x < this.apdat_.mapchipMain_[y].Length; x++)
                {
                    int nextX;
                    int nextY;
                    MapchipMain mapchip = this.apdat_.mapchipMain_[y][x];
                    game.Tenant tenant = mapchip.GetTenant();
                    if ((tenant != null) && !tenant.GetTenantData().IsData_practiceGround())
                    {
                        for (int d = 0; d < 4; d++)
                        {
                            nextX = x + GameUtil.DIRECT[d][0];
                            nextY = y + GameUtil.DIRECT[d][1];
                            if (MapMain.IsInMap(nextX, nextY))
                            {
                                MapchipMain nextMapchip = this.apdat_.mapchipMain_[nextY][nextX];
                                game.Tenant nextTenant = nextMapchip.GetTenant();
                                if (nextTenant != null)
                                {
                                    int reverseDirect = ((d == 0) || (d == 2)) ? (2 - d) : (4 - d);
                                    mapchip.isNotRoute_[d] = true;
                                    nextMapchip.isNotRoute_[reverseDirect] = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads PASSER_APPEARRATE_DATA at display hour minus one, clamped to 0..23, and scales it
        /// by 13/10 with integer division. Example: hour 8 reads 1000 and returns 1300; hour 10
        /// reads 500 and returns 650.
        /// </summary>
        public int Get_passerAppearRate()
        {
            int hour = this.apdat_.frmBaseball_.GetTimeDayDispHour();
            int index = AppData.Clamp(hour - 1, 0, PASSER_APPEARRATE_DATA.Length - 1);
            int rate = PASSER_APPEARRATE_DATA[index];
            return ((rate * 13) / 10);
        }

        /// <summary>
        /// Recounts the five counters for types 4 to 8 from playerList_; other types are not
        /// counted.
        /// </summary>
        public void Update_charaTypeNum()
        {
            for (int i = 0; i < 5; i++)
            {
                int index = PARAMI_CHARATYPENUM_PLAYER + i;
                this.paramI_[index] = 0;
            }
            for (int i = 0; i < this.playerList_.Size(); i++)
            {
                Player player = this.playerList_.ElementAt(i);
                int paramIndex = -1;
                switch (player.paramI_[5])
                {
                    case 4:
                        paramIndex = PARAMI_CHARATYPENUM_PLAYER;
                        break;

                    case 5:
                        paramIndex = PARAMI_CHARATYPENUM_STUDENT;
                        break;

                    case 6:
                        paramIndex = PARAMI_CHARATYPENUM_MANAGER;
                        break;

                    case 7:
                        paramIndex = PARAMI_CHARATYPENUM_TEACHER;
                        break;

                    case 8:
                        paramIndex = PARAMI_CHARATYPENUM_CHEER;
                        break;
                }
                if (paramIndex != -1)
                {
                    this.paramI_[paramIndex]++;
                }
            }
        }

        /// <summary>
        /// Chooses a spawn point near a random greet address. Front points within Manhattan
        /// distance 24 of it are sorted nearest first and drawn with weights mapped from 60 for the
        /// nearest to 20 for the farthest, so closer points are likelier.
        /// </summary>
        public int[] Get_appearAddress_rand()
        {
            if (appearAddressList_.Size() > 0)
            {
                appearAddressList_.RemoveAllElements();
            }
            // Needs at least one greet address, which Init_schoolGate fills.
            int[] greetAddress = MapMain.greetAddressList_.ElementAt(GameUtil.Random(MapMain.greetAddressList_.Size()));
            if (appearAddressList_.Size() != MapMain.APPEAR_POINT_LIST_FRONT.Size())
            {
                for (int i = 0; i < MapMain.APPEAR_POINT_LIST_FRONT.Size(); i++)
                {
                    int distance = Math.Abs(greetAddress[0] - MapMain.APPEAR_POINT_LIST_FRONT.ElementAt(i)[0]) + Math.Abs(greetAddress[1] - MapMain.APPEAR_POINT_LIST_FRONT.ElementAt(i)[1]);
                    if (distance < 0x19)
                    {
                        appearAddressList_.Add(MapMain.APPEAR_POINT_LIST_FRONT.ElementAt(i));
                    }
                }
            }
            // Exchange sort: each outer pass leaves the nearest remaining point at index i.
            for (int i = 0; i < (appearAddressList_.Size() - 1); i++)
            {
                for (int j = appearAddressList_.Size() - 1; j > i; j--)
                {
                    int[] addressA = appearAddressList_.ElementAt(i);
                    int[] addressB = appearAddressList_.ElementAt(j);
                    int distanceA = Math.Abs(greetAddress[0] - addressA[0]) + Math.Abs(greetAddress[1] - addressA[1]);
                    int distanceB = Math.Abs(greetAddress[0] - addressB[0]) + Math.Abs(greetAddress[1] - addressB[1]);
                    if (distanceA > distanceB)
                    {
                        appearAddressList_.SetElementAt(addressB, i);
                        appearAddressList_.SetElementAt(addressA, j);
                    }
                }
            }
            int minWeight = 20;
            int maxWeight = 60;
            int totalWeight = 0;
            for (int i = 0; i < appearAddressList_.Size(); i++)
            {
                totalWeight += GameUtil.RateConvert(i, 0, appearAddressList_.Size() - 1, maxWeight, minWeight, true);
            }
            // Rolls below the total weight, then walks the candidates, subtracting each weight
            // until the roll falls inside one.
            int roll = GameUtil.Random(totalWeight);
            int index = 0;
            for (int i = 0; i < appearAddressList_.Size(); i++)
            {
                int weight = GameUtil.RateConvert(i, 0, appearAddressList_.Size() - 1, maxWeight, minWeight, true);
                if (roll < weight)
                {
                    index = i;
                    break;
                }
                roll -= weight;
            }
            return appearAddressList_.ElementAt(index);
        }

        /// <summary>
        /// Sends characters home, except on time judge 1. When chNum % 5 is 4, scripts of
        /// characters not standing on a dormitory are cleared unless their first command is 0x17 or
        /// 0x18. Afterwards an idle character on its own dormitory joins that dormitory's users
        /// once (matched by school id) and gets the curtain effect; any other idle character is
        /// sent home.
        /// </summary>
        public void Proc_checkHour_forceReturn(int chNum)
        {
            if (!this.apdat_.frmBaseball_.Is_timeJudge(1))
            {
                if ((chNum % 5) == 4)
                {
                    for (int i = 0; i < this.playerList_.Size(); i++)
                    {
                        Player player = this.playerList_.ElementAt(i);
                        if (MapMain.IsInMap(player.address_))
                        {
                            MapchipMain mapchip = this.apdat_.mapchipMain_[player.address_[1]][player.address_[0]];
                            game.Tenant tenant = mapchip.GetTenant();
                            if ((tenant != null) && tenant.GetTenantData().IsData_dormitory())
                            {
                                continue;
                            }
                        }
                        if (player.script_.Size() > 0)
                        {
                            int[] script = player.script_.ElementAt(0);
                            if ((script[0] != 0x17) && (script[0] != 0x18))
                            {
                                player.script_.RemoveAllElements();
                            }
                        }
                    }
                }
                for (int i = 0; i < this.playerList_.Size(); i++)
                {
                    Player player = this.playerList_.ElementAt(i);
                    if (MapMain.IsInMap(player.address_))
                    {
                        MapchipMain mapchip = this.apdat_.mapchipMain_[player.address_[1]][player.address_[0]];
                        game.Tenant dormitory = mapchip.GetTenant();
                        // Only the character's own dormitory counts here. An idle character
                        // standing on another dormitory falls through to GoHome.
                        if ((dormitory != null) && (dormitory.GetTenantData().IsData_dormitory() && player.GetPlayerData().IsMyBelongDormitory(dormitory)))
                        {
                            if (player.script_.Size() == 0)
                            {
                                bool isUsing = false;
                                foreach (Player usePlayer in dormitory.usePlayerList_)
                                {
                                    if (usePlayer.paramI_[3] == player.paramI_[3])
                                    {
                                        isUsing = true;
                                        break;
                                    }
                                }
                                if (!isUsing)
                                {
                                    dormitory.usePlayerList_.Add(player);
                                    dormitory.Proc_dormitoryCurtain(player, 0);
                                }
                            }
                            continue;
                        }
                    }
                    if (player.script_.Size() <= 0)
                    {
                        player.GoHome();
                    }
                }
            }
        }

        /// <summary>
        /// Hit-tests the cursor, as an 8 by 8 box, against the 64 by 26 level-up badge of each
        /// tenant that can level up. The badge sits at the chip's screen position plus (30, -15)
        /// and the draw offset. The first hit is written to touchTenant; with no hit, touchTenant
        /// is left unchanged.
        /// </summary>
        public void Proc_updateTouchLvUpTenant(float cursor_sx, float cursor_sy, ref game.Tenant touchTenant)
        {
            for (int i = 0; i < this.tenantList_.Size(); i++)
            {
                game.Tenant tenant = this.tenantList_.ElementAt(i);
                if (tenant.GetTenantData().Is_lvUpAble())
                {
                    TenantData tenantData = tenant.GetTenantData();
                    int[] offsetPos = tenantData.Get_drawOffsetPos(true, tenant.param_.ints[6]);
                    int[] spos = MapMain.MAPCHIP_SPOS[tenant.address_[1]][tenant.address_[0]];
                    int x = (spos[0] + 30) + offsetPos[0];
                    int y = (spos[1] - 15) + offsetPos[1];
                    int iW = 0x40;
                    int iH = 0x1a;
                    if (GameUtil.ChRectHitRect(((int) cursor_sx) - 4, ((int) cursor_sy) + 4, 8, 8, x - (iW / 2), y + (iH / 2), iW, iH, true))
                    {
                        touchTenant = tenant;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same hit test for bonus-item badges on tenants with a nonzero count in param_.ints[21].
        /// The badge is 16 + 10 + 20 wide, plus 13 + 8 per digit for more than one item; if GetFig
        /// returns 2, the width is 75. Height is 46, and the badge moves down 30 when
        /// param_.ints[14] is set and the tenant has users.
        /// </summary>
        public void Proc_updateTouchGetBonusItemTenant(float cursor_sx, float cursor_sy, ref game.Tenant touchTenant)
        {
            for (int i = 0; i < this.tenantList_.Size(); i++)
            {
                game.Tenant tenant = this.tenantList_.ElementAt(i);
                if (tenant.param_.ints[0x15] != 0)
                {
                    int itemNum = tenant.param_.ints[0x15];
                    TenantData tenantData = tenant.GetTenantData();
                    int[] offsetPos = tenantData.Get_drawOffsetPos(true, tenant.param_.ints[6]);
                    int[] spos = MapMain.MAPCHIP_SPOS[tenant.address_[1]][tenant.address_[0]];
                    int x = (spos[0] + 30) + offsetPos[0];
                    int y = (spos[1] - 15) + offsetPos[1];
                    int iW = (0x10 + ((itemNum <= 1) ? 0 : (13 + (AppData.GetFig(itemNum) * 8)))) + 10;
                    int iH = 0x1a;
                    iW += 20;
                    iH += 20;
                    if (tenant.param_.ints[14] != 0)
                    {
                        if (tenant.usePlayerList_.Size() > 0)
                        {
                            y += 30;
                        }
                    }
                    if (GameUtil.ChRectHitRect(((int) cursor_sx) - 4, ((int) cursor_sy) + 4, 8, 8, x - (iW / 2), y + (iH / 2), iW, iH, true))
                    {
                        touchTenant = tenant;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Piecewise curve from fan count to appearance score using APPEARMAX_FANNUM_DATA. The
        /// first row whose fan ceiling exceeds the count, or the last row, supplies the segment,
        /// and Graph.Easing maps the position within it. Example: 3000 fans uses row 1 and eases
        /// from 300 to 600 at step 2000 of 4000. Counts of 20000 or more still use the last
        /// segment.
        /// </summary>
        public int Get_eva_appearNum(int temp_fanNum)
        {
            int appearNum = 0;
            for (int i = 0; i < APPEARMAX_FANNUM_DATA.Length; i++)
            {
                int fanNumLimit = APPEARMAX_FANNUM_DATA[i][0];
                if ((temp_fanNum < fanNumLimit) || (i == (APPEARMAX_FANNUM_DATA.Length - 1)))
                {
                    int minVal = (i == 0) ? 0 : APPEARMAX_FANNUM_DATA[i - 1][1];
                    int maxVal = APPEARMAX_FANNUM_DATA[i][1];
                    int minFanNum = (i == 0) ? 0 : APPEARMAX_FANNUM_DATA[i - 1][0];
                    appearNum = Graph.Easing(minVal, maxVal, fanNumLimit - minFanNum, temp_fanNum - minFanNum, 100);
                    break;
                }
            }
            return appearNum;
        }

        /// <summary>
        /// Passer cap for a fan count: its score eased onto 1..90, the same cap Update_appear
        /// applies.
        /// </summary>
        public int Get_appearMaxNum(int temp_fanNum)
        {
            int evaAppearNum = this.Get_eva_appearNum(temp_fanNum);
            return Graph.Easing(PASSERNUM_LIMIT[0], PASSERNUM_LIMIT[1], 0x3e8, evaAppearNum, -50);
        }

        /// <summary>
        /// Sets the flag when any tenant is a practice ground, stopping at the first one.
        /// </summary>
        public void Proc_check_existPracticeGround()
        {
            this.is_existPracticeGround_ = false;
            for (int i = 0; i < this.tenantList_.Size(); i++)
            {
                game.Tenant tenant = this.tenantList_.ElementAt(i);
                if (tenant.GetTenantData().IsData_practiceGround())
                {
                    this.is_existPracticeGround_ = true;
                    break;
                }
            }
        }

        public bool IsExist_practiceGround()
        {
            return this.is_existPracticeGround_;
        }

        /// <summary>
        /// Dormitory bonus for each dormitory tenant whose param_.ints[1] is not 2. It rebuilds the
        /// paid-slot mask in param_.ints[8] and shows the meal icon and an animation. Then each of
        /// 13 bonus entries with a nonzero value shows an effect and is applied to every resident:
        /// entries 0..4 as experience scaled to 70 percent, entries 5..12 as status converted to a
        /// meter count.
        /// </summary>
        public void Proc_dormitory_paramUp()
        {
            for (int i = 0; i < this.tenantList_.Size(); i++)
            {
                game.Tenant tenant = this.tenantList_.ElementAt(i);
                TenantData tenantData = tenant.GetTenantData();
                if (tenantData.IsData_dormitory() && (tenant.param_.ints[1] != 2))
                {
                    tenant.param_.ints[8] = 0;
                    // Slot 0 holds a meal index and slots 1 and 2 item indexes, with -1 meaning
                    // empty. Bit 1 << j is set when CheckPay_costType_value accepts the slot's
                    // upkeep cost.
                    for (int j = 0; j < 3; j++)
                    {
                        int dataIndex = tenant.param_.ints[9 + j];
                        if (dataIndex != -1)
                        {
                            int upKeepCost = 0;
                            if (j == 0)
                            {
                                DormitoryMealData mealData = this.apdat_.dormitoryMealData_[dataIndex];
                                upKeepCost = mealData.Get_dormitory_upKeepCost();
                            }
                            else
                            {
                                ItemData itemData = this.apdat_.itemData_[dataIndex];
                                upKeepCost = itemData.Get_dormitory_upKeepCost();
                            }
                            if (this.udat_.CheckPay_costType_value(0, upKeepCost, false, false, 0))
                            {
                                tenant.param_.ints[8] = BitUtil.On(tenant.param_.ints[8], 1 << j);
                            }
                        }
                    }
                    int[] offsetPos = tenantData.Get_drawOffsetPos(true, tenant.param_.ints[6]);
                    int[] spos = MapMain.MAPCHIP_SPOS[tenant.address_[1]][tenant.address_[0]];
                    int offsetX = 0 + offsetPos[0];
                    int offsetY = 0 + (offsetPos[1] - 12);
                    // Effects are staggered: meal icon at 0, its animation at 15, the first bonus
                    // at 35, and each further bonus 8 later.
                    int delay = 0;
                    int mealIndex = tenant.param_.ints[9];
                    DormitoryMealData meal = this.apdat_.dormitoryMealData_[mealIndex];
                    AppData.AddEffectVStop(0x2e, (spos[0] + 30) + offsetX, (spos[1] + offsetY) - 4, 0, new int[] { meal.icon_ });
                    delay += 15;
                    AppData.AddEffectAnime(0x30, (spos[0] + 30) + offsetX, ((spos[1] + offsetY) + 14) - 4, delay, 0);
                    delay += 20;
                    for (int j = 0; j < 13; j++)
                    {
                        int bonusType = (j < 5) ? 1 : 2;
                        int bonusIndex = (j < 5) ? j : (j - 5);
                        int dormitoryBonusParam = tenant.Get_dormitoryBonusParam(bonusType, bonusIndex, true);
                        if (dormitoryBonusParam != 0)
                        {
                            if (bonusType == 1)
                            {
                                // Example: a value of 10 becomes 7 with integer division.
                                dormitoryBonusParam = (dormitoryBonusParam * 70) / 100;
                            }
                            else if (bonusType == 2)
                            {
                                // The meter count is the first threshold index the value is below,
                                // or the last index when the value is at or above every threshold.
                                int meterNum = 0;
                                for (int k = 0; k < form.SubForm.DORMITORY_INFO_METERNUM_PLAYERPARAM.Length; k++)
                                {
                                    if ((dormitoryBonusParam < form.SubForm.DORMITORY_INFO_METERNUM_PLAYERPARAM[k]) || (k == (form.SubForm.DORMITORY_INFO_METERNUM_PLAYERPARAM.Length - 1)))
                                    {
                                        meterNum = k;
                                        break;
                                    }
                                }
                                dormitoryBonusParam = meterNum;
                            }
                            AppData.AddEffectVStop(0x2d, (spos[0] + 30) + offsetX, spos[1] + offsetY, delay, new int[] { bonusType, bonusIndex, dormitoryBonusParam });
                            delay += 8;
                            for (int k = 0; k < tenant.dormitoryPlayerDatas_.Length; k++)
                            {
                                PlayerData residentData = tenant.dormitoryPlayerDatas_[k];
                                if (residentData != null)
                                {
                                    if (bonusType == 1)
                                    {
                                        residentData.Add_exp(bonusIndex, dormitoryBonusParam);
                                    }
                                    else if (bonusType == 2)
                                    {
                                        residentData.Add_paramStatus(bonusIndex, dormitoryBonusParam);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// First school player among the users of any school tenant, in list order; null when there
        /// is none.
        /// </summary>
        public Player Get_studyStartPlayer()
        {
            foreach (game.Tenant tenant in this.tenantList_)
            {
                TenantData data = tenant.GetTenantData();
                if (!data.IsData_school())
                {
                    continue;
                }
                foreach (Player player in tenant.usePlayerList_)
                {
                    if (player.IsCharaTypeSchoolPlayer())
                    {
                        return player;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Screen position of the study-start player's seat, relative to the first school tenant.
        /// Seats run four per row: x = -102 + 37 * column - row, y = -96 + 35 * row, rows 2 and up
        /// add (+2, -105), then (72, 34) is added and y is subtracted from the chip's screen y.
        /// Example, seat 5: x = 6, y = -27, giving spos + (6, 27). Seat -1 counts as 0.
        /// </summary>
        public int[] Get_studyStartPlayerSPos()
        {
            Player player = this.Get_studyStartPlayer();
            if (player == null)
            {
                return null;
            }
            game.Tenant tenant = null;
            foreach (game.Tenant candidate in this.tenantList_)
            {
                TenantData candidateData = candidate.GetTenantData();
                if (candidateData.IsData_school())
                {
                    tenant = candidate;
                    break;
                }
            }
            if (tenant == null)
            {
                return null;
            }
            int seatNo = player.schoolParamI_[8];
            if (seatNo == -1)
            {
                seatNo = 0;
            }
            int offsetX = (-102 + (0x25 * (seatNo % 4))) + (-1 * (seatNo / 4));
            int offsetY = -96 + (0x23 * (seatNo / 4));
            if ((seatNo / 4) >= 2)
            {
                offsetX += 2;
                offsetY += -105;
            }
            offsetX += 0x48;
            offsetY += 0x22;
            this.studyStartSpos[0] = MapMain.MAPCHIP_SPOS[tenant.address_[1]][tenant.address_[0]][0] + offsetX;
            this.studyStartSpos[1] = MapMain.MAPCHIP_SPOS[tenant.address_[1]][tenant.address_[0]][1] - offsetY;
            return this.studyStartSpos;
        }

        /// <summary>
        /// Prefers the first player of an area in the move-position, prepare or main practice
        /// state. Otherwise it returns the first school player assigned to any practice area, or
        /// null.
        /// </summary>
        public Player Get_practiceStartPlayer()
        {
            for (int i = 0; i < this.tAreaList_.Size(); i++)
            {
                TArea area = this.tAreaList_.ElementAt(i);
                if (((area.paramI_[TArea.PARAMI_STATE] == TArea.STATE_P20_MOVEPOSITION) || (area.paramI_[TArea.PARAMI_STATE] == TArea.STATE_P21_PREPARE)) || (area.paramI_[TArea.PARAMI_STATE] == TArea.STATE_P22_MAIN))
                {
                    if (area.playerList_.Size() > 0)
                    {
                        return area.playerList_.ElementAt(0);
                    }
                }
            }
            for (int i = 0; i < this.playerList_.Size(); i++)
            {
                Player player = this.playerList_.ElementAt(i);
                if (!player.IsCharaTypeSchoolPlayer())
                {
                    continue;
                }
                if (player.tArea_ != null)
                {
                    return player;
                }
            }
            return null;
        }

        /// <summary>
        /// First tenant with a positive bonus-item count in param_.ints[21].
        /// </summary>
        public game.Tenant Get_haveBonusItemTenant()
        {
            foreach (game.Tenant tenant in this.tenantList_)
            {
                if (tenant.param_.ints[0x15] > 0)
                {
                    return tenant;
                }
            }
            return null;
        }

        /// <summary>
        /// First school player in playerList_, or null.
        /// </summary>
        public Player Get_attendancePlayer()
        {
            foreach (Player player in this.playerList_)
            {
                if (player.IsCharaTypeSchoolPlayer())
                {
                    return player;
                }
            }
            return null;
        }

        /// <summary>
        /// True when any school tenant has bit 1 of param_.ints[12] set, which Update_isNotRoute
        /// does for tenants with no reachable entrance. The answer reflects the last
        /// Update_isNotRoute run.
        /// </summary>
        public bool Is_school_notRoute()
        {
            foreach (game.Tenant tenant in this.tenantList_)
            {
                if (tenant.GetTenantData().IsData_school() && BitUtil.Check(tenant.param_.ints[12], 1))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
