using System;
using data;
using bririlin.unity.ui;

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

		public int id_;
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

		public static SubForm MakeNews(int id, string s)
		{
			throw new NotImplementedException();
		}

		public static SubForm MakeTalkForm(int talkId, string s)
		{
			throw new NotImplementedException();
		}

		public static SubForm MakeTalkForm2(string text, string s, int a, int b, int spProcType)
		{
			throw new NotImplementedException();
		}

		public static SubForm MakeEvent(string msg, string s)
		{
			throw new NotImplementedException();
		}

		public static void Draw_icon(Graphics g, int x, int y, int iconType, int index, params int[] a)
		{
			throw new NotImplementedException();
		}

		public static void Draw_schoolYear(Graphics g, int x, int y, int year)
		{
			throw new NotImplementedException();
		}

		public static void Draw_battingOrder(Graphics g, int x, int y, int order)
		{
			throw new NotImplementedException();
		}

		public static void Draw_windowChara_sebF(Graphics g, int a, int b, int c, int d, int x, int y, int flags)
		{
			throw new NotImplementedException();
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

		// ウィンドウ演出
		public static void UpdateEffect()
		{
			throw new NotImplementedException();
		}

		public static void AddEffectVStop(int id, int x, int y, int delay, params int[] a)
		{
			throw new NotImplementedException();
		}

		public static int Get_trainingMeter_paramId(int i)
		{
			throw new NotImplementedException();
		}

		public static void Update_shopAssociationNewMarkInfo(int i)
		{
			throw new NotImplementedException();
		}
	}
}
