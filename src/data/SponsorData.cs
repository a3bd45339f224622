using System;
using java.io;
using bririlin.unity.util;

namespace data {
	// a sponsor
	public class SponsorData : BaseData {
		public const int STATE_CONTRACT = 2;

		public string name_;
		public int addClubIncome_;

		public SponsorData(string src) {
			Load(src);
		}

		//id, name, addClubIncome, flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name_ = sa[p++];
			addClubIncome_ = java.lang.JInteger.ParseInt(sa[p++]);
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

		//状態 0:未発見 1:発見 2:契約中。isNew: 発見時に NEW を付ける
		public void ChangeState(int nextState, bool isNew) {
			if (state_ == 0 && nextState != 0) {
				new_ = isNew;
			}
			state_ = nextState;
			stateCnt_ = 0;
		}

		public bool IsContract() {
			return state_ == STATE_CONTRACT;
		}
	}
}
