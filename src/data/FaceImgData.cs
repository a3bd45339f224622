using System;
using java.io;
using bririlin.unity.util;

namespace data {
	// a face image
	public class FaceImgData : BaseData {
		public const int FLAG_PASSER = 2;		//通行人の顔
		public const int FLAG_NOHELMET = 4;	//ヘルメットなし

		public int gender_;
		public int img_;					//頭の画像

		public FaceImgData(string src) {
			Load(src);
		}

		//id, gender, img, flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			gender_ = java.lang.JInteger.ParseInt(sa[p++]);
			img_ = java.lang.JInteger.ParseInt(sa[p++]);
			flag_ = java.lang.JInteger.ParseInt(sa[p++]);
		}

		public void NewGame() {
			state_ = 0;
			new_ = false;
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
	}
}
