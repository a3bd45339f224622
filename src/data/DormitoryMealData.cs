using System;
using java.io;
using bririlin.unity.util;

namespace data {
	// a dormitory meal
	public class DormitoryMealData : BaseData {
		public const int FLAG_INIT = 1;		//最初から発見

		public string name_;
		public int icon_;
		public int[] xls_baseParam_;				//[0] 価値 0-1000
		public int[] xls_paramUpValue_player_;		//[0..4] LV経験値 [5..12] パラメータ
		public int dormitory_upKeepCost_;

		public DormitoryMealData(string src) {
			Load(src);
		}

		//id, name, icon, xls_baseParam(&), xls_paramUpValue_player(&13), dormitory_upKeepCost, flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name_ = sa[p++];
			icon_ = java.lang.JInteger.ParseInt(sa[p++]);
			xls_baseParam_ = StringUtil.SplitIntegers(sa[p++], "&");
			xls_paramUpValue_player_ = StringUtil.SplitIntegers(sa[p++], "&");
			dormitory_upKeepCost_ = java.lang.JInteger.ParseInt(sa[p++]);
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

		public int Get_dormitory_upKeepCost() {
			return dormitory_upKeepCost_;
		}
	}
}
