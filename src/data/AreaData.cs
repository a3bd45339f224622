/*
 * Holds one area record parsed from a tab-separated line, and static helpers that work over all
 * areas held in main.AppData. Setting picks the special all, world and user areas by flag bits.
 * Get_nameValueDisRate_value scales a value by the distance between two areas. Get_order ranks the
 * player's team within one area or the whole country, comparing its strength with a table built
 * from school counts and the strongest rival. The static apdat_, udat_ and gameManager_ are filled
 * by the constructors, so an instance must exist before the static methods run.
 */
using System;

using java.lang;
using java.util;
using bririlin;
using bririlin.unity;
using bririlin.unity.util;
using game;

namespace data{
    public class AreaData : BaseData{
        public const int FLAG_TEST_INITAREA = 1;
        public const int FLAG_AREA_ALL = 2;
        public const int FLAG_AREA_WORLD = 4;
        public const int FLAG_AREA_USERAREA = 8;
        public const int FLAG_INIT_SELECTABLE = 16;

        /// <summary>
        /// Shared by all AreaData instances; each constructor overwrites them with the same
        /// singletons, and Setting and Get_order read them.
        /// </summary>
        public static main.AppData apdat_ = null;
        public static game.UserData udat_ = null;
        public static game_baseball.GameManager gameManager_ = null;

        public AreaData(){
            apdat_ = main.AppData.GetInstance();
            udat_ = game.UserData.GetInstance();
            gameManager_ = game_baseball.GameManager.GetInstance();
        }
        public AreaData(String src){ 
            apdat_ = main.AppData.GetInstance();
            udat_ = game.UserData.GetInstance();
            gameManager_ = game_baseball.GameManager.GetInstance();
            Load(src);
        }
	
        //分布均等度,強豪出現度
        private static int[][] AREAORDER_DATA = new int[][]{
            new int[]{100, 300, 0},		//参考値
            new int[]{100, 300, 0},		//基本
            new int[]{ 70, 150,30},
            new int[]{ 50, 100,45},
            new int[]{ 30,  50,60},
            new int[]{ 10,  30,75},
            new int[]{ -1,  10,90},
            new int[]{ -1,   5,95},
            new int[]{ -1,   3,100},
            new int[]{ -1,   2,105},
            new int[]{ -1,   1,110}
        };
        //[分母, 最弱]
        //1:最弱基準, 2:分母
        //研究開発戦力	基準強豪度から最大所属対象戦力を%で指定 コレでその戦力より強いチームが出てくる
        //研究開発戦力	作る%の戦力のチームが基準
        private static Vector<TeamData> teamDataList_ = new Vector<TeamData>();
   
        public String name_ = null;			
        /// <summary>
        /// Distance from this area to each other area, indexed by the other area's id_, parsed from
        /// an &amp;-separated column.
        /// </summary>
        public int[] dis_ = null;
        public int newGame_dispRank_ = 0;
        public String newGame_comment_ = null;
        public int schoolNum_ = 0; //学校数
        public int entryBandIndex_ = 0;   //下限を入れる全国大会
        public int[] team_warPotentialDistribute_ = null; 
        public String nameStr_en;

        public static AreaData data_allArea;
        public static AreaData data_worldArea;
        public static AreaData data_userArea;

        /// <summary>
        /// Scratch table for Get_order, allocated once with one row per AREAORDER_DATA row and two
        /// columns: [0] strength threshold, [1] school count.
        /// </summary>
        private static int[][] areaOrderAry;
        
        public void Load(String src){
            int p = 0;
            // Columns in order: id, name, &-separated distances, display rank, comment, school
            // count, entry band index, &-separated strength distribution, English name, flags; a
            // line with fewer columns throws when sa runs out.
            String[] sa = StringUtil.Split(src, "\t");
            id_ = JInteger.ParseInt(sa[p++]);                //01
            name_                 = sa[p++];
            dis_                  = StringUtil.SplitIntegers(sa[p++], "&");
            newGame_dispRank_     = JInteger.ParseInt(sa[p++]);
            newGame_comment_      = sa[p++];
            schoolNum_            = JInteger.ParseInt(sa[p++]);
            entryBandIndex_       = JInteger.ParseInt(sa[p++]);
            team_warPotentialDistribute_ = StringUtil.SplitIntegers(sa[p++], "&");
            nameStr_en            = sa[p++];
            flag_                 = JInteger.ParseInt(sa[p++]); 
        }  

	
        //セッティング
        public static void Setting(){
            // Cleared first so an area that lost its flag is not kept; if several areas carry the
            // same flag, the last one in apdat_.areaData_ wins.
            data_allArea = null;
            data_worldArea = null;
            data_userArea = null;
            for(int i = 0; i < apdat_.areaData_.Length; i ++) {
                AreaData d = apdat_.areaData_[i];
                if(BitUtil.Check(d.flag_, AreaData.FLAG_TEST_INITAREA)){
                }
                if(BitUtil.Check(d.flag_, AreaData.FLAG_AREA_ALL)){
                    data_allArea = d;
                }
                if(BitUtil.Check(d.flag_, AreaData.FLAG_AREA_WORLD)){
                    data_worldArea = d;
                }
                if(BitUtil.Check(d.flag_, AreaData.FLAG_AREA_USERAREA)){
                    data_userArea = d;
                }
            }
        }
        public void NewGame() {
            Init();
        }
        public void Init() {
        }
	
        public void ChangeState(int nextState) {
            state_ = nextState;
            stateCnt_ = 0;
        }

        //エリア入替:○-□間は基礎要素値Nに対し「○-□間の距離によって何倍化するか」を返す
        public int Get_nameValueDisRate_value(AreaData toAreaData, int baseNameValue){
            // Looks up the distance to toAreaData by its id_, passes it to RateConvert with the
            // bounds 0–15 and 1–30, then multiplies the returned factor by baseNameValue; the cast
            // truncates toward zero.
            int dis = dis_[toAreaData.id_];
            float rate = game_soccer.GameUtil.RateConvert(dis, 0f, 15f, 1f, 30f, true);
            return (int)(rate * baseNameValue);
        }

        //エリアの格順取得
        public static int Get_order(int areaId){
            //全国の学校数取得
            if(teamDataList_.Size() > 0){
                // teamDataList_ is static and is emptied at the start of each call before being
                // refilled.
                teamDataList_.RemoveAllElements();
            }
            if(areaOrderAry == null){
                areaOrderAry = JTool.MakeArray<int[][]>(new int[]{AREAORDER_DATA.Length, 2});
            }
            // With areaId -1 this sums schoolNum_ over every area record, including the all and
            // world records; otherwise only the matching area counts.
            int areaSchoolNum = 0;		//学校の総数
            for(int i = 0; i < apdat_.areaData_.Length; i ++) {
                AreaData cnAreaData = apdat_.areaData_[i];
                if(areaId == -1 || areaId == cnAreaData.id_) {	//ワールドか指定エリア
                    areaSchoolNum += cnAreaData.schoolNum_;
                }
            }
		
            // The strongest rival sets the scale; the user's own team is skipped so it is not
            // measured against itself. With -1, rivals are teams outside the world area, so
            // Setting must have run first to fill data_worldArea.
            int mostWarPotential = 0;		//ワールドかエリアでもっとも高い野球部強さチームの強さ
            for(int i = 0; i < apdat_.teamData_.Length; i++) {
                TeamData teamData = apdat_.teamData_[i];
                if(teamData.id_ == udat_.Get_myTeamData().id_){
                    continue;
                }
                if(((areaId == -1 && teamData.Get_belongArea() != data_worldArea.id_) || 	//全国指定ならワールド以外所属のチーム
                    areaId == teamData.Get_belongArea())) {								//エリア指定なら該当チームは指定エリア所属
                    teamDataList_.Add(teamData);
                    if(teamData.Get_warPotential() > mostWarPotential) {
                        mostWarPotential = teamData.Get_warPotential();
                    }
                }
            }
		
            //格順テーブルを作る
            for(int i = areaOrderAry.Length - 1; i >= 0; i--) {
                // Row columns: [0] percent of all schools, or -1 to use the fixed count; [1] fixed
                // school count; [2] percent of the strongest rival's potential.
                int schoolRate = AREAORDER_DATA[i][0];
                int schoolMin = AREAORDER_DATA[i][1];
                int warPotentialRate = AREAORDER_DATA[i][2];
			
                //学校の総数と学校数設定値から最低隈校数取得
                int schoolTotalNum = schoolMin;
                // Example: 1000 schools with row 2 (70, 150) gives 700 schools; a -1 row keeps its
                // fixed count, such as 10.
                if(schoolRate != -1) {
                    int schoolMin2 = areaSchoolNum * schoolRate / 100;	//学校総数/分母
                    schoolTotalNum = schoolMin2;
                    // Rows are filled from the last one upward, so row i+1 is already set here; a
                    // proportional count below the next row's count is raised to it.
                    if(i + 1 < areaOrderAry.Length - 1 && schoolTotalNum < areaOrderAry[i + 1][1]) {
                        //実学校数の少なさに比例値が届かないとき最低値を比例値にする
                        schoolTotalNum = areaOrderAry[i + 1][1];
                    }
                }
			
                //強豪度と比率から基準をとる角度を取得
                int warPotentialMin = mostWarPotential * warPotentialRate / 100;	//強豪度*比率(比率が0なら差をとる体制に戻る)
			
                // Thresholds rise with the row index because the percent column rises. For
                // example, with a strongest rival of 200, row 2 gets 60 and row 10 gets 220.
                areaOrderAry[i][0] = warPotentialMin;
                areaOrderAry[i][1] = schoolTotalNum;
            }
            int warPotential = udat_.Get_myTeamData().Get_warPotential();
            int re = 100;
            // Finds the first row whose threshold exceeds the player's potential, falling back to
            // the last row. It then passes RateConvert the span from the previous threshold to
            // this one, along with the matching school counts; row 0 uses 0 and the total school
            // count as its lower ends. Example: potential 70 against thresholds 0, 0, 60, 90 stops
            // at row 3.
            for(int i = 0; i < areaOrderAry.Length; i++) {
                if(warPotential < areaOrderAry[i][0] || i == areaOrderAry.Length - 1) {
                    int minPotential = i > 0 ? areaOrderAry[i - 1][0] : 0;
                    int maxPotential = areaOrderAry[i][0];
                    int minOrder = i > 0 ? areaOrderAry[i - 1][1] : areaSchoolNum;
                    int maxOrder = areaOrderAry[i][1];
				
                    re = game_soccer.GameUtil.RateConvert(warPotential, minPotential, maxPotential, minOrder, maxOrder, true);
                    break;
                }
            }
            return re;
        }
    }
}
