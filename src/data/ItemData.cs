using System;
using java.io;
using bririlin.unity.util;
using main;

namespace data {
	// an item
	public class ItemData : BaseData {
		public const int FLAG_TRAININGITEM = 2;	//トレーニングアイテム (subId_ = TrainingData id)

		//paramI_: [0] 所持数 [1] 入手数
		public const int PARAMI_MAX = 2;

		public static AppData apdat_;

		public string name_;
		public int subId_;
		public int[] xls_baseParam_;				//[0] 価値 0-1000 [2] 経験値タイプ
		public int[] xls_paramUpValue_player_;		//[0..4] LV経験値 [5..12] パラメータ
		public int[] xls_paramUpValue_tenant_;		//[4]
		public int playerRecoverRate_;
		public int dormitory_upKeepCost_;

		public int[] paramI_;

		public ItemData(string src) {
			apdat_ = AppData.GetInstance();
			Load(src);
		}

		//id, name, subId, xls_baseParam(&), xls_paramUpValue_player(&13), xls_paramUpValue_tenant(&4),
		//playerRecoverRate, dormitory_upKeepCost, flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name_ = sa[p++];
			subId_ = java.lang.JInteger.ParseInt(sa[p++]);
			xls_baseParam_ = StringUtil.SplitIntegers(sa[p++], "&");
			xls_paramUpValue_player_ = StringUtil.SplitIntegers(sa[p++], "&");
			xls_paramUpValue_tenant_ = StringUtil.SplitIntegers(sa[p++], "&");
			playerRecoverRate_ = java.lang.JInteger.ParseInt(sa[p++]);
			dormitory_upKeepCost_ = java.lang.JInteger.ParseInt(sa[p++]);
			flag_ = java.lang.JInteger.ParseInt(sa[p++]);
		}

		public void NewGame() {
			state_ = 0;
			new_ = false;
			paramI_ = new int[PARAMI_MAX];
		}

		public void Serialize(OutputStream os) {
			for (int i = 0; i < paramI_.Length; i++) {
				StreamUtil.WriteInt(os, paramI_[i]);
			}
		}

		public void Deserialize(InputStream _is) {
			for (int i = 0; i < paramI_.Length; i++) {
				paramI_[i] = StreamUtil.ReadInt(_is);
			}
		}

		public void AddItem(int num) {
			paramI_[0] += num;
		}

		public int Get_dormitory_upKeepCost() {
			return dormitory_upKeepCost_;
		}

		public bool Is_trainingItemData() {
			return Check(FLAG_TRAININGITEM);
		}

		public TrainingData Get_trainingItemData() {
			return apdat_.trainingData_[subId_];
		}
	}
}
