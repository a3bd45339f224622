using System;
using bririlin.unity.ui;
using cfg;
using main;
using game_baseball;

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

		//試合画面を開いた時: 拡大率を最小値以上に. グラウンドがなければ作る(ミニゲーム、フェンスチェックは試合の開始を通らない)
		public void Init()
		{
			frame_ = 0;
			if (apdat_.map_ == null)
			{
				game.Map.GameStart();
			}
			scale_ = AppData.Clamp(scale_, MyConfig.BASEBALLMATCHFORM_SCALE_MIN, 100);
		}

		//試合を進める. 試合結果の画面が閉じたら学校へ戻る(次の試合は GameManager の状態0から)
		public override void Update()
		{
			if (frame_ == 0)
			{
				Init();
			}
			frame_++;
			if (gameManager_.paramI_[GameManager.PARAMI_GAMEEND] == 2)
			{
				gameManager_.Init();
				frame_ = 0;
				formMan_.ChangeCurrentForm(apdat_.frmBaseball_, false);
				return;
			}
			for (int i = gameManager_.Get_fastModeUpdateNum(); i > 0; i--)
			{
				gameManager_.Update();
				if (formMan_.GetTopForm() != this)
				{
					break;
				}
			}
		}

		public override void Draw(Graphics g)
		{
			gameManager_.Draw(g, false);
		}
	}
}
