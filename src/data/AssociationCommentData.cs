/*
 * Holds one association comment record and picks which comment to show. Get_associationCommentData
 * first draws a type, weighted by the highest selectRate_ among that type's eligible records, then
 * draws one record within that type, weighted by each selectRate_.
 * Get_associationCommenetData_type decides eligibility from the terms script plus per-type checks.
 * An act-info value in paramI_ gates tournament-victory comments:
 * Proc_update_tournamentVictoryComment sets it to 1. It goes back to 0 when a
 * FLAG_TERM_SEMESTER_ONEACT record is picked, or when Proc_update_semester runs for
 * FLAG_TERM_SEMESTER records. paramI_ is allocated by Init and saved by Serialize.
 */
using System;

using java.io;
using java.lang;
using java.util;
using bririlin;
using bririlin.unity;
using bririlin.unity.util;
using game;

namespace data{
    public class AssociationCommentData : BaseData{
        public const int FLAG_TERM_SEMESTER = 1;			//前期後期交代毎に0に戻す項目フラグ
        public const int FLAG_TERM_SEMESTER_ONEACT = 2;		//ここを訪れたらexitCountを0に戻す項目フラグ
	
        public const int PARAMI_ACTINFO = 0;
        public const int PARAMI_MAX = PARAMI_ACTINFO + 1;

        //main.AssociationCommentManager.ASSOCIATIONCOMMENT_TYPE〜のコピペ
        public const int ASSOCIATIONCOMMENT_TYPE_CHAT = 0;					//世間話
        public const int ASSOCIATIONCOMMENT_TYPE_CHAT_SEASON = 1;			//世間話:季節ver
        public const int ASSOCIATIONCOMMENT_TYPE_TENANT_EXIST = 2;			//テナント:テキスト:去った後
        public const int ASSOCIATIONCOMMENT_TYPE_TENANT_LETSBUILD = 3;		//テナント:テキスト:建設中
        public const int ASSOCIATIONCOMMENT_TYPE_TOURNAMENT_VICTORY = 4;	//大会優勝報告
        public const int ASSOCIATIONCOMMENT_TYPE_QUESTION = 5;				//質問
        public const int ASSOCIATIONCOMMENT_TYPE_ASSOCIATION_SHOPLIST = 6;	//会社ショッピング
        public const int ASSOCIATIONCOMMENT_TYPE_PLAYER = 7;				//選手
        public const int ASSOCIATIONCOMMENT_TYPE_SCHOOL_POINT = 8;			//学校触手媒
	
        //データ
        public static main.AppData apdat_ = null;
        public static game.UserData udat_ = null;

        public String name_;	//デバッグ用
        public int type_;
        public int typeIndex_;
        public int selectRate_;				//当該データが選択される比率分子(分母は同一タイプの総数値)
        public int[][] termsScript_;		//色々な部分保存外部条件
        public String msg_;					//画面表示文字列
        public int spProcType_;				//汎用差し込み処理ビットフラグ

        //状態
        public int[] paramI_ = null;				//汎用Int値

        public AssociationCommentData(){
            apdat_ = main.AppData.GetInstance();
            udat_ = game.UserData.GetInstance();
        }
        public AssociationCommentData(String src){ 
            apdat_ = main.AppData.GetInstance();
            udat_ = game.UserData.GetInstance();
            Load(src);
        }

		/// <summary>
		/// Order in which types are weighed; each index into typeRateAry is a position in this
		/// array.
		/// </summary>
		public static int[] CH_ASSOCIATIONCOMMENT_TYPE = new int[]{
			ASSOCIATIONCOMMENT_TYPE_CHAT,					
			ASSOCIATIONCOMMENT_TYPE_CHAT_SEASON,			
			ASSOCIATIONCOMMENT_TYPE_TENANT_EXIST,			
			ASSOCIATIONCOMMENT_TYPE_TENANT_LETSBUILD,		
			ASSOCIATIONCOMMENT_TYPE_TOURNAMENT_VICTORY,
			ASSOCIATIONCOMMENT_TYPE_QUESTION,				
			ASSOCIATIONCOMMENT_TYPE_ASSOCIATION_SHOPLIST,
			ASSOCIATIONCOMMENT_TYPE_PLAYER,				
			ASSOCIATIONCOMMENT_TYPE_SCHOOL_POINT,		
		};
		/// <summary>
		/// Static scratch weights, one per batting-order slot, rebuilt on every Get_msg call for
		/// player comments.
		/// </summary>
		private static int[] MSG_RAND_ARY = new int[9];

        public void Load(String src) {
            int p = 0;
            // Columns: id, name, type, type index, select rate, terms script read by
            // EventData.ReadScript, message, special-process bits, flags.
            String[] sa = StringUtil.Split(src, "\t");
            id_ = JInteger.ParseInt(sa[p++]);                //01
            name_ = sa[p++];
            type_ = JInteger.ParseInt(sa[p++]); 
            typeIndex_ = JInteger.ParseInt(sa[p++]); 
            selectRate_ = JInteger.ParseInt(sa[p++]); 
            termsScript_ = EventData.ReadScript(sa[p++]);
            msg_ = sa[p++];
            spProcType_ = JInteger.ParseInt(sa[p++]); 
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
            // Must run before Deserialize or the act-info accessors, all of which index paramI_.
            paramI_ = new int[PARAMI_MAX];
        }

        public void ChangeState(int nextState) {
            state_ = nextState;
            stateCnt_ = 0;
        }

        //セーブ
        public void Serialize(OutputStream os) {
            // Writes state_, then new_, then each paramI_ value; Deserialize reads them in the
            // same order, and stateCnt_ is not saved.
            StreamUtil.WriteShort(os, (short)state_);
            StreamUtil.WriteBoolean(os, new_);
            for(int i = 0; i < paramI_.Length; i ++) {
                StreamUtil.WriteInt(os, paramI_[i]);
            }
        }
        //ロード
        public void Deserialize(InputStream var_is) {
            // Reads as many ints as paramI_ already holds, so its length must match what was
            // written.
            state_  = StreamUtil.ReadShort(var_is);
            new_ = StreamUtil.ReadBoolean(var_is);
            for(int i = 0; i < paramI_.Length; i ++) {
                paramI_[i] = StreamUtil.ReadInt(var_is);
            }
        }

        //データを取得
        public static AssociationCommentData Get_associationCommentData(){
			Vector<Object[]> typeRateAry = new Vector<Object[]>();
			int totalRate = 0;
			// A type with no eligible records gets weight 0.
			for(int i = 0; i < CH_ASSOCIATIONCOMMENT_TYPE.Length; i ++){
				int type = CH_ASSOCIATIONCOMMENT_TYPE[i];
				Vector<AssociationCommentData> strList = Get_associationCommenetData_type(type);
				int typeMaxRate = 0;
				for(int j = 0; j < strList.Size(); j ++){
					AssociationCommentData d = strList.ElementAt(j);
					if(typeMaxRate < d.selectRate_){
						typeMaxRate = d.selectRate_;
					}
				}
				typeRateAry.Add(new object[]{strList, typeMaxRate});
				totalRate += typeMaxRate;
			}

            //会話種別抽選
			int cnRate = game_soccer.GameUtil.Random(totalRate);
			//総数から指定分母の中から何番目のランダム値か計算
			int randType = 0;
			// Walks the weights, subtracting each one until the draw falls under a weight. Example
			// with weights 10, 0, 30 and a draw of 25: 25 is not under 10 and becomes 15, is not
			// under 0, then falls under 30, so the third type wins. A zero weight is never chosen
			// for a non-negative draw, and randType stays 0 if nothing matches.
			for(int i = 0; i < typeRateAry.Size(); i ++){
				Object[] abAry = typeRateAry.ElementAt(i);
				int typeIndexRate = (int)abAry[1];
				
				if(cnRate < typeIndexRate){
					randType = i;
					break;
				}else{
					cnRate -= typeIndexRate;
				}
			}
			Object[] strListAry = typeRateAry.ElementAt(randType);
			Vector<AssociationCommentData> strList2 = (Vector<AssociationCommentData>)strListAry[0];

			//セリフ抽選
			int totalRate2 = 0;
			// The second draw uses the same walk over the chosen type's records and their own
			// selectRate_.
			for(int i = 0; i < strList2.Size(); i ++){
				AssociationCommentData d = strList2.ElementAt(i);
				totalRate2 += d.selectRate_;
			}
			int randIndexBase2 = game_soccer.GameUtil.Random(totalRate2);
			//総数から指定分母の中から何番目のランダム値か計算
			int randIndex2 = 0;
			for(int i = 0; i < strList2.Size(); i ++){
				AssociationCommentData d = strList2.ElementAt(i);
				
				if(randIndexBase2 < d.selectRate_){
					randIndex2 = i;
					break;
				}else{
					randIndexBase2 -= d.selectRate_;
				}
			}
			AssociationCommentData re = strList2.ElementAt(randIndex2);
			
			// Clearing act info here drops a victory record with this flag out of the eligible
			// list until its tournament is won again.
			if(BitUtil.Check(re.flag_, AssociationCommentData.FLAG_TERM_SEMESTER_ONEACT)){
				re.Set_actInfo(0);
			}
			
			return re;
		}
		
		//選択可能な会話
        public static Vector<AssociationCommentData> Get_associationCommenetData_type(int type){
			Vector<AssociationCommentData> re = new Vector<AssociationCommentData>();
			for(int i = 0; i < apdat_.associationCommentData_.Length; i ++){
				AssociationCommentData ad = apdat_.associationCommentData_[i];
				if(ad.type_ != type){
					continue;
				}
				//条件が当てはまるか
				if(!apdat_.CheckTermScript(ad.termsScript_)){
					continue;
				}
	
				//処理タイプ(テキスト上処理分岐になる部分は方向待ったと)
				if(type == ASSOCIATIONCOMMENT_TYPE_TOURNAMENT_VICTORY){
					//大会優勝報告
					
					//優勝した大会か
					if(ad.Get_actInfo() == 0){
						// Skips victory comments whose act info has not been set by
						// Proc_update_tournamentVictoryComment.
						continue;
					}
				}else if(type == ASSOCIATIONCOMMENT_TYPE_SCHOOL_POINT){
					//研究開発学校売り込み

					//最強の学校か
					if(ad.typeIndex_ != udat_.Get_topResearchPointId()){
						// Skips school-point comments unless typeIndex_ equals the user's top
						// research point id.
						continue;
					}
				}

				re.Add(ad);
			}
			return re;
		}

		//表示メッセージ取得(テキスト設定＆保険処理違う文章へ)
		public String Get_msg(){
			String re = msg_;
			if(type_ == ASSOCIATIONCOMMENT_TYPE_TOURNAMENT_VICTORY){
				// The third value of the first terms-script row selects the tournament, and
				// Proc_update_tournamentVictoryComment compares that same value with a tournament
				// id_, so here it serves as an index into tournamentData_. Without that value the
				// method returns null.
				if(termsScript_.Length > 0 && termsScript_[0].Length >= 3){
					int nameParameter = termsScript_[0][2];
					re = StringUtil.Replace(re, apdat_.tournamentData_[nameParameter].Get_name(false));
				}else{
					return null;
				}
			}else if(type_ == ASSOCIATIONCOMMENT_TYPE_PLAYER){
				//ランダムに指定指定
				for(int i = 0; i < MSG_RAND_ARY.Length; i ++){
					// Each slot's weight is the batting rate times 1000, truncated (.312 gives
					// 312), passed through ClampMin with 1; empty slots keep 0.
					MSG_RAND_ARY[i] = 0;
					
                    PlayerData pData = udat_.startMemberData_order_[i];
                    if(pData == null) {
                        continue;
                    }
					float bRate = pData.Get_batter_battingRate();
					MSG_RAND_ARY[i] = main.AppData.ClampMin((int)(bRate * 1000), 1);
				}
				// GetAryRateIndex2 returns a slot index from these weights, and that player's full
				// name goes into the message.
				int mInde = game_soccer.GameUtil.GetAryRateIndex2(MSG_RAND_ARY);
				PlayerData mPd = udat_.startMemberData_order_[mInde];
				re = StringUtil.Replace(re, mPd.GetFullName());
			}
			return re;
		}

        public static void Proc_update_tournamentVictoryComment(TournamentData tournamentData){
            for(int i = 0; i < apdat_.associationCommentData_.Length; i ++){
				AssociationCommentData ad = apdat_.associationCommentData_[i];
				if(ad.type_ != ASSOCIATIONCOMMENT_TYPE_TOURNAMENT_VICTORY){
					continue;
				}
                // Matches on the same third terms-script value that Get_msg uses for the name;
                // records for other tournaments are left untouched.
                if(ad.termsScript_.Length > 0 && ad.termsScript_[0].Length >= 3){
                    int nameParameter = ad.termsScript_[0][2];
                    if(nameParameter == tournamentData.id_){
                        ad.Set_actInfo(1);
                    }
                }
            }
        }

        //年度入れ替え毎呼び出し
        public static void Proc_update_semester(){
            for(int i = 0; i < apdat_.associationCommentData_.Length; i ++){
				AssociationCommentData ad = apdat_.associationCommentData_[i];
				if(BitUtil.Check(ad.flag_, FLAG_TERM_SEMESTER)){
					ad.Set_actInfo(0);
				}
			}
        }

        public void Set_actInfo(int actInfo){
            paramI_[PARAMI_ACTINFO] = actInfo;
        }
        public int Get_actInfo(){
            return paramI_[PARAMI_ACTINFO];
        }

        /// <summary>
        /// Tests spProcType against the special-process bits with BitUtil.Check.
        /// </summary>
        public bool IsSpProc(int spProcType){
            return BitUtil.Check(spProcType_, spProcType);
        }
    }
}
