/*
 * Runs a baseball match as a per-frame state machine held in a lazily created single instance.
 * GetInstance builds the object once, and Init allocates every working array and list and resets
 * the state values. Each frame, Update first runs the script queue and stops there while scripts
 * are pending; otherwise it runs the shared per-frame work in Update_common and then one handler
 * chosen by paramI_[0]. Draw uses the same state value to choose between teams, balls and
 * referees, cars, or the map alone. Update_p00_start resets everything, builds two teams, computes
 * crowd sizes into paramI_[32] and paramI_[33], and picks the next state, normally the stadium
 * flyover, which hands off to pre-start and then playball.
 */
using data;
using form;
using game;
using game_soccer;
using java.util;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.ui;
using main;
using System;
using surface;
using cfg;
namespace game_baseball {
    //遊戯を管理するクラス
    public partial class GameManager {
        //定数のたぐい
        public static int[] BASE_TO_POSITION_ID = new int[]{1,2,3,4};
        /// <summary>
        /// Display names for the four bases, in the same order as BASE_TO_POSITION_ID: index 0 is
        /// home plate, then first, second and third base.
        /// </summary>
        public static string[] BASE_NAME = new string[]{"ﾎｰﾑﾍﾞｰｽ","1塁","2塁","3塁"};

        /// <summary>
        /// Eleven entries: the nine fielding positions followed by the right and left batter's
        /// boxes. POSITION_NAME_KANA keeps the same order, so one index reads both arrays.
        /// </summary>
        public static string[] POSITION_NAME = new string[]{"POSITION_PITCHER","POSITION_CATCHER","POSITION_1","POSITION_2","POSITION_3",
                                                              "POSITION_SHORT","POSITION_LEFT","POSITION_CENTER","POSITION_RIGHT","POSITION2_BATTER_R","POSITION2_BATTER_L"};
        public static string[] POSITION_NAME_KANA = new string[]{"ﾋﾟｯﾁｬｰ","ｷｬｯﾁｬｰ","ﾌｧｰｽﾄ","ｾｶﾝﾄﾞ","ｻｰﾄﾞ","ｼｮｰﾄ","ﾚﾌﾄ","ｾﾝﾀｰ","ﾗｲﾄ","ﾊﾞｯﾀｰBOX_R","ﾊﾞｯﾀｰBOX_L"};
        /// <summary>
        /// Twenty-two labels for the main match steps, from match initialization through game-set
        /// preparation.
        /// </summary>
        public static string[] STEP_MAIN_NAME = new string[]{"STEP_MAIN_P000_INIT_MATCH","STEP_MAIN_P001_INIT_INING","STEP_MAIN_P00_INIT_BATTER","STEP_MAIN_P01_INIT_ONEBALL","STEP_MAIN_P02_BATTER_SETUP","STEP_MAIN_P03_DEFFENCE_SETUP","STEP_MAIN_P04_RUNNER_SETUP","STEP_MAIN_P11_PITCHER_SETUP","STEP_MAIN_P12_BALL_RELEASE","STEP_MAIN_P13_CATCHER_CATCH","STEP_MAIN_P14_CATCHER_CATCH_BATTEROUT","STEP_MAIN_P15_CATCHER_CATCH_FOURBALL",
                                                           "STEP_MAIN_P16_CATCHER_CATCH_DEADBALL","STEP_MAIN_P17_CATCHER_CATCH_DEADBALL_GOBASE","STEP_MAIN_P20_MAIN_DEFFENCE","STEP_MAIN_P25_FOUL","STEP_MAIN_P26_HOMERUN","STEP_MAIN_P27_HOMERUN_AFTER","STEP_MAIN_P30_BALL_RETURN",
                                                           "STEP_MAIN_P40_TERNCHANGE_PRIPARE","STEP_MAIN_P41_TERNCHANGE","STEP_MAIN_P50_GAMESET_PRIPARE"};
        public static int[] STEP_MAIN_P50_GAMESET_PRIPARE_TIME = new int[]{20,90}; //終了アナ、バーチャルマネー
        //ダイジェスト再生の処理
        public static int[] DISPLOGOTIME = new int[]{30,30,30,30,40,70};
        /// <summary>
        /// Thirteen single-value rows; only rows 4, 5 and 6 hold 1, and all the others hold 0.
        /// </summary>
        public static int[][] DIGESTSTATE_DATA = new int[][]{new int[]{0},new int[]{0},new int[]{0},new int[]{0},new int[]{1},new int[]{1},new int[]{1},new int[]{0},new int[]{0},new int[]{0},new int[]{0},new int[]{0},new int[]{0}};
        public static int[] DIGESTPMSG_TIME = new int[]{0,20,3,6};//状態開始時間、表示時間、滞在時間、上昇or下降時間
        //y上昇or下降位置
        public static int[] DIGESTPMSG_MOVEDIS = new int[]{0,0,15,-116};
        public static int[][] DIGESTRESULTMSGTYPE_DATA = new int[][]{new int[]{0},new int[]{0},new int[]{0},new int[]{0},new int[]{0},new int[]{0},new int[]{0},new int[]{0},new int[]{30},new int[]{0},new int[]{0},new int[]{20},new int[]{20},new int[]{0},new int[]{20},new int[]{20},
                                                                      new int[]{20},new int[]{30},new int[]{40},new int[]{30},new int[]{50},new int[]{60},new int[]{70},new int[]{110},new int[]{0}
        };
        //打撃結果のメッセージの作り方
        public static int[] BATTERRESULT_SEBF = new int[]{11,8,7,12,12,5,6,13,3,2,10,4,9,1,0};
        /// <summary>
        /// Fifteen result captions, the same count as BATTERRESULT_SEBF. Entries 3 and 4 carry the
        /// same home run text, and entries 5 to 7 are the two-run, three-run and grand slam
        /// variants.
        /// </summary>
        public static string[] BATTERRESULT_NAME = new string[]{"ヒット!","2ﾍﾞｰｽﾋｯﾄ!","3ﾍﾞｰｽﾋｯﾄ!","ホームラン!","ホームラン!","2ﾗﾝﾎｰﾑﾗﾝ!","3ﾗﾝﾎｰﾑﾗﾝ!","満塁ﾎｰﾑﾗﾝ!!","ﾌｫｱﾎﾞｰﾙ",
                                                                "ﾃﾞｯﾄﾞﾎﾞｰﾙ","アウト","三振","エラー","ﾊﾞﾝﾄ成功","犠牲フライ"};
        public static int[] EFFP_SHAKESTATE_TIME = new int[]{0,20};
        public static int[] EFFP_RESULTSLIDESTATE_TIME = new int[]{0,6};
        //プレイボール前の球場一周カメラ
        public static int[] STADIUMAROUND_CAMEARA_ANIME = new int[]{36,140,200,216};

        /// <summary>
        /// The last value, 120, is the frame count in the stadium state after which
        /// Update_p02_stadium may fire the crowd-leaving effect. That effect runs once, on frame
        /// 121.
        /// </summary>
        public static int[] STADIUMAROUND_BTM_ANIME = new int[]{36,70,100,120};

        private static Vector3D carShadowPos = new Vector3D();

        private static int[] INIT_CAMERA_POS = new int[2];
        public static Vector3D stdiumAroundPos = new Vector3D();
        private static int[] potisionPitcerSpos = new int[2];
        private static int[] screen_pos1 = new int[2];
        private static int[] screen_pos2 = new int[2];
        private static int[] moveDirectAry = new int[3];
        private static Vector3D nextPos = new Vector3D();

        private static int[] foulAddress = new int[2];
        private static int[] homeRunAddress = new int[2];
        public static int chLine_homeRun = 0;
        public static int chLine_homeRun2 = 0;

        /// <summary>
        /// The MATCHINFO_TYPE_ values are chained so each is one more than the previous, giving 0
        /// through 7. Inserting a type in the middle shifts every later value. MATCHINFO_MARGIN has
        /// the same number of rows, eight.
        /// </summary>
        public static int MATCHINFO_TYPE_CHANGEMODE = 0;
        public static int MATCHINFO_TYPE_PLAYERINFO = MATCHINFO_TYPE_CHANGEMODE + 1;
        public static int MATCHINFO_TYPE_FASTMODE = MATCHINFO_TYPE_PLAYERINFO + 1;
        public static int MATCHINFO_TYPE_MOVESCENE_MATCH = MATCHINFO_TYPE_FASTMODE + 1;
        public static int MATCHINFO_TYPE_MENU_FROM_MATCH = MATCHINFO_TYPE_MOVESCENE_MATCH + 1;
        public static int MATCHINFO_TYPE_MENU_FROM_DIGEST = MATCHINFO_TYPE_MENU_FROM_MATCH + 1;
        public static int MATCHINFO_TYPE_MOVESCENE_DIGEST = MATCHINFO_TYPE_MENU_FROM_DIGEST + 1;
        public static int MATCHINFO_TYPE_COACH_DIRECT = MATCHINFO_TYPE_MOVESCENE_DIGEST + 1;

        /// <summary>
        /// Camera move types. Init passes MATCHINFOTYPE_MANUAL to Change_cameraMoveType when the
        /// matching debug flag is set.
        /// </summary>
        public static int MATCHINFOTYPE_AUTO = 0;
        public static int MATCHINFOTYPE_MANUAL=1;


        public static int[] MATCHINFOFASTMODE_DATA = new int[]{1,6};
        public static int[][] MATCHINFO_MARGIN = new int[][]{new int[]{4,4,4,4},new int[]{4,4,4,4},new int[]{4,4,4,4},
                                                               new int[]{10,10,10,10},new int[]{4,4,4,4},new int[]{4,4,4,4},
                                                               new int[]{10,10,10,10},new int[]{10,10,10,10}
        };

        //cntinfo
        public static int[][] COUNTINFO_OFFPOS = new int[][]{new int[]{38,21},new int[]{45,14},new int[]{38,7},new int[]{31,14}};

        //digest
        public static int[] DIGEST_OFFPOS = new int[2];
        public static int[][] DIGEST_SITUATION_SCALE_ANIME = new int[][]{new int[]{5,100},new int[]{8,120},new int[]{2,100},new int[]{8,115},new int[]{30,100}};
        //digestresult
        public static Object[] digetResultObj = new Object[5];
        public static int[] DIGESTRESULTMSG_EFFARY = new int[4];
        //ミニゲーム開始時の球投写演出
        private static Vector3D firstCatchPos= new Vector3D();
        public static int[] BATTERINFO_ANIME = new int[]{-1,4,40,40,4};
        public static int[] PITCHERINFO_ANIME = new int[]{-1,10,40,10};
        //ベースオンボール等で、Barが使われなく、前回データを使ったほうがいい場合の画面遷移
        //BDR＝ballDataRecord
        public static string[] SAVE_BDR_PLACE_NAME = new string[]{"STEP_MAIN_P11_PITCHER_SETUP","STEP_MAIN_P12_BALL_RELEASE","STEP_MAIN_P13_CATCHER_CATCH","STEP_MAIN_P14_CATCHER_CATCH_BATTEROUT","STEP_MAIN_P15_CATCHER_CATCH_FOURBALL,STEP_MAIN_P17_CATCHER_CATCH_DEADBALL_GOBASE","STEP_MAIN_P16_CATCHER_CATCH_DEADBALL","STEP_MAIN_P20_MAIN_DEFFENCE","選手コール"};
        public static int GAME_INNING_SHORT_NUM = 6;
        public static string GAME_INNING_SHORT_STR = "６回制";
        /// <summary>
        /// Two match-length labels, for a six-inning game and a nine-inning game.
        /// </summary>
        public static string[] GAME_INNING_SHORT_STR2 = new string[]{"6回試合","9回試合"};
        /// <summary>
        /// Starts at the six-inning length before any match is set up. Update_p00_start calls
        /// Set_gameInningNum once for each new match.
        /// </summary>
        public static int GAME_INNING_NUM= GAME_INNING_SHORT_NUM;

        private static int[] DIGEST_BTMINFOPOS = new int[2];
        private static Vector<Player> joinPlayerList= new Vector<Player>();
        private static Vector<Player> joinBatterList= new Vector<Player>();
        private static Vector<Player> joinPitcherList= new Vector<Player>();
        private static Vector<PlayerData> joinPlayerDataList= new Vector<PlayerData>();
        private static Vector<PlayerData> joinBatterDataList= new Vector<PlayerData>();
        private static Vector<PlayerData> joinPitcherDataList= new Vector<PlayerData>();
        private static Vector<PlayerData> matchEndInfo_pitcherDataList= new Vector<PlayerData>();

public static  int[] DIGESTSCENEMSG_BATTER_RATE = new int[]{10,10,10,40,10};//mic5 ノーマル、よく打ちそう、よくフォアボールを選び、

public static  String[] DIGESTSCENEMSG_BATTER2 = new String[]{"きっと打ってくれるはずです!","みんなで応援しましょう!","ここは得点したいですね!","期待しましょう!!","練習の成果を見せましょう!",
                                                               "フレーフレー<0>!","監督、指示をお願いします!","めざせホームラン!","頑張ってもらいましょう!","私達の力を見せつけましょう!","ヒットを繋げたいですね!"};
/// <summary>
/// Cheer lines for the pitching side. The &lt;0&gt; token that appears in some entries is a
/// placeholder slot inside the text.
/// </summary>
public static  String[] DIGESTSCENEMSG_PITCHER1 = new String[]{"きっと守ってくれます!","びしっと抑えましょう!","ファイトです!!",
                                                               "ここはふんばりどころですよ!","<0>選手にまかせましょう!!","フレーフレー<0>!","<0>選手ならやってくれます!",
                                                               "ここで守り切れたらかっこいいですね!","監督、指示をお願いします!","勝敗を見守りましょう。","「バッチ来い」の精神です!",
                                                                "<0>選手、ガンバ!"

};
private static Vector<int[]> digestSceneMsgList = new Vector<int[]>();

//アニメーション座標 ゲット時ハートの〜
public static readonly int[] ANIME_GETSCORE_SCORE_BOARD_CHARAICON= new int[]{4,6,10,12,22};
/// <summary>
/// The third value is derived from the last frame of the character icon animation: 17 + 22 * 1 + 1
/// = 40. This makes that step begin one frame after the icon animation's final step.
/// </summary>
public static readonly int[] ANIME_GETSCORE_SCOREBOARD = new int[]{10,17,17+(ANIME_GETSCORE_SCORE_BOARD_CHARAICON[ANIME_GETSCORE_SCORE_BOARD_CHARAICON.Length-1]*1)+1};

        //野次の種類
        public static int[] ASSISTSEAT_TIME = new int[]{-1,6,-1,6};
        public static int[] ASSISTCHEER_JUMP_ANIME = new int[]{4,6,10,32};
        public static int[] ASSISTCHEER_JUMP_ANIME_MINI = new int[]{4,6,10,18};
        public static int[] ASSISTCHEER_BONUS_ANIME = new int[]{12,32,36,51};
        /// <summary>
        /// Takes the final frame of each jump animation, so the array works out to {-1, -1, 32, 18,
        /// -1}. Editing either jump table therefore also changes these times.
        /// </summary>
        public static int[] ASSISTCHHER_TIME = new int[]{-1,-1,ASSISTCHEER_JUMP_ANIME[ASSISTCHEER_JUMP_ANIME.Length-1],
                                                            ASSISTCHEER_JUMP_ANIME_MINI[ASSISTCHEER_JUMP_ANIME_MINI.Length-1],-1};
        //ゲット一定値、対戦相手により増減する値、ほかのゲットからのpiloAssist変換時のボーナス
        //野球用　[状態][{ブーイング時、アゲアゲ時、f時相手、勝ち時、負け時、時間補正}]　
        public static int[][] ASSIST_CHEER_GETASSIST_DATA = new int[][]{new int[] {0,80,20,0,0,0},new int[] { 0,0,38,50,10,2}};
        /// <summary>
        /// Sized from the row length of ASSIST_CHEER_GETASSIST_DATA, which is six columns. If
        /// columns are added to that table, this array grows with it.
        /// </summary>
        public static int[] ASSIST_CHEER_GETASSIST_ARY = new int[ASSIST_CHEER_GETASSIST_DATA[0].Length];

        //cheerFukidashi
        public static string[][] ASSIST_CHEER_FUKIDASHI = new String[][]{new String[]{"ﾅｲｽﾌﾟﾚｰ!","やったー!","ｺﾞｰｺﾞｰ!","ｵｰｵｵ ｵｰｵｵ ｵｰｵｵｵｰ","ヘイ!ヘイ!ヘイ!","イエーイ!" ,"ナイスバッチ!"},  //1
                                                                        new String[]{"ﾄﾞｯｶﾝﾄﾞｯｶﾝ!","やったー!" ,"<1>ｽﾃｷ～!!","ヘイ!ヘイ!ヘイ!","ﾅｲｽﾎｰﾑﾗﾝ!","ナイスバッチ!!"},                //2
                                                                        new String[]{"ﾌﾚｰﾌﾚｰ!","ｺﾞｰｺﾞｰ!","ナイス選球眼","ﾅｲｾﾝ!"},                                                   //3
                                                                        new String[]{"やったー!","ｺﾞｰｺﾞｰ!","ヘイ!ヘイ!ヘイ!","ｵｰｵｵ ｵｰｵｵ ｵｰｵｵｵｰ"},                                  //4
                                                                        new String[]{"がんばれ<1>!","押せ押せ<1>!","打て打て<1>!",
                                                                                    "かっとばせ!<1>!","ﾌﾚｰ!ﾌﾚｰ!<1>!","頑張れ<0>!"},                                      //5
                                                                        new String[]{"やったー!","ｺﾞｰｺﾞｰ!","ｵｰｵｵ ｵｰｵｵ ｵｰｵｵｵｰ","ヘイ!ヘイ!ヘイ!","イエーイ!" ,"ナイスピッチ!"},  //6
        };




        /// <summary>
        /// Creates the single instance and runs Init on the first call only; later calls return the
        /// same object without re-initializing it. Update_p00_start calls Init again directly when
        /// it needs to reset state for a new match.
        /// </summary>
        public static GameManager GetInstance(){
            if (instance == null){
                instance = new GameManager();
                instance.Init();
            }
            return instance;
        }

        /// <summary>
        /// Replaces every working array and list with a fresh one, so calling it again discards the
        /// previous teams, balls, scores and records. After it runs, teams_ is empty, so Draw's
        /// team loop does nothing until Update_p00_start creates the two teams.
        /// </summary>
        public void Init(){

            apdat_ = AppData.GetInstance();
            udat_ = UserData.GetInstance();
            canvas_ = Canvas.GetInstance();
            view_ = GameView.GetInstance();

            digestMsgManager_ = DigestMsgManager.GetInstance();

            // paramI_ is the shared state array. Index 0 holds the state id that Update dispatches
            // on, index 1 counts frames and is advanced in Update_common, and indices 32 and 33
            // hold the crowd sizes for teams 0 and 1.
            paramI_ = new int[PARAMI_MAX];

            // Set to -1 rather than 0, so it does not start out as a valid list index.
            paramI_[PARAMI_SCRIPT_INSERTINDEX] = -1;
            teams_ = new Team[0];

            positionPos_ = new Vector3D[0];
            ballList_=new Vector<Ball>();
            refereeList_=new Vector<Player>();
            carList_=new Vector<Player>();
            // One flag per base, indexed in the same order as BASE_NAME.
            isBaseOn_= new bool[4];
            count_ = JTool.MakeArray<int[][]>(new int[]{2,3});
            // Laid out as [t][inning][team]. Update_p00_start zeroes every entry in this order,
            // with the team index last.
            score_ = JTool.MakeArray<int[][][]>(new int[]{2,SCORE_INNING_MAX,2});
            digestP_ = new int[21];
            digestBall_ = new Ball();
            digestResultMsgList_ = new Vector<int[]>();
            digestResultMsgListStock_ = new Vector<int[]>();
            batterResultP_ = new int[17];
            bin_matchData_ = new byte[2][];
            // BATTINGRECORD_NUM_MAX records, each holding seven rows of five values. Each record
            // has a matching position vector in battingDispRecord_ballPos_, filled in just below
            // so that no slot is null.
            battingDispRecord_ = JTool.MakeArray<int[][][]>(new int[]{BATTINGRECORD_NUM_MAX,7,5});
            battingDispRecord_ballPos_ =new Vector3D[BATTINGRECORD_NUM_MAX];
            for(int i = 0;i < battingDispRecord_ballPos_.Length;i++){
                battingDispRecord_ballPos_[i] = new Vector3D();
            }
            script_ = new Vector();

            effP_ = new int[7];
            digestEffList_=new Vector<int[]>();
            stockScoreList_=new Vector<int[]>();

            gameManager_effect_=new Vector<int[]>();

            // Puts the state back to 0, so the next Update runs Update_p00_start. Because
            // Update_p00_start itself calls Init, it must set the state again before returning,
            // and it does.
            ChangeState(0);
            ChangeDispLogState(0);
            ChangeDigestState(0);

            // Marks column 1 of every row in the first batting record with -1. The other records
            // keep their zero values.
            for(int i = 0;i < battingDispRecord_[0].Length;i++){
                battingDispRecord_[0][i][1]=-1;
            }
            digestMsgManager_.Init();

            //Debug
            if(MyConfig.DEBUG_CHMODE_MATCH_CAMEA_NOTAUTO){
                Change_cameraMoveType(MATCHINFOTYPE_MANUAL);
            }
        }

        /// <summary>
        /// Order matters here. First the optional debug position reload, then the script queue.
        /// While script_ holds entries, Update returns before Update_common, so no counters advance
        /// and no balls or referees move. After that, a single state handler runs. States 1 and 3
        /// have empty handlers, and values above 10 run nothing beyond Update_common.
        /// </summary>
        public void Update(){
            if(MyConfig.DEBUG_CHMODE_MATCH_POSITION && apdat_.map_ != null){
                try{
                    // Debug-only reload of the field positions. Any exception thrown here is
                    // swallowed so the frame can continue.
                    Map.SetPositionPos();
                    Set_positionPos();
                }catch(Exception){}
            }
            Script();
            if(script_.Size() > 0){
                return;
            }
            // Runs before the state handler, so each handler sees paramI_[1] after this frame's
            // increment. That is why the state 5 checks compare against 1.
            Update_common();
            if(paramI_[0] == 0){
                Update_p00_start();
                return;
            }
            if(paramI_[0] == 1){
                Update_p01_battlePic();
                return;
            }
            if(paramI_[0] == 2){
                Update_p02_stadium();
                return;
            }
            if(paramI_[0] == 3){
                Update_p03_edit();
                return;
            }
            if(paramI_[0] == 4){
                Update_p04_preStart();
                return;
            }
            if(paramI_[0] == 5){
                // On the frame where the counter reads 1, the referee message is added. On that
                // same frame, Update_p10_playball calls the referee. From frame 40 onward,
                // playball returns true and the match moves to state 6.
                if(paramI_[1] == 1){
                    digestMsgManager_.AddMsg_referee(0);
                }
                if(Update_p10_playball()){
                    ChangeState(6);
                }
                return;
            }
            if(paramI_[0] == 6){
                Update_p11_matchMain();
                return;
            }
            if(paramI_[0] == 7){
                Update_p50_miniGame_init();
                return;
            }
            if(paramI_[0] == 8){
                Update_p51_miniGame_main();
                return;
            }

            if(paramI_[0]==9){
                Update_p60_chFence_init();
                return;
            }
            if(paramI_[0] == 10){
                Update_p61_chFence_main();
                return;
            }
        }
        /// <summary>
        /// Draws the map first, then draws more depending on the state. In states 5 and 6, teams,
        /// balls and referees are drawn only in the non-static pass. State 8 draws carList_ entries
        /// as cars, and state 10 draws the same list as players, and both of these draw whatever
        /// the isStaticRender flag says. Every other state draws only the map.
        /// </summary>
        public void Draw(Graphics g,bool isStaticRender){

            /**static**/
            if(apdat_.map_ != null){
                apdat_.map_.Draw(g,isStaticRender);
            }

            if(IsState(5) || IsState(6)){

                if(!isStaticRender){
                    for(int i = 0;i < teams_.Length;i++){
                        teams_[i].Draw(g);
                    }
                    for(int i = 0;i < ballList_.Size();i++){
                        Ball tBall = ballList_.ElementAt(i);
                        tBall.Draw_insert(g, false);
                    }
                    for(int i = 0;i < refereeList_.Size();i++){
                        Player referee = refereeList_.ElementAt(i);
                        referee.Draw_referee_insert(g);
                    }
                }
            }else if(paramI_[0] == 8){
                for(int i = 0;i < carList_.Size();i++){
                    Player tCar = carList_.ElementAt(i);
                    tCar.Draw_car_insert(g);
                }
            }else if(paramI_[0] == 10){
                for(int i = 0;i < carList_.Size();i++){
                    Player tPlayer = carList_.ElementAt(i);
                    tPlayer.Draw_insert(g, false,true);
                }
            }
        }
        //メインスクリプトに滞在するとき、常に実行したい処理を置いておく
        public void Update_common(){
            paramI_[1]++;
            paramI_[3]++;
            paramI_[11]++;
            Update_gameManager_effect();
            // The coach-direct counter advances only on frames where the match scene shows the
            // touch button.
            if(Is_matchScene_dispTouchButton()){
                paramI_[PARAMI_COACHDIRECT_CNT]++;
            }
            if(paramI_[16] > 0){
                // paramI_[17] moves by one per frame: toward 5 while paramI_[16] is positive, and
                // back toward 0 otherwise. Starting from 0, it reaches 5 after five frames and
                // then holds there.
                paramI_[17] = AppData.ClampMax(paramI_[17] + 1,5);
            }else{
                paramI_[17] =AppData.ClampMin(paramI_[17] - 1,0);
            }
            // Counts down by one per frame and stops at 0.
            if(paramI_[15] > 0){
                paramI_[15]--;
            }
            //ステップ開始からの時間
            paramI_[24]++;
            // When paramI_[23] is 1, a logo of type paramI_[25] is showing. Type 4 additionally
            // spawns an effect burst on its first counted frame, when paramI_[24] is 1.
            if(paramI_[23] == 1){
                if(paramI_[25] == 4 &&
                    paramI_[24] == 1){
                    //効果演出
                    int margin = 3;
                    int spaceX = 16;
                    int spaceY = 10;
                    int divNumX = 10;
                    int divNumY = 8;
                    // The burst area is a 10 by 8 grid of 16 by 10 cells, centered horizontally on
                    // screen and 20 pixels above the vertical center. Each returned cell index i
                    // is split into column i % 10 and row i / 10. For example, index 23 gives
                    // column 3, row 2.
                    Vector<int> posAryList = GameUtil.Get_notOverLapPosList(null,divNumX,divNumY,margin,3);
                    int gameAreaWidth = spaceX*divNumX;
                    int gameAreaHeight = spaceY*divNumY;
                    int gameAreaCenterX = view_.GetGameWidth()/2;
                    int gameAreaCenterY = view_.GetGameHeight()/2 - 20;
                    for(int i = 0;i < posAryList.Size();i++){
                        int serchPos = posAryList.ElementAt(i);
                        // Maps column 0 to the grid's left edge and column 9 to the right edge
                        // minus one cell, then adds half a cell to land on the cell's center. With
                        // a linear mapping on a 240-wide screen, column 3 becomes 40 + 48 + 8 =
                        // 96.
                        int screenX=GameUtil.RateConvert(serchPos%divNumX,0,divNumX-1,gameAreaCenterX-gameAreaWidth/2,gameAreaCenterX + gameAreaWidth/2 - spaceX,true) + spaceX/2;
                        int screenY=GameUtil.RateConvert(serchPos/divNumX,0,divNumY-1,gameAreaCenterY-gameAreaHeight/2,gameAreaCenterY + gameAreaHeight/2 - spaceY,true) + spaceY/2;
                        // Staggers the effects so the i-th one waits 10 + 12 * i, which means the
                        // third effect starts after 34.
                        int wait = 10 + 12*i;
                        Add_gameManager_effect(0,wait,10,screenX,screenY);
                    }
                    // The same sound id 36 is played as a sound effect during a digest and as a
                    // jingle otherwise.
                    if(IsDigest()){
                        apdat_.PlaySe(36);
                    }else{
                        apdat_.PlayJingle(36);
                    }
                }
                if(paramI_[24] >= DISPLOGOTIME[paramI_[25]]){
                    ChangeDispLogState(0);
                }
            }
            // Balls and referees are updated every frame in every state that reaches this point,
            // even in states where Draw does not show them.
            for(int i = 0;i < ballList_.Size();i++){
                Ball tBall = ballList_.ElementAt(i);
                tBall.Update(true);
            }
            for(int i = 0;i < refereeList_.Size();i++){
                Player referee = refereeList_.ElementAt(i);
                referee.Update_referee();
            }
            Update_playerInfo();
            if(MyConfig.DEBUG_CHMODE_MATCH_DISP_DIGESTMSG && apdat_.frmBaseballMatch_.state_ != 23){
                Update_digestResultMsg(false);
            }
        }

        //試合開始時に１回実行
        public void Update_p00_start(){
            // The team data is read before Init. Init resets the state to 0, so the ChangeState
            // calls near the end of this method decide which state follows.
            var teamDatas = udat_.Get_matchTeamDatas();
            /*管理オブジェクト*/
            Init();
            CreateMap();
            /*描画座標*/
            GameCamera.camera_pos.Set(Get_cameraInitPos());
            for(int t = 0;t < score_.Length;t++){
                for(int i = 0;i < score_[t].Length;i++){
                    for(int teamIndex = 0;teamIndex < score_[t][i].Length;teamIndex++){
                        score_[t][i][teamIndex] = 0;
                    }
                }
            }
            /*チーム*/
            teams_ = new Team[2];
            // Team slot i is built from teamDatas[i].id_. StartMatch is called for the teams only
            // after both have been created.
            for(int i = 0;i < teams_.Length;i++){
                int teamIndex = i;
                int teamDataIndex = teamDatas[teamIndex].id_;
                teams_[teamIndex] = new Team();
                teams_[teamIndex].Init(teamIndex,teamDataIndex);
            }
            /*試合特別データ入れ込み*/
            for(int i = 0;i < teams_.Length;i++){
                teams_[i].StartMatch();
            }


            //カスタマー構築式
            for(int t = 0;t < 2;t++){
                TeamData teamData = teamDatas[t];
                paramI_[32+t] = 0;
                int customerCnt = 0;
                if(t==0){
                    // 選手人気によるボーナス
                    int playerHope = udat_.Get_teamParam(6);
                    // 選手発言イベントによるボーナス
                    int pilotAssistSum = udat_.Get_sumAssist();
                    // Home crowd example: a popularity of 1000 and an assist sum of 50 give 1000 +
                    // 50 * 20 / 100 = 1010.
                    customerCnt = playerHope + pilotAssistSum * 20 / 100;

                    // 相手の戦力値によるボーナス
                    int warPotential = teams_[1].GetTeamData().Get_warPotential();
                    // The opponent's war potential scales the crowd from 0.8 times at 0 up to 2.5
                    // times at 1000. At 500 the factor is 1.65, so 1010 becomes 1666, and the
                    // result is then raised to at least 20.
                    float warBonusAddRate = GameUtil.RateConvert(warPotential, 0, 1000, 0.8F, 2.5F, true);
                    customerCnt = (int)(customerCnt * warBonusAddRate);
                    customerCnt = AppData.ClampMin(customerCnt,20);

                    //ランダム動員
                    float randomBonusAdd = GameUtil.RateConvert(playerHope, 0, 5000, 0.1F, 0.05F, true);
                    int randomBonusMargin = (int)(customerCnt*randomBonusAdd);
                    customerCnt += GameUtil.Random(randomBonusMargin*2) - randomBonusMargin;

                    if(MyConfig.DEBUG_CHMODE_MATCH_CUSTOMER1 != -1){
                        customerCnt = MyConfig.DEBUG_CHMODE_MATCH_CUSTOMER1;
                    }
                }else{
                    // 戦力値によるボーナス
                    int warPotential = teamData.Get_warPotential();
                    // The away crowd starts from the team data's stored paramI_[7] value and is
                    // spread by 20 percent either way. For example, 500 moves by roughly plus or
                    // minus 100.
                    customerCnt = teamData.paramI_[7];
                    float randomBonusAdd = 0.2F;
                    int randomBonusMargin = (int)(customerCnt*randomBonusAdd);
                    customerCnt += GameUtil.Random(randomBonusMargin*2) - randomBonusMargin;
                    if(MyConfig.DEBUG_CHMODE_MATCH_CUSTOMER2 != -1){
                        customerCnt = MyConfig.DEBUG_CHMODE_MATCH_CUSTOMER2;
                    }
                }
                // Team t's crowd is stored in paramI_[32 + t], so team 0 uses index 32 and team 1
                // uses index 33.
                paramI_[32+t] = customerCnt;
                if(t==1){
                    // The opponent's assist value is its base value plus Random(40) - 20, then
                    // clamped to the range 0 to 100.
                    int assistValue = teamData.xls_baseAssistValue_ + GameUtil.Random(40) - 20;
                    assistValue = AppData.Clamp(assistValue,0,100);
                    paramI_[PARAMI_ASSISTVALUE2] = assistValue;

                    
                    // If PARAMI_CUSTOMERNUM2 is below the home crowd, the opponent data's
                    // paramI_[7] grows by 20 percent of PARAMI_CUSTOMERNUM2, and by at least 20.
                    // This raises the base that the away-crowd step reads the next time it runs.
                    if(paramI_[PARAMI_CUSTOMERNUM2] < paramI_[32]){
                        int plus=AppData.ClampMin(paramI_[PARAMI_CUSTOMERNUM2] * 20/ 100,20);
                        teamData.paramI_[7] +=  plus;
                    }

                }
            }

            Set_gameInningNum();

            /*応援コメント*/
            
            Init_assistCheer();
            apdat_.RemoveEffect();
            // State 4 is the default. Unless DEBUG_GAMEMODE_NOT_STADIUM is set, the stadium
            // flyover, state 2, replaces it. The minigame and fence debug flags then override in
            // turn, so the last flag that is set wins.
            ChangeState(4);

            if(MyConfig.DEBUG_GAMEMODE_NOT_STADIUM == false){
                ChangeState(2);
            }


            if(MyConfig.DEBUG_GAMEMODE_MINIGAME){
                ChangeState(7);
            }


            if(MyConfig.DEBUG_GAMEMODE_CHECK_FENCE){
                ChangeState(9);
            }

            if(MyConfig.DEBUG_CHMODE_MATCH_CH_INNING != -1){
                // The debug inning value is one-based, so 1 is subtracted before it is passed to
                // Set_inning.
                Set_inning(true,MyConfig.DEBUG_CHMODE_MATCH_CH_INNING - 1);
                Set_inning(false,MyConfig.DEBUG_CHMODE_MATCH_CH_INNING - 1);
            }

            if(MyConfig.DEBUG_CHMODE_MATCH_CH_INNINGTERN != -1){
                Set_inningTern(true,MyConfig.DEBUG_CHMODE_MATCH_CH_INNINGTERN);
                Set_inningTern(false,MyConfig.DEBUG_CHMODE_MATCH_CH_INNINGTERN);
            }
            if(MyConfig.DEBUG_CHMODE_MATCH_CH_SCORE1 != -1){
                // Sets both the real score and the displayed score, so the scoreboard matches from
                // the first frame.
                SetScore(0,0,MyConfig.DEBUG_CHMODE_MATCH_CH_SCORE1);
                SetDispScore(0,0,MyConfig.DEBUG_CHMODE_MATCH_CH_SCORE1);
            }
            if(MyConfig.DEBUG_CHMODE_MATCH_CH_SCORE2 != -1){
                SetScore(0,1,MyConfig.DEBUG_CHMODE_MATCH_CH_SCORE2);
                SetDispScore(0,1,MyConfig.DEBUG_CHMODE_MATCH_CH_SCORE2);
            }
        }

        /// <summary>
        /// Rebuilds and restarts only team 0, because both loops break at i equal to 1. Team 1, the
        /// scores and all other state are kept. If teams_ is still empty, neither loop runs and
        /// nothing changes.
        /// </summary>
        public void Update_p00_reStart_fromStartEdit(){
            /*チーム*/
            var teamDatas = udat_.Get_matchTeamDatas();
            for(int i = 0;i < teams_.Length;i++){
                if (i != 0)
                    break;
                int teamIndex = i;
                int teamDataIndex = teamDatas[teamIndex].id_;
                teams_[teamIndex]= new Team();
                teams_[teamIndex].Init(teamIndex,teamDataIndex);
            }
            /*試合特別データ入れ込み*/
            for(int i = 0;i < teams_.Length;i++){
                if(i != 0)
                {
                    break;
                }
                teams_[i].StartMatch();
            }

        }
        public void Update_p01_battlePic(){
        }
        public void Init_p02_stadium(){
            // Places the camera at the first flyover point, the same position that segment 0 of
            // Update_p02_stadium holds.
            Vector3D cameraCoodinate = Get_stadiumAround_cameraPos(0);
            GameCamera.camera_pos.Set(cameraCoodinate);
        }
        /// <summary>
        /// STADIUMAROUND_CAMEARA_ANIME holds cumulative frame limits for the flyover. The loop
        /// picks the first limit above paramI_[1], or the last index, and sets cnt to the frames
        /// into that segment. For example, at frame 100 the limit 140 matches, giving segment 1
        /// with cnt = 100 - 36 = 64.
        /// </summary>
        public void Update_p02_stadium(){
            form.SubForm.UpdateEffect();
            int tern = 0;
            int cnt = 0;
            for(int i = 0;i < STADIUMAROUND_CAMEARA_ANIME.Length;i++){
                if(paramI_[1] < STADIUMAROUND_CAMEARA_ANIME[i] || i == STADIUMAROUND_CAMEARA_ANIME.Length-1){
                    tern = i;
                    cnt = i == 0?paramI_[1]:paramI_[1]-STADIUMAROUND_CAMEARA_ANIME[i-1];
                    break;
                }
            }
            //人が離れていくエフェクト
            int releasePlayer = 0;
            bool releasePlayerFlag = false;
            if(paramI_[1] >= STADIUMAROUND_BTM_ANIME[STADIUMAROUND_BTM_ANIME.Length - 1]){
                if(paramI_[32] > paramI_[PARAMI_CUSTOMERNUM2]){
                    releasePlayer = paramI_[1] - STADIUMAROUND_BTM_ANIME[STADIUMAROUND_BTM_ANIME.Length - 1];
                    if(releasePlayer == 1){
                        releasePlayerFlag=true;
                    }
                }
            }
            if(releasePlayerFlag){
                int rel = 1;
                int relType =(rel > 5)?3:4;
                int addY = 20;
                for(int i = 0;i < rel;i++){
                    int statecnt=28;
                    int varType=0;
                    int posX=view_.GetGameWidth()/2-82+3-4;
                    int posY=204;
                    SubForm.AddEffectVStop(30,posX,posY,0,statecnt,varType);
                    udat_.Add_teamParam(1,1);
                }
                apdat_.PlaySe(1);
            }
            //BOARD CHEER
            if(tern == 1 && cnt == 1){
                apdat_.PlaySe(48);
            }
            if(tern == 0){
                Vector3D pos = Get_stadiumAround_cameraPos(0);
                GameCamera.camera_pos.Set(pos);
            }else if(tern == 1){
                Vector3D basePos = Get_stadiumAround_cameraPos(0);
                float baseX = basePos.x_;
                float baseY = basePos.y_;
                Vector3D endPos = Get_stadiumAround_cameraPos(1);
                float endX = endPos.x_;
                float endY = endPos.y_;
                // Segment 1 pans from the first camera point to the second over 140 - 36 = 104
                // frames. At cnt 64, the camera is about 62 percent of the way along. Segments 2
                // and 3 hold the camera at the second point.
                int finmax = STADIUMAROUND_CAMEARA_ANIME[tern] - STADIUMAROUND_CAMEARA_ANIME[tern-1];
                float targetX = GameUtil.RateConvert(cnt,0,finmax,baseX,endX,true);
                float targetY = GameUtil.RateConvert(cnt,0,finmax,baseY,endY,true);
                GameCamera.camera_pos.Set(targetX,targetY,0);
            }else{
                Vector3D pos = Get_stadiumAround_cameraPos(1);
                GameCamera.camera_pos.Set(pos);
            }

            // At frame 216 the flyover ends: the state moves to pre-start, the camera returns to
            // its match position, and sub-form 43 is pushed.
            if(paramI_[1] >= STADIUMAROUND_CAMEARA_ANIME[STADIUMAROUND_CAMEARA_ANIME.Length - 1]){
                ChangeState(4);

                //camera
                GameCamera.camera_pos.Set(Get_cameraInitPos());
                form.SubForm subform = new  form.SubForm(43);
                apdat_.Push(subform);
            }
        }
        public void Update_p03_edit(){
        }
        /// <summary>
        /// Starts the match and moves to playball within a single frame.
        /// </summary>
        public void Update_p04_preStart(){
            StartMatch();
            ChangeState(5);
        }
        /// <summary>
        /// Calls the referee on the state's first counted frame and reports completion from frame
        /// 40 onward. Update then switches to state 6.
        /// </summary>
        public bool Update_p10_playball()
        {

            if (paramI_[1] == 1)
            {
                Call_referee(3, Map.POSITION_BASEPOS[1]);
            }else if(paramI_[1] >= 40)
            {
                return true;
            }
            return false;
        }
    }
}
