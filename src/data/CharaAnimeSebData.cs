/*
 * Holds one CharaAnimeSeb record parsed from a tab-separated line: a name, a seb number, a frame
 * list, a search-mode number and flags. Setting scans all such records in main.AppData and keeps
 * static references to the throw, high-touch-run and swing records, chosen by flag bits, for later
 * lookup.
 */
using System;

using java.lang;
using bririlin;
using bririlin.unity;
using bririlin.unity.util;
using game;

namespace data{
    public class CharaAnimeSebData : BaseData{
        public const int ANIMEDATA_SEARCH_8DIRECT = 0;
        public const int ANIMEDATA_SEARCH_4DIRECT = 1;
        public const int ANIMEDATA_SEARCH_1DIRECT = 2;
        public const int ANIMEDATA_SEARCH_2DIRECT_UPDOWN = 3;
        public const int ANIMEDATA_SEARCH_6DIRECT_NOTUPDOWN = 4;
        public const int ANIMEDATA_SEARCH_6DIRECT_NOTLEFTRIGHT = 5;

        public const int FLAG_INIT = 1;
        public const int FLAG_THROWDATA = 2;
        public const int FLAG_LEFT_HAND = 4;
        public const int FLAG_HIGHTOUCHRUN = 8;
        public const int FLAG_SWING = 16;

        public static main.AppData apdat_ = null;

        public String name_;
        public int seb_;
        public int[] animeFrame_;
        public int animeDataSearch_;

        //データ
        //	要素数1のものは参照
        public static CharaAnimeSebData data_throwData;
        public static CharaAnimeSebData data_highTouchRunData;
        public static CharaAnimeSebData data_swingData;

        //コンストラクタ
        public CharaAnimeSebData(){
            apdat_ = main.AppData.GetInstance();
        }
        public CharaAnimeSebData(String src){ 
            apdat_ = main.AppData.GetInstance();
            Load(src);
        }

        //読み混み
        public void Load(String src) {
            int p = 0;
            // Columns in order: id, name, seb, &-separated frames, search mode, flags.
            String[] sa = StringUtil.Split(src, "\t");
            id_ = JInteger.ParseInt(sa[p++]);							//01
            name_ = sa[p++];
            seb_ = JInteger.ParseInt(sa[p++]); 
            animeFrame_ = StringUtil.SplitIntegers(sa[p++], "&");
            animeDataSearch_ = JInteger.ParseInt(sa[p++]); 
            flag_ = JInteger.ParseInt(sa[p++]); 
        }

        //セッティング
        public static void Setting() {
            // Throw keeps the first flagged record because of its null check, while high-touch run
            // and swing keep the last flagged one; each stays null when no record carries its
            // flag.
            data_throwData = null;
            data_highTouchRunData = null;
            data_swingData = null;
            for(int i = 0; i < apdat_.charaAnimeSebData_.Length; i ++){
                CharaAnimeSebData cnAnimeData = apdat_.charaAnimeSebData_[i];
                if(BitUtil.Check(cnAnimeData.flag_, FLAG_THROWDATA) && data_throwData == null){
                    data_throwData = cnAnimeData;
                }
                if(BitUtil.Check(cnAnimeData.flag_, FLAG_HIGHTOUCHRUN)){
                    data_highTouchRunData = cnAnimeData;
                }
                if(BitUtil.Check(cnAnimeData.flag_, FLAG_SWING)){
                    data_swingData = cnAnimeData;
                }
            }
        }

        //初期化
        public void NewGame() {
            Init();
        }

        //初期化
        public void Init() {
        }
    }
}
