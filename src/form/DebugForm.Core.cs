using System;

namespace form
{
	// DebugForm: 項目の値と作業用の配列(ページの処理は DebugForm.cs の Update_param)
	public partial class DebugForm : MyFormBase
	{
		public static int MAPCHIP_REFRECT_DATAID = 0;	//反射を調べる試合マップチップ
		public static string[] CH_DIGEST_MSG = { "通常", "通常+1", "好調", "不調6", "不調7", "不調8" };
		// [0 最小, 1 最大][0 ﾗﾝｸ0, 1 ﾗﾝｸ1000]
		public static int[][] SETTENANTPARAM_INCOME = {
			new int[] { 100, 1000 },
			new int[] { 200, 2000 }
		};
		public static int[][] SETTENANTPARAM_UPKEEP = {
			new int[] { 50, 500 },
			new int[] { 100, 1000 }
		};
		public static float[] ITEM_EXP_TYPE_RATE = { 1f, 1.5f, 2f, 3f };	//アイテムの種類ごと

		// xlsログアウト用の作業配列
		public static int[] setTenantParam_comatibility = new int[4];
		public static float[] setTenantParam_4pointW = new float[4];
		public static int[] itemParam_specialInfo = new int[8];
		public static float[] itemParam_w = new float[8];
		public static int[] itemTenantParam_specialInfo = new int[4];
		public static float[] itemTenantParam_w = new float[4];

		public string[][] TEXT_P0;		//今のページの行 [項目名, 値]
		public string[] on_off = { "OFF", "ON" };
		public int mode;
		public int type_;
		public int depthBitsValue;
		public int flg_menuOpen;

		public int ch_talks, ch_eventMsgs, ch_event, ch_news, ch_popUp, ch_report, ch_mainWindow, ch_nameValue;
		public int ch_bgmIndex, ch_seIndex, ch_bgmVolumeIndex, ch_seVolumeIndex;
		public int ch_virtualPlayData_value;
		public int ch_schoolPointLvUp00, ch_schoolPointLvUp01, ch_schoolPointLvUp02, ch_schoolPointLvUp03;
		public int ch_associationCommentDataId_, ch_playerCommentDataId_, ch_popupPlayerDataName_;
		public int ch_cpuNameDataId_, ch_cpuNameDataIndex1_, ch_cpuNameDataIndex2_;
		public int ch_digestMsgId_, ch_report_learnBreakBall_, ch_checkAppearMaxNum_fanNum_;
		public int ch_fukidashi_assist_id_, ch_fukidashi_assist_index_;
		public int ch_fukidashi_player_id_, ch_fukidashi_player_index_;
		public int ch_fukidashi_tenant_dataId_, ch_fukidashi_tenant_index_;
		public int ch_tournament_script_dataId_, ch_tournament_script_type_;
		public int ch_skill_allOn_, ch_team_;

		public int charaAnimeData_dataId_, charaAnimeData_direct_, charaAnimeData_frame_, charaAnimeData_anime_, charaAnimeData_playerDataId_;
		public int extendIndex_;
		public int nameValueAreaId_;
		public int teatMatch_teamDataId_;
		public int teatMatch_teamWarpotential;

		public DebugForm()
		{
		}

		public override int GetId()
		{
			return 9;
		}

		public void Proc_setVirtualPlayData(int value)
		{
			throw new NotImplementedException();
		}

		public void SetCharaAnimeData(int dataId)
		{
			throw new NotImplementedException();
		}

		public void LogoutCharaAnimeData()
		{
			throw new NotImplementedException();
		}

		//施設をただで建てる
		public static void Proc_virtualBuild(int tenantDataId)
		{
			throw new NotImplementedException();
		}

		public void Proc_xls_setPlayerMaxParam()
		{
			throw new NotImplementedException();
		}

		public void Proc_xls_setTeamMaxParam()
		{
			throw new NotImplementedException();
		}

		public void Proc_xls_setTournamentParam()
		{
			throw new NotImplementedException();
		}

		public void Proc_xls_setSponsorParam()
		{
			throw new NotImplementedException();
		}

		public void Proc_xls_setExtendParam()
		{
			throw new NotImplementedException();
		}

		public void Proc_xls_logout_pointUse()
		{
			throw new NotImplementedException();
		}
	}
}
