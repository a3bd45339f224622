using System;
using data;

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

		public override void Update()
		{
			frame_++;
		}

		//時刻の判定点に達したフレームか
		public bool Is_timeJudge(int id)
		{
			throw new NotImplementedException();
		}

		public int GetTimeDayDispHour()
		{
			throw new NotImplementedException();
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

		//施設を置けるか
		public bool ChBuild_all(int[] address, TenantData tenantData, int buildMode, bool b)
		{
			throw new NotImplementedException();
		}

		//土地の拡張
		public void Proc_extend(ExtendData extendData, bool b)
		{
			throw new NotImplementedException();
		}
	}
}
