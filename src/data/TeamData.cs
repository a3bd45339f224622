using System;
using java.io;
using bririlin.unity.util;
using main;

namespace data {
	// a school team (user and CPU)
	public class TeamData : BaseData {
		public const int FLAG_MYTEAM = 1;		//ユーザーのチーム

		//paramI_: [0] 戦力値 [1] 所属エリア [7] 観客数の基準
		public const int PARAMI_MAX = 8;

		public static AppData apdat_;

		public string name_;
		public string name2_;					//略称
		public int xls_belongArea_;
		public int xls_warPotential_;
		public int xls_customerNum_;
		public int xls_baseAssistValue_;
		public int xls_bodyImg_;
		public int xls_hatImg_;
		public int xls_gloveImg_;
		public int xls_batImg_;
		public int[] learnThrowBallData_;		//変化球id
		public int[][] cpu_batter_;				//[打順 9][1 打数 2 安打 3 本塁打 4 打点]
		public int[] cpu_pitcher_;				//[2][3] 投手記録

		public int[] paramI_;

		public TeamData(string src) {
			apdat_ = AppData.GetInstance();
			Load(src);
		}

		//id, name, name2, belongArea, warPotential, customerNum, baseAssistValue, bodyImg, hatImg, gloveImg, batImg,
		//learnThrowBallData(&), cpu_batter(9 rows "|", &), cpu_pitcher(&), flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name_ = sa[p++];
			name2_ = sa[p++];
			xls_belongArea_ = java.lang.JInteger.ParseInt(sa[p++]);
			xls_warPotential_ = java.lang.JInteger.ParseInt(sa[p++]);
			xls_customerNum_ = java.lang.JInteger.ParseInt(sa[p++]);
			xls_baseAssistValue_ = java.lang.JInteger.ParseInt(sa[p++]);
			xls_bodyImg_ = java.lang.JInteger.ParseInt(sa[p++]);
			xls_hatImg_ = java.lang.JInteger.ParseInt(sa[p++]);
			xls_gloveImg_ = java.lang.JInteger.ParseInt(sa[p++]);
			xls_batImg_ = java.lang.JInteger.ParseInt(sa[p++]);
			learnThrowBallData_ = StringUtil.SplitIntegers(sa[p++], "&");
			cpu_batter_ = EventData.ReadScript(sa[p++]);
			cpu_pitcher_ = StringUtil.SplitIntegers(sa[p++], "&");
			flag_ = java.lang.JInteger.ParseInt(sa[p++]);
		}

		public void NewGame() {
			state_ = 0;
			new_ = false;
			paramI_ = new int[PARAMI_MAX];
			paramI_[0] = xls_warPotential_;
			paramI_[1] = xls_belongArea_;
			paramI_[7] = xls_customerNum_;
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

		public int Get_belongArea() {
			return paramI_[1];
		}

		public int Get_warPotential() {
			return paramI_[0];
		}

		public bool Is_myTeamData() {
			return Check(FLAG_MYTEAM);
		}

		//ユーザーのチームは学校名
		public string Get_name() {
			return Is_myTeamData() ? apdat_.save_.strs[0] : name_;
		}

		public string Get_name2() {
			return Is_myTeamData() ? apdat_.save_.strs[0] : name2_;
		}
	}
}
