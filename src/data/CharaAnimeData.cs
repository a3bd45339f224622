/*
 * Holds one character animation record, with per-part tables for body, head, helmet, glove and
 * bat, each part five rows of per-frame values parsed from a tab-separated line. Setting files
 * records into a 30-slot static table by offset index, so callers fetch them with the
 * CHARAANIME_OFFSETID constants through Get_charaAnimeData. Row 0 of the body table gives the
 * frame count and indexes CharaAnimeSebData records, and row 0 of the head table indexes
 * CharaFaceSebData records. Get_subWindowAnimeIndex maps a running counter to a frame of a looping
 * throw or swing clip.
 */
using System;

using java.lang;
using bririlin;
using bririlin.unity;
using bririlin.unity.util;
using game;

namespace data{
    public class CharaAnimeData : BaseData{
        public const int PIDX_FILE		= 0;		//PIDX_XXX固定値0:オブジェクトファイル名
        public const int PIDX_FRAME		= 1;		//PIDX_XXX固定値1:フレーム
        public const int PIDX_OX		= 2;		//PIDX_XXX固定値2:アニメ開始位置(キャラの直交位置からX方向オフセット) 
        public const int PIDX_OY		= 3;		//PIDX_XXX固定値3:アニメ開始位置(キャラの直交位置からY方向オフセット)
        public const int PIDX_OZ		= 4; 		//PIDX_XXX固定値4:アニメ開始位置(キャラの直交アニメオフセット基準位置から+Z方向オフセット) 
        public const int PIDX_MAX		= 5;		//PIDX_XXX項目数
        public const int FLAG_INIT = 1;
        public const int CHARAANIME_OFFSETID_00_WALK = 0;
        public const int CHARAANIME_OFFSETID_01_RUN = 1;
        public const int CHARAANIME_OFFSETID_02_SLIDING = 2;
        public const int CHARAANIME_OFFSETID_03_HEADSLIDING = 3;
        public const int CHARAANIME_OFFSETID_04_CARRY_SHOULDER = 4;
        public const int CHARAANIME_OFFSETID_05_CHEER = 5;
        public const int CHARAANIME_OFFSETID_06_YO = 6;
        public const int CHARAANIME_OFFSETID_07_HEY = 7;
        public const int CHARAANIME_OFFSETID_08_HEYRUN = 8;
        public const int CHARAANIME_OFFSETID_09_BOW = 9;
        public const int CHARAANIME_OFFSETID_10_CRY = 10;
        public const int CHARAANIME_OFFSETID_11_DEFFENCE = 11;
        public const int CHARAANIME_OFFSETID_12_THROW = 12;
        public const int CHARAANIME_OFFSETID_13_SWING1 = 13;
        public const int CHARAANIME_OFFSETID_14_SWING2 = 14;
        public const int CHARAANIME_OFFSETID_15_DEADBALL = 15;
        public const int CHARAANIME_OFFSETID_16_WHIFF1 = 16;
        public const int CHARAANIME_OFFSETID_17_WHIFF2 = 17;
        public const int CHARAANIME_OFFSETID_18_WHIFF3 = 18;
        public const int CHARAANIME_OFFSETID_19_BUNT = 19;
        public const int CHARAANIME_OFFSETID_20_CATCHER = 20;
        public const int CHARAANIME_OFFSETID_21_APPLAUSE = 21;
        public const int CHARAANIME_OFFSETID_22_TEACH = 22;

        public static main.AppData apdat_ = null;

        public String name_;
        public int charaAnimeSebDataId_;
        public int direct_;
        public bool isUseBody_;
        public int[][] body_;	//キャラ体UV情報
        public bool isUseHead_;
        public int[][] head_;	//キャラ顔UV情報	
        public bool isUseHelmet_;
        public int[][] helmet_;	//キャラヘルメットUV情報	
        public bool isUseGlove_;
        public int[][] glove_;	//キャラ手袋UV情報	
        public bool isUseBat_;
        public int[][] bat_;	//キャラバットUV情報
        public String explain_;
        /// <summary>
        /// Slot in data_charaAnimeDatas that this record fills, or -1 to stay out of the table.
        /// </summary>
        public int dataOffSetIndex_;	
        public int flag_;	

        //データ
        //	要素数1のものは参照
        public static CharaAnimeData[] data_charaAnimeDatas;

        //コンストラクタ
        public CharaAnimeData(){
            apdat_ = main.AppData.GetInstance();
        }
        public CharaAnimeData(String src){ 
            apdat_ = main.AppData.GetInstance();
            Load(src);
        }

        /// <summary>
        /// Cumulative frame ends for each sub-window frame; the last value is the loop length, for
        /// example 51 for throw.
        /// </summary>
        private static int[] SUBWINDOW_ANIME_THROW = new int[]{27, 32, 34, 51};
        private static int[] SUBWINDOW_ANIME_SWING = new int[]{27, 28, 30, 47};

        //読み混み
        public void Load(String src) {
            int p = 0;
            String[] sa = StringUtil.Split(src, "\t");
            // Columns: id, name, seb data id, direction, then for each of body, head, helmet,
            // glove and bat a use flag and five &-separated rows, then offset index, explanation
            // and flags, 37 in all.
            id_ = JInteger.ParseInt(sa[p++]);					//01
            // Length of the first row read. Every later row of every part is compared to it, and a
            // mismatch is only logged, so loading continues with uneven rows.
            int elementNum = -1;
            body_ = new int[5][];
            head_ = new int[5][];
            glove_ = new int[5][];
            helmet_ = new int[5][];
            bat_ = new int[5][];
            name_ = sa[p++];
            charaAnimeSebDataId_ = JInteger.ParseInt(sa[p++]); 
            direct_ = JInteger.ParseInt(sa[p++]); 
            isUseBody_ = JInteger.ParseInt(sa[p++]) == 1;
            for(int i = 0; i < body_.Length; i ++){
                body_[i] = StringUtil.SplitIntegers(sa[p++], "&");
                if(elementNum == -1){
                    elementNum = body_[i].Length;
                }else if(elementNum != body_[i].Length){
                    Log.Info("■CharaAnimeData.cs Load() ★★★ 項目数が違います!! body, i = " + i + " ★★★ elementNum = " + elementNum + ", body_[i].Length = " + body_[i].Length);
                }
            }
            isUseHead_ = JInteger.ParseInt(sa[p++]) == 1;
            for(int i = 0; i < head_.Length; i ++){
                head_[i] = StringUtil.SplitIntegers(sa[p++], "&");
                if(elementNum == -1){
                    elementNum = head_[i].Length;
                }else if(elementNum != head_[i].Length){
                    Log.Info("■CharaAnimeData.cs Load() ★★★ 項目数が違います!! head, i = " + i + " ★★★ elementNum = " + elementNum + ", head_[i].Length = " + head_[i].Length);
                }
            }
            isUseHelmet_ = JInteger.ParseInt(sa[p++]) == 1;
            for(int i = 0; i < helmet_.Length; i ++){
                helmet_[i] = StringUtil.SplitIntegers(sa[p++], "&");
                if(elementNum == -1){
                    elementNum = helmet_[i].Length;
                }else if(elementNum != helmet_[i].Length){
                    Log.Info("■CharaAnimeData.cs Load() ★★★ 項目数が違います!! helmet, i = " + i + " ★★★ elementNum = " + elementNum + ", helmet_[i].Length = " + helmet_[i].Length);
                }
            }
            isUseGlove_ = JInteger.ParseInt(sa[p++]) == 1;
            for(int i = 0; i < glove_.Length; i ++){
                glove_[i] = StringUtil.SplitIntegers(sa[p++], "&");
                if(elementNum == -1){
                    elementNum = glove_[i].Length;
                }else if(elementNum != glove_[i].Length){
                    Log.Info("■CharaAnimeData.cs Load() ★★★ 項目数が違います!! glove, i = " + i + " ★★★ elementNum = " + elementNum + ", glove_[i].Length = " + glove_[i].Length);
                }
            }
            isUseBat_ = JInteger.ParseInt(sa[p++]) == 1;
            for(int i = 0; i < bat_.Length; i ++){
                bat_[i] = StringUtil.SplitIntegers(sa[p++], "&");
                if(elementNum == -1){
                    elementNum = bat_[i].Length;
                }else if(elementNum != bat_[i].Length){
                    Log.Info("■CharaAnimeData.cs Load() ★★★ 項目数が違います!! bat, i = " + i + " ★★★ elementNum = " + elementNum + ", bat_[i].Length = " + bat_[i].Length);
                }
            }
            dataOffSetIndex_ = JInteger.ParseInt(sa[p++]); 
            explain_ = sa[p++]; 
            flag_ = JInteger.ParseInt(sa[p++]); 
        }

        //セッティング
        public static void Setting() {
            // Rebuilt on each call with 30 slots. An index outside 0–29 throws, unclaimed slots
            // stay null, and a later record with the same index replaces an earlier one.
            data_charaAnimeDatas = new CharaAnimeData[30];
            for(int i = 0; i < apdat_.charaAnimeData_.Length; i ++){
                CharaAnimeData cnAnime = apdat_.charaAnimeData_[i];
                if(cnAnime.dataOffSetIndex_ == -1){
                    continue;
                }
                data_charaAnimeDatas[cnAnime.dataOffSetIndex_] = cnAnime;
            }
        }

        //初期化
        public void NewGame() {
            Init();
        }

        //初期化
        public void Init() {
        }

        public int GetFrameNum(){
            // Frame count comes from body row 0 alone; Load's length check is what keeps the other
            // parts in step.
            return body_[0].Length;
        }

        public CharaAnimeSebData GetCharaAnimeSebData(int frame){
            // frame must be between 0 and GetFrameNum()-1; the stored value is an index into
            // apdat_.charaAnimeSebData_.
            return apdat_.charaAnimeSebData_[body_[0][frame]];
        }

        public CharaFaceSebData GetCharaFaceSebData(int frame){
            // Uses the same frame index, read from head row 0, into apdat_.charaFaceSebData_.
            return apdat_.charaFaceSebData_[head_[0][frame]];
        }

        //種別から全体のオフセット値Enumから参照を取得
        public static CharaAnimeData Get_charaAnimeData(int charaAnime_offsetId){
            // Returns null for an offset id that no record claimed in Setting.
            return data_charaAnimeDatas[charaAnime_offsetId];
        }

        //移動アニメインデックス介したし
        public static int Get_subWindowAnimeIndex(int charaAnimeOffsetId, int updateCnt){
            // Only the throw and first-swing ids have tables; for any other id animeAry stays
            // null.
            int[] animeAry = null;
            if(charaAnimeOffsetId == CHARAANIME_OFFSETID_12_THROW){
                animeAry = SUBWINDOW_ANIME_THROW;
            }else if(charaAnimeOffsetId == CHARAANIME_OFFSETID_13_SWING1){
                animeAry = SUBWINDOW_ANIME_SWING;
            }
		
            // Example: throw with updateCnt 100 gives 100 % 51 = 49, first under 51, so index 3;
            // updateCnt 30 falls under 32, giving index 1. Swing with updateCnt 50 gives 3, under
            // 27, so index 0.
            int animeChipIndex = updateCnt % animeAry[animeAry.Length-1];
            int re = 0;
            for(int i = 0; i < animeAry.Length; i ++){
                if(animeChipIndex < animeAry[i]){
                    re = i;
                    break;
                }
            }
            return re;
        }
    }
}
