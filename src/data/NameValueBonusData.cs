using System;
using java.io;
using bririlin.unity.util;
using game;
using main;

namespace data {
	// a fame reward
	public class NameValueBonusData : BaseData {
		public const int TEAMPARAM_NAMEVALUE = 2;	//UserData.Get_teamParam: 知名度

		public static AppData apdat_;
		public static UserData udat_;

		public string name_;
		public int needNameValue_;
		public int[][] execsScripts_;

		public NameValueBonusData(string src) {
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();
			Load(src);
		}

		//id, name, needNameValue, execsScripts, flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name_ = sa[p++];
			needNameValue_ = java.lang.JInteger.ParseInt(sa[p++]);
			execsScripts_ = EventData.ReadScript(sa[p++]);
			flag_ = java.lang.JInteger.ParseInt(sa[p++]);
		}

		//状態 0:未取得 1:取得済み
		public void NewGame() {
			state_ = 0;
			new_ = false;
		}

		public void Serialize(OutputStream os) {
			StreamUtil.WriteShort(os, (short)state_);
		}

		public void Deserialize(InputStream _is) {
			state_ = StreamUtil.ReadShort(_is);
		}

		public static void Check_nameValueBonusGet() {
			Check_nameValueBonusGet(false);
		}

		//知名度が届いた未取得の報酬を渡す (isNotEventWindow: ウィンドウを出さない)
		public static void Check_nameValueBonusGet(bool isNotEventWindow) {
			int nameValue = udat_.Get_teamParam(TEAMPARAM_NAMEVALUE);
			foreach (NameValueBonusData d in apdat_.nameValueBonusData_) {
				if (d.state_ != 0 || nameValue < d.needNameValue_) {
					continue;
				}
				d.state_ = 1;
				apdat_.ExecuteScript(d.execsScripts_, !isNotEventWindow, null, null, 0, 0, -1, 0);
			}
		}
	}
}
