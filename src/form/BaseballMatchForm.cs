using System;

namespace form
{
	// 試合画面 (状態 20 通常, 21 ミニゲーム, 22 フェンスチェック, 23 ダイジェスト)
	public class BaseballMatchForm : MyFormBase
	{
		public static int VIEW_Y = 20;			//ゲーム画面の上端(上のバーの下)
		public static int GAME_VIEW_W = 240;
		public static int GAME_VIEW_H = 240;

		public int scale_ = 100;	//拡大率(%)

		public override int GetId()
		{
			return 8;
		}

		public void Init()
		{
			throw new NotImplementedException();
		}
	}
}
