using System;
using bririlin.unity.ui;
using bririlin.unity.util;
using cfg;
using data;
using game_baseball;
using game_soccer;
using main;
using surface;

namespace form
{
	// 学校画面
	public class BaseballForm : MyFormBase
	{
		public static int TOPBAR_H = 20;		//上のバーの高さ
		public static int VIEW_W = 240;
		public static int VIEW_H = 240;
		public static int GAME_VIEW_W = 240;
		public static int GAME_VIEW_H = 240;

		public static bool DEBUG_PROGRESSTIME_STOP = false;	//時間を止める
		public static string[] TIMEEFFECT_RENDERNAME = { "通常", "ブレンド" };

		public int scale_ = 100;	//拡大率(%)
		public int[] timeEffect_ = new int[7];	//時間帯の光: 描画モード, src, dst, R, G, B, アルファ
		public bool isBuildTrack_;
		public bool touchBuildDrag_;

		public override int GetId()
		{
			return 7;
		}

		// 時計: 1週(save_.ints[4] 0..WEEK_SECOND, 1単位10分)を学校の1日 0:00-24:00 として進める.
		// 100%の速さ(MyConfig.DEBUG_CHECK_PLAYTIME_RATE)で1フレーム1分: 1時間60, 1日=1週1440, 1か月(4週)5760フレーム
		public const int DAY_MINUTE = 1440;
		public int minute_;		//今の時刻(分)
		private int minuteOld_;	//前のフレームの時刻(分)
		private int timeRest_;	//1分に満たない進み(%)
		private Property timeSave_;	//時計を始めたセーブデータ

		public override void Update()
		{
			frame_++;
			if (state_ == 5)
			{
				//土地の拡張(UserData.Proc_extend が状態5にする): 拡張して終える
				Proc_extend(apdat_.extendData_[udat_.paramI_[26]], true);
			}
			Back_view();
			Update_time();
			schoolManager_.Update_main();
			schoolManager_.Proc_checkHour_forceReturn(frame_);
			udat_.Update_monthReport();
			Update_playerScreenPos();
			Update_touch();
			apdat_.camera.Update_cameraPos();
			//学校を離れる(試合・ウィンドウ)時のために視点を覚える
			apdat_.camera.Save_cameraPos();
			udat_.Save_schoolCameraPos();
			TournamentData.Proc_updateEntryHour();	//エントリーの時刻になったら試合へ
			if (MyConfig.DEBUG_CMD && apdat_.IsPushSoftLabel(1))
			{
				Push(new DebugForm());
			}
		}

		//描画の座標系(カメラが画面の中央)
		public override void Draw(Graphics g)
		{
			GameCamera.SetDrawCenter(0, 0, GAME_VIEW_W, GAME_VIEW_H);
			//学校: 人、施設、練習場、校門を深さの順に
			schoolManager_.Draw_insert(g, false);
			apdat_.DrawGameObjects(g);
			apdat_.DrawEffect(g);
			SubForm.UpdateEffect();
			apdat_.camera.DrawCursor(g);
			Draw_touchEffect(g);
			udat_.Draw_monthReport(g);
			apdat_.Draw_popupMessage(g);
		}

		//タッチの波紋: 画面に触れた最初のフレームに足し、進めて描く(学校と試合の画面)
		public const int TOUCHEFFECT_IMG = 16;	//resBaseballCom_.img
		public static void Draw_touchEffect(Graphics g)
		{
			TouchEffectManager manager = TouchEffectManager.GetInstance();
			GameView view = GameView.GetInstance();
			if (GameView.firstTouch_)
			{
				Image img = AppData.GetInstance().resBaseballCom_.img[TOUCHEFFECT_IMG];
				int[] arg = new int[TouchEffect.IMGTOUCHIDX_MAX];
				arg[TouchEffect.IMGTOUCHIDX_DX] = view.lastTouchX - img.GetWidth() / 2;
				arg[TouchEffect.IMGTOUCHIDX_DY] = view.lastTouchY - img.GetHeight() / 2;
				arg[TouchEffect.IMGTOUCHIDX_RESOURCEID] = TouchEffect.IMGTOUCHRESOURCEID_BASEBALLCOM;
				arg[TouchEffect.IMGTOUCHIDX_IMGID] = TOUCHEFFECT_IMG;
				arg[TouchEffect.IMGTOUCHIDX_SEBID] = -1;
				arg[TouchEffect.IMGTOUCHIDX_FADESPEED] = -1;
				arg[TouchEffect.IMGTOUCHIDX_SCALE] = -1;
				manager.AddEffect(view, TouchEffect.ID_IMG_TOUCH, view.lastTouchX, view.lastTouchY, null, arg);
			}
			manager.Frame();
			manager.Draw(g);
		}

		private Property viewSave_;	//視点を読んだセーブデータ

		//学校の視点を戻す: 新規ゲーム・ロードの後はユーザーデータから、他のフォーム(試合)がカメラを動かしていたら離れた時の位置へ
		private void Back_view()
		{
			GameCamera camera = apdat_.camera;
			if (viewSave_ != apdat_.save_)
			{
				viewSave_ = apdat_.save_;
				udat_.Reflect_schoolCameraPos();
				camera.Save_cameraPos();
			}
			else if (GameCamera.camera_pos.x_ != GameCamera.save_camera_pos_.x_ || GameCamera.camera_pos.y_ != GameCamera.save_camera_pos_.y_)
			{
				camera.Back_cameraPos();
			}
		}

		//タップの判定(GameCamera.Collision_player)に使う画面位置. 試合ではTeamが毎フレーム計算する
		private void Update_playerScreenPos()
		{
			for (int i = 0; i < schoolManager_.playerList_.Size(); i++)
			{
				Player player = schoolManager_.playerList_.ElementAt(i);
				GameCamera.ConvertGlobalToScreen(player.pos_, player.screen_pos);
			}
		}

		private bool touching_;		//タッチ中
		private bool touchMoved_;	//タッチが動いた(タップでない)
		private int touchStartX_, touchStartY_, touchOldX_, touchOldY_;

		//タッチ: ドラッグでカメラを動かす(離した後は惰性), 動かさずに離すとタップ, 決定キーはカーソルの位置をタップ
		private void Update_touch()
		{
			GameCamera camera = apdat_.camera;
			GameView view = GameView.GetInstance();
			int x = view.lastTouchX;
			int y = view.lastTouchY;
			if (GameView.firstTouch_)
			{
				touching_ = true;
				touchMoved_ = false;
				touchStartX_ = touchOldX_ = x;
				touchStartY_ = touchOldY_ = y;
			}
			else if (GameView.touched_)
			{
				if (Math.Abs(x - touchStartX_) + Math.Abs(y - touchStartY_) > 8)
				{
					touchMoved_ = true;
				}
				//指と一緒に地図が動く: カメラは指の逆へ(GameCameraは y に -z を足す)
				camera.touchCameraSpeed_.Set((touchOldX_ - x) * 100f / scale_, 0, (touchOldY_ - y) * 100f / scale_);
				touchOldX_ = x;
				touchOldY_ = y;
			}
			else if (touching_)
			{
				if (!touchMoved_)
				{
					//画面の位置をマップのスクリーン座標へ(GameCamera.ConvertScreenToCameraの逆)
					int sx = x * 100 / scale_ - GameCamera.DRAW_CENTER_X + (int)GameCamera.camera_pos.x_;
					int sy = GameCamera.DRAW_VIEW_Y + GameCamera.DRAW_VIEW_H - y * 100 / scale_ - GameCamera.DRAW_CENTER_Y + (int)GameCamera.camera_pos.y_;
					camera.Collision(sx, sy, camera.subPlayer_);
				}
				touching_ = false;
			}
			if (canvas_.CheckKeyPulse(1048576) && camera.Is_drawAbleCursor())
			{
				camera.Collision((int)GameCamera.camera_cursor_pos.x_, (int)GameCamera.camera_cursor_pos.y_, camera.subPlayer_);
			}
		}

		//時計を進める. 週の終わりで止めてから次の週へ
		private void Update_time()
		{
			int[] ints = apdat_.save_.ints;
			if (timeSave_ != apdat_.save_)
			{
				//新規ゲーム・ロードの後は時計をセーブデータに合わせる
				timeSave_ = apdat_.save_;
				minute_ = ints[4] * DAY_MINUTE / AppData.WEEK_SECOND;
				timeRest_ = 0;
				schoolManager_.Set_minute_now(minute_);
			}
			minuteOld_ = minute_;
			if (!DEBUG_PROGRESSTIME_STOP)
			{
				timeRest_ += MyConfig.DEBUG_CHECK_PLAYTIME_RATE;
				minute_ = Math.Min(minute_ + timeRest_ / 100, DAY_MINUTE);
				timeRest_ %= 100;
				ints[4] = minute_ * AppData.WEEK_SECOND / DAY_MINUTE;
				if (minute_ >= DAY_MINUTE)
				{
					minute_ = 0;
					ints[4] = 0;
					timeRest_ = 0;
					Proc_weekEnd();
				}
			}
			schoolManager_.Set_minute_now(minute_);
		}

		//週・月・年の変わり目. 月の初めにレジューム用のセーブ
		private void Proc_weekEnd()
		{
			int[] ints = apdat_.save_.ints;
			ints[3]++;
			if (ints[3] < 4)
			{
				return;
			}
			ints[3] = 0;
			udat_.Proc_monthTurn();
			ints[2] = (ints[2] + 1) % 12;
			if (ints[2] == 0)
			{
				ints[1]++;	//1月で年が進む
			}
			apdat_.mapMain_.Update_seasonMapchip();
			apdat_.SaveGame(true);
		}

		//時刻の判定. 窓 = その間ずっと真, 点 = その時刻に達したフレームだけ真
		public bool Is_timeJudge(int id)
		{
			switch (id)
			{
				case 0: return Is_timeIn(510, 930);		//窓 8:30-15:30 授業中(教室の勉強を続ける)
				case 1: return Is_timeIn(360, 1170);	//窓 6:00-19:30 部活の時間(外れると練習中止・強制下校)
				case 2: return Is_timeIn(360, 1080);	//窓 6:00-18:00 練習を始められる
				case 3: return GetTimeDayDispHour() >= MyConfig.DEBUG_CHECK_PRACTICEGROUND_SELECTABLE_TIME;	//デバッグ: 練習場へ行ける時刻
				case 4: return Is_timeIn(360, 1020);	//窓 6:00-17:00 生徒・通行人が現れる
				case 5: return Is_timeIn(480, 960);		//窓 8:00-16:00 同じく1年目4月
				case 10: return Is_timeReach(360);		//点 6:00 校門が開く
				case 11: return Is_timeReach(1200);		//点 20:00 校門が閉まる
				case 12: return !Is_timeIn(300, 1320);	//窓 22:00-5:00 消灯(明かりの場所も時刻どおり暗い)
				case 13: return !Is_timeIn(360, 1140);	//窓 19:00-6:00 施設の利用時間外
				case 18: return Is_timeReach(510);		//点 8:30 始業チャイム(経路なし警告, 夏休みの知らせ)
				case 19: return Is_timeReach(930);		//点 15:30 終業チャイム
				case 20: return Is_timeReach(1320);		//点 22:00 寮の能力アップ
				case 21: return apdat_.save_.ints[3] == 0 && Is_timeReach(600);	//点 第1週10:00 大会の案内(月1回)
			}
			return false;
		}

		//今の時刻が from 以上 to 未満(分)か
		private bool Is_timeIn(int from, int to)
		{
			return from <= minute_ && minute_ < to;
		}

		//このフレームで時刻 m(分)に達したか
		private bool Is_timeReach(int m)
		{
			if (minuteOld_ == minute_)
			{
				return false;
			}
			if (minuteOld_ < minute_)
			{
				return minuteOld_ < m && m <= minute_;
			}
			return minuteOld_ < m || m <= minute_;
		}

		//時計の時(0-23)
		public int GetTimeDayDispHour()
		{
			return minute_ / 60;
		}

		//全体を描き直す(描画の代わりは毎フレーム全部描く)
		public void SetAllDraw()
		{
		}

		public bool IsTopForm()
		{
			return apdat_.IsTopForm(this);
		}

		public int GetGameWidth()
		{
			return GAME_VIEW_W;
		}

		public int GetGameHeight()
		{
			return GAME_VIEW_H;
		}

		//施設を置けるか(建設モード 0/7): 施設の大きさ(反転なし、TenantData.Build と同じ向き)の全マスが校内で施設も道もない.
		//道(1, 2)は UserData.Proc_setBuildSchoolPoint_road* がマスごとに MapchipMain.Is_buildAble_road で見る
		public bool ChBuild_all(int[] address, TenantData tenantData, int buildMode, bool b)
		{
			int[] size = TenantData.MAPCHIPPATTERN_SIZE[tenantData.mapchipPattern_];
			for (int y = 0; y < size[1]; y++)
			{
				for (int x = 0; x < size[0]; x++)
				{
					if (!game.MapMain.Is_inSchool(address[0] - x, address[1] + y))
					{
						return false;
					}
					game.MapchipMain mapchip = apdat_.mapchipMain_[address[1] + y][address[0] - x];
					if (mapchip.GetTenant() != null || mapchip.roadDataId_ != -1)
					{
						return false;
					}
				}
			}
			return true;
		}

		//土地の拡張: 用地を校内にして地図を数え直す. endExtend(UserData.Proc_extend の状態5から)なら UserData.End_extend で終える
		public void Proc_extend(ExtendData extendData, bool endExtend)
		{
			extendData.Set_actInfo();
			apdat_.mapMain_.Update_mapchipBaseInfo(false, null);
			if (endExtend)
			{
				udat_.End_extend();
			}
		}
	}
}
