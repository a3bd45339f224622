/*
 * Holds one yearly schedule entry, built from a tab-separated row whose fields are id, name,
 * month, icon index, type, hold time and flag, in that order. The month is stored zero-based. Both
 * constructors refresh the shared static application, user and game-manager references. Get_name
 * reads the user reference to put the tournament area into the name.
 */
namespace data {
	using java.lang;


	public class YearScheduleData : BaseData {
		/// <summary>
		/// These statics are shared by every instance and are reassigned each time any instance is
		/// constructed.
		/// </summary>
		public static main.AppData apdat_ = null;
		public static game.UserData udat_ = null;
		public static game_baseball.GameManager gameManager_ = null;

		/*
		 * 名称
		 */
		private string name_;

		/*
		 * 月
		 */
		public int month_;

		/*
		 * アイコン番号
		 */
		public int iconIndex_;

		/*
		 * 種類
		 */
		public int type_;

		/*
		 * 滞在時間
		 */
		public int holdTime_;

		public YearScheduleData () {
			apdat_ = main.AppData.GetInstance ();
			udat_ = game.UserData.GetInstance ();
			gameManager_ = game_baseball.GameManager.GetInstance ();
		}

		public YearScheduleData (string src) {
			apdat_ = main.AppData.GetInstance ();
			udat_ = game.UserData.GetInstance ();
			gameManager_ = game_baseball.GameManager.GetInstance ();
			this.Load (src);
		}

		/// <summary>
		/// Needs at least seven tab-separated fields. A shorter row makes the array indexing throw.
		/// Extra fields are ignored.
		/// </summary>
		public void Load (string src) {
			int index = 0;
			string[] data = bririlin.unity.util.StringUtil.Split (src, "\t");
			this.id_ = JInteger.ParseInt (data [index++]);
			this.name_ = data [index++];
			this.month_ = JInteger.ParseInt (data [index++]);
			this.iconIndex_ = JInteger.ParseInt (data [index++]);

			this.type_ = JInteger.ParseInt (data [index++]);
			this.holdTime_ = JInteger.ParseInt (data [index++]);
			this.flag_ = JInteger.ParseInt (data [index++]);

			// Makes the month zero-based: a row with month 4 stores 3.
			this.month_ --;
		}
			
		public static void Setting () {

		}

		/**
		 * データの初期化
		 */
		public void NewGame () {
			this.Init ();
		}

		public void Init () {
			
		}

		/// <summary>
		/// Replaces both area placeholder tokens, each passed through Language.LT first, with the
		/// user's tournament area string. A name with neither token is returned unchanged.
		/// </summary>
		public string Get_name () {
			string name = this.name_;
			string area = udat_.Get_tournamentAreaStr ();

			name = bririlin.unity.util.StringUtil.Replace (name, bririlin.unity.util.Language.LT ("<ｴﾘｱ>", string.Empty), area);
			name = bririlin.unity.util.StringUtil.Replace (name, bririlin.unity.util.Language.LT ("<area>", string.Empty), area);
			return name;
		}
	}
}
