/*
 * Holds one row of player comment data and picks which comment to show for a player. Load fills an
 * instance from one tab-separated row, and NewGame or Init must run before Serialize, Deserialize
 * or the actInfo accessors, because they index paramI_. Get_playerCommentData first rolls for a
 * type, then rolls for a comment within it. Get_playerCommenetData_type and CheckTermScript filter
 * the shared static apdat_.playerCommentData_ table during these rolls. The actInfo slot is set
 * when a once-per-semester comment is picked, and Proc_update_semester clears it on entries that
 * carry the per-semester flag.
 */
using System;

using bririlin.unity.util;
using java.io;
using java.util;

namespace data {
	/// <summary>
	/// 選手コメント用データ
	/// </summary>
	public class PlayerCommentData : BaseData {

		// LoadデータID名 bririlinSoccerData.csvのカラム 'PlayerCommentData'
		// 0	id
		// 1	名前
		// 2	属性
		// 3	タイプ
		// 4	選出レート
		// 5	条件スクリプト
		// 6	コメント
		// 7	事前処理
		// 8 フラグ

		// status設定データ ID名 bririlinSoccerData.csvのカラム 'PlayerCommentDataParam'
		// 0	管理フラグ
		// 1	パラメータ1

		public const int PARAMI_ACTINFO = 0;
		public const int PARAMI_MAX = 1;

		/// <summary>
		/// 学期毎に一度制限するフラグ
		/// </summary>
		public const int FLAG_TERM_SEMESTER = 1;

		/// <summary>
		/// 学期中に1度のみ制限するフラグ
		/// </summary>
		public const int FLAG_TERM_SEMESTER_ONEACT = 2;

		public const int PLAYERCOMMENT_TYPE_CHAT = 0;
		public const int PLAYERCOMMENT_TYPE_MATCH = 1;
		public const int PLAYERCOMMENT_TYPE_GROW = 2;

		/// <summary>
		/// The order here is the order in which types take their slices of the type roll.
		/// </summary>
		public static int[] CH_PLAYERCOMMENT_TYPE = new int[] {
			PLAYERCOMMENT_TYPE_CHAT,
			PLAYERCOMMENT_TYPE_MATCH,
			PLAYERCOMMENT_TYPE_GROW,
		};

		/// <summary>
		/// persistentにしておくと便利なデータclassをここにいれとく
		/// </summary>
		public static main.AppData apdat_;
		public static game.UserData udat_;

		/// <summary>
		/// 管理用の名前
		/// </summary>
		public string name_ = null;
		/// <summary> 属性 </summary>
		public int type_ = 0;
		/// <summary> タイプ </summary>
		public int typeIndex_ = 0;
		/// <summary> 選出レート </summary>
		public int selectRate_ = 0;
		/// <summary>
		/// 条件スクリプト16進で配列になているので数値に取得する
		/// </summary>
		public int[][] termsScript_ = null;
		/// <summary>
		/// コメント
		/// </summary>
		public string msg_ = null;

		private static int[] MSG_RAND_ARY = new int[9];

		/// <summary>
		/// 事前処理
		/// </summary>
		public int spProcType_ = 0;

		/// <summary>
		/// パラメータ変更フラグ
		/// </summary>
		public int[] paramI_;

		/// <summary>
		/// Each construction overwrites the static apdat_ and udat_, and the static selection
		/// methods rely on apdat_ having been set this way.
		/// </summary>
		public PlayerCommentData() {
			apdat_ = main.AppData.GetInstance();
			udat_ = game.UserData.GetInstance();
		}

		public PlayerCommentData(string src): this() {
			this.Load(src);
		}

		/// <summary>
		/// bririlinSoccerData.csvから選手コメントデータ読み込み
		/// </summary>
		public void Load(string src) {
			// Columns are read strictly in the order listed above, nine in all; the numeric
			// columns go through ParseInt, while name and message are kept as text.
			int index = 0;
			string[] terms = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(terms[index++]);
			name_ = terms[index++];
			type_ = java.lang.JInteger.ParseInt(terms[index++]);
			typeIndex_ = java.lang.JInteger.ParseInt(terms[index++]);
			selectRate_ = java.lang.JInteger.ParseInt(terms[index++]);
			termsScript_ = EventData.ReadScript(terms[index++]);
			msg_ = terms[index++];
			spProcType_ = java.lang.JInteger.ParseInt(terms[index++]);
			flag_ = java.lang.JInteger.ParseInt(terms[index++]);
			// スクリプト用の置換
			msg_ = StringUtil.Replace(msg_, "<po=m>", string.Empty);
		}

		public static void Setting() {
		}

		public void NewGame() {
			Init();
		}
		public void Init() {
			paramI_ = new int[PARAMI_MAX];
		}

		/// <summary>
		/// ステータス変更
		/// </summary>
		/// <param name="nextState"></param>
		public void ChangeState(int nextState) {
			// Switching state also restarts the state counter, so any timing based on stateCnt_
			// starts again from zero.
			this.state_ = nextState;
			this.stateCnt_ = 0;
		}

		#region Serialize
		/**  save/Load */

		/// <summary>
		/// 2.1.2 パブリック公開
		/// </summary>
		/// <param name="os"> OutputStream </param>
		public  void Serialize(OutputStream os) {
			// Deserialize reads back the same sequence: a short, a boolean, then one int per
			// paramI_ slot.
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteBoolean(os, new_);
			for(int i = 0; i < paramI_.Length; i++) {
				StreamUtil.WriteInt(os, paramI_[i]);
			}
		}
		/// <summary>
		/// 2.1.2 パブリック公開
		/// </summary>
		/// <param name="var_is"> InputStream </param>
		public  void Deserialize(InputStream var_is) {
			this.state_ = StreamUtil.ReadShort(var_is);
			this.new_ = StreamUtil.ReadBoolean(var_is);
			// The loop length comes from the current paramI_, so Init must already have allocated
			// it with the same PARAMI_MAX that was used when saving.
			for(int i = 0; i < paramI_.Length; i++) {
				this.paramI_[i] = StreamUtil.ReadInt(var_is);
			}
		}
		#endregion


		/// <summary>
		/// 表示する選手コメントデータを取得する
		/// </summary>
		/// <returns></returns>
		public static PlayerCommentData Get_playerCommentData(PlayerData playerData) {

			// 属性選択
			Vector<object[]> types = new Vector<object[]>();
			// A type's weight is the highest selectRate_ among its eligible comments, not their
			// sum. For example, chat with rates 10 and 30 weighs 30, an empty match type is
			// skipped, and grow with rate 20 weighs 20, so sumRate is 50.
			int sumRate = 0;
			for(int i = 0; i < CH_PLAYERCOMMENT_TYPE.Length; i++) {
				int cType = CH_PLAYERCOMMENT_TYPE[i];

				Vector<PlayerCommentData> playerComments = Get_playerCommenetData_type(cType, playerData);
				if(playerComments.Size() == 0) {
					continue;
				}
				// 属性内での選出レート最大値
				int sumTypeRate = 0;
				for(int j = 0; j < playerComments.Size(); j++) {
					PlayerCommentData playerComment = playerComments.ElementAt(j);
					if(sumTypeRate < playerComment.selectRate_) {
						sumTypeRate = playerComment.selectRate_;
					}
				}
				types.Add(new object[] {playerComments, sumTypeRate});
				sumRate += sumTypeRate;
			}

			// Nothing is eligible in any type, so entry 0 of the table is returned without term
			// checks or actInfo marking.
			if(sumRate == 0) {
				// 選手コメント0番目を返す ランダムコメント
				return apdat_.playerCommentData_[0];
			}

			int rndType = game_soccer.GameUtil.Random(sumRate);
			int typeIndex = 0;
			// The index points into types, not into CH_PLAYERCOMMENT_TYPE, because empty types
			// were skipped. With weights 30 and 20 and rndType 35, the first check fails, 35 - 30
			// leaves 5, and 5 < 20 picks index 1.
			for(int i = 0; i < types.Size(); i++) {
				object[] cTyp = types.ElementAt(i);
				int selRate = (int)cTyp[1];
				if(rndType < selRate) {
					typeIndex = i;
					break;
				}
				rndType -= selRate;
			}

			// 選出
			object[] hitType = types.ElementAt(typeIndex);
			Vector<PlayerCommentData> selectComments = (Vector<PlayerCommentData>)hitType[0];
			// Within the chosen type, weights are summed, unlike the max used for the type roll.
			int selMaxRateSum = 0;
			for(int i = 0; i < selectComments.Size(); i++) {
				PlayerCommentData selComment = selectComments.ElementAt(i);
				selMaxRateSum += selComment.selectRate_;
			}
			int hitRate = game_soccer.GameUtil.Random(selMaxRateSum);
			int commentIndex = 0;
			for(int i = 0; i < selectComments.Size(); i++) {
				PlayerCommentData selComment = selectComments.ElementAt(i);
				if(hitRate < selComment.selectRate_) {
					commentIndex = i;
					break;
				}
				hitRate -= selComment.selectRate_;
			}

			PlayerCommentData hitComment =  selectComments.ElementAt(commentIndex);

			// 学期中に1度のみ
			if(BitUtil.Check(hitComment.flag_, FLAG_TERM_SEMESTER_ONEACT)){
				// Setting actInfo makes Get_playerCommenetData_type exclude this comment until
				// something sets it back to 0.
				hitComment.Set_actInfo(1);
			}

			return hitComment;
		}

		/// <summary>
		/// 指定したtypeで、該当するプレイヤーコメントを取得する
		/// </summary>
		/// <param name="type"></param>
		/// <param name="playerData"></param>
		/// <returns></returns>
		public static Vector<PlayerCommentData> Get_playerCommenetData_type(int type, PlayerData playerData) {
			// PlayerCommentData は id０から順序よく配置されていない可能性がある。
			Vector<PlayerCommentData> typeMatchComments = new Vector<PlayerCommentData>();
			// The whole table is scanned, so id order does not matter. An entry must match the
			// type, pass its term script, and not be a once-only comment that was already used.
			for(int i = 0; i < apdat_.playerCommentData_.Length; i++) {
				PlayerCommentData playerComment = apdat_.playerCommentData_[i];
				if(playerComment.type_ != type) {
					continue;
				}
				if(!playerComment.CheckTermScript(playerData)) {
					continue;
				}
				// 学期中に1度のみ: 選ばれた後は学期替わりまで出さない
				if(BitUtil.Check(playerComment.flag_, FLAG_TERM_SEMESTER_ONEACT) && playerComment.Get_actInfo() != 0) {
					continue;
				}
				// 対象
				typeMatchComments.Add(playerComment);
			}
			return typeMatchComments;
		}

		/// <summary>
		/// メッセージを取得する
		/// </summary>
		/// <returns></returns>
		public string Get_msg() {
			return msg_;
		}

		/// <summary>
		/// 学期
		/// </summary>
		public static void Proc_update_semester() {
			for(int i = 0; i < apdat_.playerCommentData_.Length; i++){
				// 学期毎回
				PlayerCommentData comment = apdat_.playerCommentData_[i];
				if(BitUtil.Check(comment.flag_, FLAG_TERM_SEMESTER)) {
					// Only entries flagged FLAG_TERM_SEMESTER are reset here, so a once-only entry
					// without that flag stays excluded after its first pick.
					comment.Set_actInfo(0);
				}
			}
		}

		public void Set_actInfo(int actInfo) {
			this.paramI_[PARAMI_ACTINFO] = actInfo;
		}

		public int Get_actInfo() {
			return this.paramI_[PARAMI_ACTINFO];
		}

		/// <summary>
		/// 条件スクリプトをチェックする。
		/// </summary>
		/// <param name="playerData"> 対象の選手 </param>
		/// <returns></returns>
		public bool CheckTermScript(PlayerData playerData) {
			// A missing player or missing recent records fails every comment, which leads the
			// caller to its entry-0 fallback. An empty condition list passes.
			if(playerData == null || playerData.allRecord_recent_ == null) {
				return false;
			}
			for(int i = 0;i < termsScript_.Length;i++){
				int[] cond = termsScript_[i];
				int id = cond[1];
				int border = cond[2];
				int value = 0;
				// cond[0] == 1 makes border an upper limit (value ≤ border); any other value makes
				// it a lower limit (value ≥ border).
				bool isAtMost = (cond[0] == 1);
				if(id == 32){
					// ゴール
					for(int j = 0; j < playerData.allRecord_recent_.Length; j++) {
						value += playerData.allRecord_recent_[j][13];
					}
				}else if(id == 33){
					// パス成功率
					int passTry = 0;
					int passSuc = 0;
					for(int j = 0; j< playerData.allRecord_recent_.Length; j++){
						passTry += playerData.allRecord_recent_[j][7];
						passSuc += playerData.allRecord_recent_[j][8];
					}
					if(passTry > 0){
						// This gives a per-mille ratio of summed column 8 to column 7: 30 of 40
						// gives 30000 / 40 = 750. With no tries the value stays 0.
						value = (passSuc * 1000) / passTry;
					}
				}else if(id == 34){
					// カット成功
					for(int j = 0; j < playerData.allRecord_recent_.Length; j++) {
						value += playerData.allRecord_recent_[j][9];
					}
				}else if(id == 35){
					// クリア成功
					for(int j = 0; j < playerData.allRecord_recent_.Length; j++) {
						value += playerData.allRecord_recent_[j][10];
					}
				}else if(id == 36){
					// 体力
					value += playerData.Get_physicalRate(false);
				}else if(id == 37){
					// 筋力
					value = playerData.paramI_[41]
					+ playerData.paramI_[42];
				}else if(id == 38){
					// 精神力
					value = playerData.paramI_[43]
					+ playerData.paramI_[44];
				}else{
					// その他の条件
					if(!apdat_.CheckTermScript(new int[][]{cond})){
						// Ids outside 32–38 are checked one condition at a time by
						// apdat_.CheckTermScript, and continue skips the border comparison below.
						return false;
					}
					continue;
				}
				if(!isAtMost){
					if(value < border){
						return false;
					}
				}else{
					if(value > border){
						return false;
					}
				}
			}
			// 成功したので終わり
			return true;
		}

		/// <summary>
		/// 事前処理を行うかどうか
		/// </summary>
		/// <param name="spProcType"> 事前処理タイプ </param>
		/// <returns></returns>
		public bool IsSpProc(int spProcType) {
			// spProcType is used as a flag that is tested against the bits loaded from the
			// pre-processing column.
			return BitUtil.Check(this.spProcType_, spProcType);
		}
	}
}
