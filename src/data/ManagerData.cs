using System;
using java.io;
using bririlin.unity.util;
using main;

namespace data {
	// a club manager
	public class ManagerData : BaseData {
		//paramI_: [0] 学年
		public const int PARAMI_MAX = 1;

		public static AppData apdat_;

		public string name1_;
		public string name2_;
		public int gender_;
		public int faceImgDataId_;
		public int schoolYear_;
		public int[] dormitoryMealDatas_;
		public int[] clubActivityDatas_;

		public int[] paramI_;

		public ManagerData(string src) {
			apdat_ = AppData.GetInstance();
			Load(src);
		}

		//id, name1, name2, gender, faceImgDataId, schoolYear, dormitoryMealDatas(&), clubActivityDatas(&), flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name1_ = sa[p++];
			name2_ = sa[p++];
			gender_ = java.lang.JInteger.ParseInt(sa[p++]);
			faceImgDataId_ = java.lang.JInteger.ParseInt(sa[p++]);
			schoolYear_ = java.lang.JInteger.ParseInt(sa[p++]);
			dormitoryMealDatas_ = StringUtil.SplitIntegers(sa[p++], "&");
			clubActivityDatas_ = StringUtil.SplitIntegers(sa[p++], "&");
			flag_ = java.lang.JInteger.ParseInt(sa[p++]);
		}

		public void NewGame() {
			state_ = 0;
			new_ = false;
			paramI_ = new int[PARAMI_MAX];
			paramI_[0] = schoolYear_;
		}

		public void Serialize(OutputStream os) {
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteBoolean(os, new_);
			for (int i = 0; i < paramI_.Length; i++) {
				StreamUtil.WriteInt(os, paramI_[i]);
			}
		}

		public void Deserialize(InputStream _is) {
			state_ = StreamUtil.ReadShort(_is);
			new_ = StreamUtil.ReadBoolean(_is);
			for (int i = 0; i < paramI_.Length; i++) {
				paramI_[i] = StreamUtil.ReadInt(_is);
			}
		}

		//状態 0:未発見 1:発見
		public void ChangeState(int nextState) {
			if (state_ == 0 && nextState != 0) {
				new_ = true;
			}
			state_ = nextState;
			stateCnt_ = 0;
		}

		public int Get_bodyImg() {
			return PlayerData.Get_student_bodyImg(gender_, apdat_.faceImgData_[faceImgDataId_]);
		}

		public string GetFullName() {
			return name1_ + name2_;
		}

		public void Add_schoolYear() {
			paramI_[0]++;
		}
	}
}
