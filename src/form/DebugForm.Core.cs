using System;
using bririlin.unity.ui;
using bririlin.unity.util;
using data;
using game;
using main;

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
			//音量は保存されている値から
			ch_bgmVolumeIndex = apdat_.sysSave_.ints[4];
			ch_seVolumeIndex = apdat_.sysSave_.ints[5];
			//仮想ﾃﾞｰﾀは今の年月から
			ch_virtualPlayData_value = apdat_.save_.ints[1] * 12 + apdat_.save_.ints[2];
			SetCharaAnimeData(charaAnimeData_dataId_);
			//試合ﾃｽﾄ(ﾍﾟｰｼﾞ4)の相手は練習試合のある最初のﾁｰﾑ
			foreach (TournamentData td in apdat_.tournamentData_)
			{
				if (!td.IsTournamentFormal())
				{
					teatMatch_teamDataId_ = td.Get_matchTeamData().id_;
					break;
				}
			}
		}

		public override int GetId()
		{
			return 9;
		}

		public override void Update()
		{
			frame_++;
			if (type_ == 1)
			{
				//ｱﾄﾗｽﾁｪｯｸ: 決定かｿﾌﾄｷｰ2でﾒﾆｭｰへ戻る
				if (canvas_.CheckKeyPulse(1048576) || apdat_.IsPushSoftLabel(2))
				{
					type_ = 0;
				}
				return;
			}
			//ﾍﾟｰｼﾞを作って入力を処理する. false: 出すﾍﾟｰｼﾞがない → 閉じる
			if (!Update_param())
			{
				Pop();
			}
		}

		public const int ROW_NUM = 15;	//1画面の行数
		public const int ROW_H = 16;
		public static int COLOR_SELECT = Graphics.GetColorOfRGB(255, 255, 0);

		//TEXT_P0 を scrollValue_ から15行、選んでいる行に印
		public override void Draw(Graphics g)
		{
			g.SetColor(AppData.COLOR_BLACK);
			g.FillRect(0, 0, BaseballForm.VIEW_W, ROW_NUM * ROW_H);
			if (type_ == 1)
			{
				ImageAtlasManager manager = ImageAtlasManager.GetInstance();
				for (int i = 0; i < manager.GetAtlasCount() && i < ROW_NUM; i++)
				{
					ImageAtlas atlas = manager.GetAtlas(i);
					SubForm.DrawString_colorAndFontSize(g, "atlas" + i + ": " + (atlas == null ? "-" : atlas.GetHint()), 4, i * ROW_H, AppData.COLOR_WHITE, 12, 0);
				}
				return;
			}
			if (TEXT_P0 == null)
			{
				return;
			}
			for (int i = 0; i < ROW_NUM && scrollValue_ + i < TEXT_P0.Length; i++)
			{
				int row = scrollValue_ + i;
				bool isSelect = row == select_;
				SubForm.DrawString_colorAndFontSize(g, (isSelect ? "▶" : "\u3000") + TEXT_P0[row][0] + TEXT_P0[row][1], 0, i * ROW_H, isSelect ? COLOR_SELECT : AppData.COLOR_WHITE, 12, 0);
			}
		}

		//仮想ﾃﾞｰﾀの作成: value(年*12+月)まで1か月ずつ月替わりを進める
		public void Proc_setVirtualPlayData(int value)
		{
			int[] ints = apdat_.save_.ints;
			while (ints[1] * 12 + ints[2] < value)
			{
				udat_.Proc_monthTurn();
				udat_.Record_monthPlayData();
				ints[2] = (ints[2] + 1) % 12;
				if (ints[2] == 0)
				{
					ints[1]++;
				}
			}
			ints[3] = 0;
			apdat_.mapMain_.Update_seasonMapchip();
		}

		public void SetCharaAnimeData(int dataId)
		{
			charaAnimeData_dataId_ = dataId;
			charaAnimeData_frame_ = 0;
			charaAnimeData_direct_ = apdat_.charaAnimeData_[dataId].direct_;
		}

		//編集したｱﾆﾒﾃﾞｰﾀを表の1行(CharaAnimeData.Load の並び)で出す
		public void LogoutCharaAnimeData()
		{
			CharaAnimeData d = apdat_.charaAnimeData_[charaAnimeData_dataId_];
			string s = d.id_ + "\t" + d.name_ + "\t" + d.charaAnimeSebDataId_ + "\t" + d.direct_
				+ Logout_parts(d.isUseBody_, d.body_) + Logout_parts(d.isUseHead_, d.head_) + Logout_parts(d.isUseHelmet_, d.helmet_)
				+ Logout_parts(d.isUseGlove_, d.glove_) + Logout_parts(d.isUseBat_, d.bat_)
				+ "\t" + d.dataOffSetIndex_ + "\t" + d.explain_ + "\t" + d.flag_;
			Log.Info("■DebugForm.cs ｱﾆﾒﾃﾞｰﾀのﾛｸﾞｱｳﾄ ------------------------------\n" + s, null);
		}

		static string Logout_parts(bool isUse, int[][] parts)
		{
			string s = "\t" + (isUse ? 1 : 0);
			foreach (int[] p in parts)
			{
				s += "\t" + string.Join("&", p);
			}
			return s;
		}

		//施設をただで建てる: 置ける最初の場所に建てる(ない施設idは何もしない)
		public static void Proc_virtualBuild(int tenantDataId)
		{
			AppData apdat = AppData.GetInstance();
			if (tenantDataId >= apdat.tenantData_.Length)
			{
				return;
			}
			TenantData tenantData = apdat.tenantData_[tenantDataId];
			for (int y = 0; y < apdat.mapchipMain_.Length; y++)
			{
				for (int x = 0; x < apdat.mapchipMain_[y].Length; x++)
				{
					int[] address = { x, y };
					if (!apdat.frmBaseball_.ChBuild_all(address, tenantData, 0, false))
					{
						continue;
					}
					Tenant tenant = TenantData.Build(address, tenantDataId, 0, false, false);
					TenantData.Proc_updateExistInfo();
					apdat.mapMain_.Update_mapchipBaseInfo(false, tenant);
					apdat.udat_.Update_researchSchoolPoint_tenantFix(0, tenant);
					return;
				}
			}
		}

		//選手: 初期LVとｽﾃｰﾀｽ、最後に列ごとの最大
		public void Proc_xls_setPlayerMaxParam()
		{
			string str = "■xls_選手_ﾊﾟﾗﾒｰﾀ_ﾛｸﾞｱｳﾄ ------------------------------\n";
			int[] max = new int[PlayerData.LVPARAM_MAX + PlayerData.PARAMSTATUS_MAX];
			foreach (PlayerData pd in apdat_.playerData_)
			{
				int[] v = new int[max.Length];
				Array.Copy(pd.xls_lv_, v, Math.Min(pd.xls_lv_.Length, PlayerData.LVPARAM_MAX));
				Array.Copy(pd.xls_paramStatus_, 0, v, PlayerData.LVPARAM_MAX, Math.Min(pd.xls_paramStatus_.Length, PlayerData.PARAMSTATUS_MAX));
				for (int i = 0; i < max.Length; i++)
				{
					max[i] = Math.Max(max[i], v[i]);
				}
				str += pd.id_ + "\t" + pd.GetFullName() + "\t" + string.Join("\t", v) + "\n";
			}
			Log.Info(str + "最大\t\t" + string.Join("\t", max) + "\n", null);
		}

		//ﾁｰﾑ: 戦力値、観客数、応援、最後に列ごとの最大
		public void Proc_xls_setTeamMaxParam()
		{
			string str = "■xls_ﾁｰﾑ_ﾊﾟﾗﾒｰﾀ_ﾛｸﾞｱｳﾄ ------------------------------\n";
			int[] max = new int[3];
			foreach (TeamData td in apdat_.teamData_)
			{
				int[] v = { td.xls_warPotential_, td.xls_customerNum_, td.xls_baseAssistValue_ };
				for (int i = 0; i < max.Length; i++)
				{
					max[i] = Math.Max(max[i], v[i]);
				}
				str += td.id_ + "\t" + td.Get_name() + "\t" + apdat_.areaData_[td.xls_belongArea_].name_ + "\t" + string.Join("\t", v) + "\n";
			}
			Log.Info(str + "最大\t\t\t" + string.Join("\t", max) + "\n", null);
		}

		//大会: 開催月、回戦数、優勝の部費、相手ﾁｰﾑ
		public void Proc_xls_setTournamentParam()
		{
			string str = "■xls_大会_ﾊﾟﾗﾒｰﾀ_ﾛｸﾞｱｳﾄ ------------------------------\n";
			foreach (TournamentData td in apdat_.tournamentData_)
			{
				str += td.id_ + "\t" + td.Get_name(false) + "\t" + (td.IsTournamentFormal() ? "公式" : "練習試合") + "\t" + string.Join("&", td.hold_month_)
					+ "\t" + td.tournamentRoundNum_ + "\t" + td.addClubIncome_ + "\t" + apdat_.teamData_[td.matchTeamDataId_].Get_name() + "\n";
			}
			Log.Info(str, null);
		}

		//ｽﾎﾟﾝｻｰ: 部費の上乗せ、状態
		public void Proc_xls_setSponsorParam()
		{
			string str = "■xls_ｽﾎﾟﾝｻｰ_ﾊﾟﾗﾒｰﾀ_ﾛｸﾞｱｳﾄ ------------------------------\n";
			foreach (SponsorData sd in apdat_.sponsorData_)
			{
				str += sd.id_ + "\t" + sd.name_ + "\t" + sd.addClubIncome_ + "\t" + sd.state_ + "\n";
			}
			Log.Info(str, null);
		}

		//拡張: 範囲とﾏｽ数、済みか
		public void Proc_xls_setExtendParam()
		{
			string str = "■xls_拡張_ﾊﾟﾗﾒｰﾀ_ﾛｸﾞｱｳﾄ ------------------------------\n";
			foreach (ExtendData ed in apdat_.extendData_)
			{
				str += ed.id_ + "\t" + ed.name_ + "\t" + string.Join("&", ed.area_) + "\t" + ed.Get_extendAddressList().Size() + "\t" + ed.state_ + "\n";
			}
			Log.Info(str, null);
		}

		//ﾎﾟｲﾝﾄ使用: 研究ﾎﾟｲﾝﾄと学園ﾎﾟｲﾝﾄ(LV、次のLVまで)、校内活動の費用の種類
		public void Proc_xls_logout_pointUse()
		{
			string str = "■xls_ﾎﾟｲﾝﾄ使用_ﾛｸﾞｱｳﾄ ------------------------------\n";
			for (int i = 0; i < udat_.researchPoint_.Length; i++)
			{
				int lv = udat_.Get_researchSchoolPoint_lv(i);
				str += UserData.RESEARCHP_NAME_SHORT[i] + "\t" + udat_.researchPoint_[i] + "\t" + udat_.Get_researchSchoolPoint_value(i)
					+ "\tLV" + lv + "\t" + (SchoolPointLvUpData.Get_needLvUpNum(lv + 1) - udat_.Get_researchSchoolPoint_value(i)) + "\n";
			}
			foreach (ClubActivityData cad in apdat_.clubActivityData_)
			{
				str += cad.id_ + "\t" + cad.name_ + "\t" + (cad.costType_ == 0 ? "お金" : UserData.RESEARCHP_NAME_SHORT[cad.costType_ - 1]) + "\n";
			}
			Log.Info(str, null);
		}
	}
}
