using System;
using java.io;
using bririlin.unity.util;
using main;

namespace data {
	// a school club activity
	public class ClubActivityData : BaseData {
		public const int FLAG_INIT = 1;		//最初から発見

		public static AppData apdat_;

		public string name_;
		public int[] xlsParam_;				//[0] 価値 0-1000 [2..5] 研究ポイントごとのレベル
		public int[][] termsScript_;		//条件 {比較, 21, tenantId}
		public int costType_;

		public ClubActivityData(string src) {
			apdat_ = AppData.GetInstance();
			Load(src);
		}

		//id, name, xlsParam(&), termsScript, costType, flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name_ = sa[p++];
			xlsParam_ = StringUtil.SplitIntegers(sa[p++], "&");
			termsScript_ = EventData.ReadScript(sa[p++]);
			costType_ = java.lang.JInteger.ParseInt(sa[p++]);
			flag_ = java.lang.JInteger.ParseInt(sa[p++]);
		}

		public void NewGame() {
			state_ = 0;
			new_ = false;
			if (Check(FLAG_INIT)) {
				ChangeState(1);
				new_ = false;
			}
		}

		public void Serialize(OutputStream os) {
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteBoolean(os, new_);
		}

		public void Deserialize(InputStream _is) {
			state_ = StreamUtil.ReadShort(_is);
			new_ = StreamUtil.ReadBoolean(_is);
		}

		//状態 0:未発見 1:発見
		public void ChangeState(int nextState) {
			if (state_ == 0 && nextState != 0) {
				new_ = true;
			}
			state_ = nextState;
			stateCnt_ = 0;
		}

		//発見済みで条件を満たす部活動を、活動中の一覧にし直す
		public static void Update_clubActivity_applicantList() {
			game.UserData udat = game.UserData.GetInstance();
			udat.Clear_actClubActivityDataList();
			foreach (ClubActivityData d in apdat_.clubActivityData_) {
				if (d.state_ != 0 && apdat_.CheckTermScript(d.termsScript_)) {
					udat.Regist_actClubActivityDataList(d);
				}
			}
		}
	}
}
