/*
 * Holds one CharaFaceSeb record, with an id, name, seb number and flags parsed from a
 * tab-separated line; CharaAnimeData head rows index these records.
 */
using System;

using java.lang;
using bririlin;
using bririlin.unity;
using bririlin.unity.util;
using game;

namespace data{
    public class CharaFaceSebData : BaseData{
        public static main.AppData apdat_ = null;

        public String name_;
        public int seb_;

        //コンストラクタ
        public CharaFaceSebData(){
            apdat_ = main.AppData.GetInstance();
        }
        public CharaFaceSebData(String src){ 
            apdat_ = main.AppData.GetInstance();
            Load(src);
        }

        //読み混み
        public void Load(String src) {
            int p = 0;
            // Four columns in order: id, name, seb, flags; a shorter line throws.
            String[] sa = StringUtil.Split(src, "\t");
            id_ = JInteger.ParseInt(sa[p++]);							//01
            name_ = sa[p++];
            seb_ = JInteger.ParseInt(sa[p++]); 
            flag_ = JInteger.ParseInt(sa[p++]); 
        }

        //セッティング
        public static void Setting() {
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
