using System;
using bririlin.unity.ui;
using bririlin.unity.util;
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
			apdat_.DrawGameObjects(g);
			apdat_.DrawEffect(g);
			apdat_.camera.DrawCursor(g);
			if (gameManager_.IsState(5) || gameManager_.IsState(6))
			{
				Draw_hud(g);
			}
			BaseballForm.Draw_touchEffect(g);
		}

		public const int RESULTMSG_TIME = 60;	//結果のメッセージを出すフレーム数
		private int resultMsgNum_;	//見た結果のメッセージの数
		private int resultMsgCnt_;

		//試合のHUD: スコアボード(回、チーム、得点)、カウント、打者と投手、結果のメッセージ、実況
		private void Draw_hud(Graphics g)
		{
			g.SetColor(AppData.COLOR_BLACK);
			g.FillRect(0, 0, GAME_VIEW_W, VIEW_Y);
			int tern = gameManager_.Get_inningTern(true);
			SubForm.DrawString_colorAndFontSize(g, Language.LT("<0>回<1>", (gameManager_.Get_inning() + 1) + "\t" + (tern == 0 ? "表" : "裏")), 2, 4, AppData.COLOR_WHITE, 10, 0);
			for (int i = 0; i < 2; i++)
			{
				int score = 0;
				for (int j = 0; j < GameManager.SCORE_INNING_MAX; j++)
				{
					score += gameManager_.GetDispScore(j, i);
				}
				SubForm.DrawString_colorAndFontSize(g, gameManager_.teams_[i].GetTeamData().Get_name2(), 44 + 86 * i, 4, AppData.COLOR_WHITE, 10, 0);
				apdat_.DrawNumImage(g, 12, score, 126 + 86 * i, 4, 0, 4);
			}
			//カウント: ストライク2、ボール3、アウト2 のランプ
			int[] lamps = { 2, 3, 2 };
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < lamps[i]; j++)
				{
					g.SetColor(j < gameManager_.GetDispCount(i) ? Graphics.GetColorOfRGB(255, 200, 0) : Graphics.GetColorOfRGB(80, 80, 80));
					g.FillArc(4 + 8 * j, VIEW_Y + 4 + 8 * i, 6, 6, 0, 360);
				}
			}
			Player batter = gameManager_.GetOffenceTeam().GetBatter();
			if (batter != null)
			{
				gameManager_.Draw_batterInfo_face(g, 0, gameManager_.GetWindowInfoBaseLeftBtmY(1), batter);
			}
			Player pitcher = gameManager_.GetDeffenceTeam().GetPitcher();
			if (pitcher != null)
			{
				gameManager_.Draw_batterInfo_face(g, GAME_VIEW_W - 100, gameManager_.GetWindowInfoBaseRightBtmY(1), pitcher);
			}
			//結果のメッセージ: 新しいものを RESULTMSG_TIME の間
			java.util.Vector<int[]> msgs = gameManager_.digestResultMsgList_;
			if (msgs.Size() != resultMsgNum_)
			{
				resultMsgNum_ = msgs.Size();
				resultMsgCnt_ = 0;
			}
			if (resultMsgNum_ > 0 && resultMsgCnt_++ < RESULTMSG_TIME)
			{
				object[] msg = gameManager_.Get_digestResultMsg(msgs.ElementAt(resultMsgNum_ - 1));
				int color = (int)msg[4] == 0 ? AppData.COLOR_WHITE : Graphics.GetColorOfRGB(255, 220, 0);
				SubForm.DrawString2_shadow(g, (string)msg[0], GAME_VIEW_W / 2, VIEW_Y + 60, color, AppData.COLOR_BLACK, 14, 2);
			}
			//実況 (DigestMsgManager): 審判のコール、打席に入る打者の今日の成績
			object[] digest = gameManager_.digestMsgManager_.msg_;
			if (digest != null)
			{
				string s = string.Empty;
				if ((int)digest[0] == DigestMsgManager.MSGTYPE_REFEREE)
				{
					int fukidashi = Player.REFEREECALL_FUKIDASHI[(int)digest[1]];
					s = fukidashi == -1 ? string.Empty : Player.CF_STR[fukidashi][0];
				}
				else
				{
					int slump = (int)digest[1];
					s = Language.LT("<0>  今日<1>打数<2>安打", ((Player)digest[5]).GetPlayerData().GetFullName() + "\t" + digest[4] + "\t" + (slump == 4 ? digest[2] : digest[3]));
				}
				SubForm.DrawString2_shadow(g, s, 4, VIEW_Y + 30, AppData.COLOR_WHITE, AppData.COLOR_BLACK, 10, 0);
			}
		}
	}
}
