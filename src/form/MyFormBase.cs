using main;
using game;
using game_baseball;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace form
{
	// ゲームの全フォームの基底
	public class MyFormBase : FormBase
	{
		// シングルトンは使う時に取る(フォームはAppDataの読み込み中に作られる)
		public AppData apdat_ { get { return AppData.GetInstance(); } }
		public UserData udat_ { get { return UserData.GetInstance(); } }
		public Canvas canvas_ { get { return Canvas.GetInstance(); } }
		public FormManager formMan_ { get { return FormManager.GetInstance(); } }
		public GameManager gameManager_ { get { return GameManager.GetInstance(); } }
		public SchoolManager schoolManager_ { get { return SchoolManager.GetInstance(); } }

		public int state_;			//状態
		public int frame_;			//フレームカウンタ
		public int select_;			//カーソル
		public int scrollValue_;	//スクロール位置

		public void ChangeState(int state)
		{
			state_ = state;
		}

		//ウィンドウを上に開く
		public void Push(MyFormBase f)
		{
			formMan_.Push(f);
		}

		//一番上のウィンドウを閉じる
		public bool Pop()
		{
			return formMan_.Pop();
		}

		public static string LT(string key)
		{
			return Language.LT(key, "");
		}

		public static void PushFontSize(Graphics g, int size)
		{
			g.PushFontSize(size);
		}

		public static void BackFontSize(Graphics g)
		{
			g.PopFontSize();
		}

		//金額の文字列
		public static string YEN(string unit, long v, bool comma)
		{
			return (comma ? AppData.CommaSeparate(v) : v.ToString()) + unit;
		}
	}
}
