using System;
using data;
using main;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace form
{
	// 全てのウィンドウ(idで種類を決める)
	public class SubForm : MyFormBase
	{
		public static string[] REPORT_NAME = {
			"00", "01", "02", "03", "04", "05", "06", "07", "08", "09",
			"10", "11", "12", "13", "14", "15:変化球習得", "16:スキル習得"
		};
		public static string[] SELECT_STR_DATA = { "決定", "キャンセル", "はい", "いいえ" };
		public static int[] DORMITORY_INFO_METERNUM_PLAYERPARAM = { 10, 20, 30, 40, 50 };	//メーターの段階の上限

		// 文だけのウィンドウのid
		public const int ID_NEWS = 1;
		public const int ID_TALK = 2;
		public const int ID_EVENT = 3;

		public int id_;
		public string title_;	//題 (null: なし)
		public string msg_;		//本文 (null: 渡された値から作る)
		// ウィンドウに渡す値
		public int value1_;
		public int value2_;
		public int reportId_;
		public PlayerData playerData_;
		public TrainingData trainingData_;
		public ThrowBallData throwBallData_;
		public SkillData skillData_;
		public SponsorData sponsorData_;
		public TournamentData tournamentData_;
		public TrainingCombiData trainingCombiData_;
		public SpecialConnerData specialConnerData_;

		public SubForm(int id)
		{
			id_ = id;
		}

		public override int GetId()
		{
			return id_;
		}

		//決定で閉じる
		public override void Update()
		{
			frame_++;
			if (canvas_.CheckKeyPulse(1048576))
			{
				Pop();
			}
		}

		public override void Draw(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 140, 0, title_);
			Draw_msg(g, Get_msg(), 20, 84, 200);
		}

		//本文: 渡された文、なければ渡された値
		public string Get_msg()
		{
			if (msg_ != null)
			{
				return msg_;
			}
			string s = id_ == 21 ? REPORT_NAME[reportId_] + "\n" : string.Empty;
			if (playerData_ != null) { s += playerData_.GetFullName() + "\n"; }
			if (trainingData_ != null) { s += trainingData_.name_ + "\n"; }
			if (throwBallData_ != null) { s += throwBallData_.name_ + "\n"; }
			if (skillData_ != null) { s += skillData_.name_ + "\n"; }
			if (sponsorData_ != null) { s += sponsorData_.name_ + "\n"; }
			if (tournamentData_ != null) { s += tournamentData_.Get_name(false) + "\n"; }
			if (trainingCombiData_ != null) { s += trainingCombiData_.name_ + "\n"; }
			if (specialConnerData_ != null) { s += specialConnerData_.name_ + "\n"; }
			return s + value1_ + " " + value2_;
		}

		//幅 w で折り返して描く
		static void Draw_msg(Graphics g, string s, int x, int y, int w)
		{
			string line = string.Empty;
			foreach (char c in s + "\n")
			{
				if (c != '\n' && Get_strLen(g, line + c, 12) <= w)
				{
					line += c;
					continue;
				}
				DrawString_colorAndFontSize(g, line, x, y, AppData.COLOR_BLACK, 12, 0);
				y += 16;
				line = c == '\n' ? string.Empty : c.ToString();
			}
		}

		//新聞: newsTitles_[id] (<0>.. は s のタブ区切り)
		public static SubForm MakeNews(int id, string s)
		{
			SubForm f = new SubForm(ID_NEWS);
			f.title_ = "新聞";
			f.msg_ = Language.LT(AppData.GetInstance().newsTitles_[id], s);
			return f;
		}

		//会話: talks_[talkId] のタブ区切り 1:話す人 4:文
		public static SubForm MakeTalkForm(int talkId, string s)
		{
			string[] sa = StringUtil.Split(AppData.talks_[talkId], "\t");
			SubForm f = MakeTalkForm2(sa[4], s, java.lang.JInteger.ParseInt(sa[2]), java.lang.JInteger.ParseInt(sa[3]), 0);
			f.title_ = sa[1];
			return f;
		}

		//会話: picture1, picture2 は絵 (value1_, value2_)
		public static SubForm MakeTalkForm2(string text, string s, int picture1, int picture2, int spProcType)
		{
			SubForm f = new SubForm(ID_TALK);
			f.msg_ = Language.LT(text, s);
			f.value1_ = picture1;
			f.value2_ = picture2;
			return f;
		}

		//イベント: msg は eventMsgs_ の行 "id&題&本文"
		public static SubForm MakeEvent(string msg, string s)
		{
			string[] sa = StringUtil.Split(msg, "&");
			SubForm f = new SubForm(ID_EVENT);
			f.title_ = sa[1];
			f.msg_ = Language.LT(sa[2], s);
			return f;
		}

		//アイコン: 種類ごとのセブ(resBaseballCom_ の ICON_SEB + 種類)の index 番目
		public const int ICON_SEB = 100;
		public static void Draw_icon(Graphics g, int x, int y, int iconType, int index, params int[] a)
		{
			ResourceManager res = AppData.GetInstance().resBaseballCom_;
			res.seb[ICON_SEB + iconType].DrawFrame(g, x, y, res.img, index, -1);
		}

		public static void Draw_schoolYear(Graphics g, int x, int y, int year)
		{
			DrawString2_shadow(g, year + "年", x, y, AppData.COLOR_WHITE, AppData.COLOR_BLACK, 10, 0);
		}

		public static void Draw_battingOrder(Graphics g, int x, int y, int order)
		{
			AppData.GetInstance().DrawNumImage(g, 12, order, x, y);
		}

		//ウィンドウのキャラ: resBaseballHumanBody_ のセブ sebIndex の frame コマ
		public static void Draw_windowChara_sebF(Graphics g, int a, int sebIndex, int c, int frame, int x, int y, int flags)
		{
			ResourceManager res = AppData.GetInstance().resBaseballHumanBody_;
			res.seb[sebIndex].DrawFrame(g, x, y, res.img, frame, flags);
		}

		//その文字サイズでの文字列の幅
		public static int Get_strLen(Graphics g, string s, int size)
		{
			PushFontSize(g, size);
			int w = g.GetFont(null).StringWidth(s);
			BackFontSize(g);
			return w;
		}

		//幅に収まる文字サイズ(minSizeより小さくしない)
		public static int Get_strFitLen_fontSize(Graphics g, string s, int maxSize, int width, int minSize)
		{
			int size = maxSize;
			for (; size > minSize; size--)
			{
				if (Get_strLen(g, s, size) <= width)
				{
					break;
				}
			}
			return size;
		}

		public static void DrawString2_shadow(Graphics g, string s, int x, int y, int color, int shadowColor, int size, int anchor)
		{
			DrawString_colorAndFontSize(g, s, x + 1, y + 1, shadowColor, size, anchor);
			DrawString_colorAndFontSize(g, s, x, y, color, size, anchor);
		}

		public static void DrawString_colorAndFontSize(Graphics g, string s, int x, int y, int color, int size, int anchor)
		{
			g.SetColor(color);
			PushFontSize(g, size);
			g.DrawString(s, x, y, anchor);
			BackFontSize(g);
		}

		// ウィンドウ演出 (AppData.effects_ を進め、出し終えたものを消す)
		public static void UpdateEffect()
		{
			java.util.Vector<int[]> effects = AppData.effects_;
			for (int i = effects.Size() - 1; i >= 0; i--)
			{
				int[] e = effects.ElementAt(i);
				if (++e[5] >= e[4] + AppData.EFFECT_TIME)
				{
					effects.RemoveElementAt(i);
				}
			}
		}

		public static void AddEffectVStop(int id, int x, int y, int delay, params int[] a)
		{
			AppData.AddEffectVStop(id, x, y, delay, a);
		}

		//練習メーター i(1-8) の能力id (能力 0-7)
		public static int Get_trainingMeter_paramId(int i)
		{
			return i - 1;
		}

		//店と協会の NEW 印は各データの new_ から出すので、ここで覚えることはない
		public static void Update_shopAssociationNewMarkInfo(int i)
		{
		}
	}
}
