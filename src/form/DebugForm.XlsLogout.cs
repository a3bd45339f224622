/*
 * Derives balance values from the loaded data in apdat_ and writes them to Log.Info as text
 * tables: a header line, then one tab-separated row per record. The tables cover tenants (income,
 * upkeep, point shares, how each is discovered, build cost, cost top-up, draw order, shop cost
 * type and usage fee), club activities, items and dormitory meals. The four public methods do not
 * depend on each other. They share instance scratch arrays, and every row overwrites or zeroes
 * these before reading them. The draw-order table is the only step that writes back into the data,
 * through buildCategoryOrder_.
 */
using System;
using System.Linq;
using UnityEngine;
using bririlin.unity;
using bririlin.unity.util;
using game;
using game_soccer;
using data;
using bririlin;
using main;
using java.util;

namespace form
{
	/// <summary>
	/// ★デバックもの(分ける意味なし)
	/// </summary>
	public partial class DebugForm : MyFormBase
	{
		// DebugForm
		public void Proc_xls_setTenantParam()
		{
			// Builds seven tables over tenantData_, each logged on its own. Every table walks the
			// array in the same order, so row k of each table belongs to the same tenant.
			string str = "■xls_施設_ﾊﾟﾗﾒｰﾀ_ﾛｸﾞｱｳﾄ ------------------------------\n";
			for (int i = 0; i < apdat_.tenantData_.Length; i++) {
			    var td = apdat_.tenantData_[i];
			    // xls_setParam_ is read as: slot 0 population, slot 1 rank (1, 2 or other), slot 2
			    // main research type, and slots 3 to 6 four compatibility levels.
			    int xls_populationMax = td.xls_setParam_[0];
			    int xlsRankParam = td.xls_setParam_[1];
			    // Subtracting 2 makes a sheet value of 2 land on slot 0 of setTenantParam_4pointW,
			    // so the sheet value has to be 2 or more.
			    int xls_mainResearchPType = td.xls_setParam_[2] - 2;

			    for (int n = 0; n < 4; n++) {
			        setTenantParam_comatibility[n] = td.xls_setParam_[3 + n];
			    }

			    int beforeValue = xls_populationMax;
			    // Puts rank on the same 0..1000 scale as population so the two can be averaged:
			    // rank 1 gives 0, rank 2 gives 500, and any other value gives 1000.
			    int beforeRank = xlsRankParam == 1 ? 0 : xlsRankParam == 2 ? 500 : 1000;

			    string liner = string.Empty;

			    // Income is written only when BitUtil.Check reports flag 512 on the tenant.
			    // Otherwise a lone tab leaves both income cells empty, so the upkeep cells stay in
			    // the same columns.
			    if (BitUtil.Check(td.flag_, 512)) {
			        float w0 = 0.5f;
			        float w1 = 0.5f;
			        // With equal weights the index is the plain mean: population 400 and rank 2
			        // give (200 + 250) / 1.0 = 450.
			        int indexValue = (int) ((w0 * beforeValue + w1 * beforeRank) / (w0 + w1));
			        int min = GameUtil.RateConvert(indexValue, 0, 1000, SETTENANTPARAM_INCOME[0][0], SETTENANTPARAM_INCOME[0][1]);
			        int max = GameUtil.RateConvert(indexValue, 0, 1000, SETTENANTPARAM_INCOME[1][0], SETTENANTPARAM_INCOME[1][1]);
			        // Rounds toward zero to a multiple of 10, for example 137 becomes 130.
			        min -= min % 10;
			        max -= max % 10;
			        liner += min + "\t" + max;
			    } else {
			        liner += "\t";
			    }

			    liner += "\t";
			    {
			        float w0 = 0.5f;
			        float w1 = 0.5f;
			        int indexValue = (int) ((w0 * beforeValue + w1 * beforeRank) / (w0 + w1));

			        int min = GameUtil.RateConvert(indexValue, 0, 1000, SETTENANTPARAM_UPKEEP[0][0], SETTENANTPARAM_UPKEEP[0][1]);
			        int max = GameUtil.RateConvert(indexValue, 0, 1000, SETTENANTPARAM_UPKEEP[1][0], SETTENANTPARAM_UPKEEP[1][1]);
			        // Type 6 halves upkeep before rounding: 250 becomes 125 and then 120.
			        if (td.type_ == 6) {
			            min = min * 50 / 100;
			            max = max * 50 / 100;
			        }
			        min -= min % 10;
			        max -= max % 10;
			        liner += min + "\t" + max;
			    }

			    liner += "\t";

			    // The weight array is an instance field and the steps below add into it with +=,
			    // so it must be zeroed for each tenant or the previous tenant's weights would
			    // carry over.
			    for (int n = 0; n < setTenantParam_4pointW.Length; n++) {
			        setTenantParam_4pointW[n] = 0;
			    }
			    Log.Info("■DebugForm.cs 施設のﾊﾟﾗﾒｰﾀのログアウト" +
			            " name = " + td.name_ +
			            ", xls_mainResearchPType = " + xls_mainResearchPType, null);
			    // The main research slot gets an extra 0.5 on top of whatever its compatibility
			    // weight adds below.
			    setTenantParam_4pointW[xls_mainResearchPType] += 0.5f;
			    // Compatibility 0 adds weight 1, 1 adds 0.3, and 2 or any other value adds
			    // nothing.
			    for (int n = 0; n < 4; n++) {
			        float w = 0;
			        if (setTenantParam_comatibility[n] == 0) {
			            w = 1;
			        } else if (setTenantParam_comatibility[n] == 1) {
			            w = 0.3f;
			        } else if (setTenantParam_comatibility[n] == 2) {
			            w = 0;
			        }
			        setTenantParam_4pointW[n] += w;
			    }
			    float total = 0;
			    for (int n = 0; n < setTenantParam_4pointW.Length; n++) {
			        total += setTenantParam_4pointW[n];
			    }

			    // Each slot gets its weighted share of minmin. For example, with compatibility
			    // [0,1,2,0], main slot 0 and minmin 40, the weights are [1.5,0.3,0,1] with a total
			    // of 2.8. That gives shares 21, 4, 0 and 14.
			    for (int n = 0; n < 4; n++) {
			        int minmin = GameUtil.RateConvert(xls_populationMax, 0, 1000, 10, 70);
			        int share = (int) (minmin * setTenantParam_4pointW[n] / total);
			        if (td.type_ == 6) {
			            // Type 6 divides the share by 5, so 21 becomes 4 and 4 becomes 0. A slot
			            // with compatibility 0 is then raised back to 1 so it never prints empty.
			            share = share / 5;
			            if (share == 0 && setTenantParam_comatibility[n] == 0) {
			                share++;
			            }
			        }

			        int up = share;
			        // Down is three times up, so a share of 21 prints 21 and 63. A zero value
			        // prints as an empty cell. A tab follows every pair except the fourth.
			        int down = share * 300 / 100;

			        liner += ((up > 0 ? up + string.Empty : string.Empty) + "\t" +
			                (down > 0 ? down + string.Empty : string.Empty) +
			                (n < 3 ? "\t" : string.Empty));
			    }

			    str = str + liner + "\n";
			}

			Log.Info(str, null);



			// 施設_発見情報
			{
			    // Finds every way a tenant can become available and records each one separately,
			    // so a tenant reached by more than one route can be flagged.
			    string table = "■xls_施設_発見情報_ﾛｸﾞｱｳﾄ ------------------------------\n";

			    foreach (var td in apdat_.tenantData_) {
			        bool isInitial = BitUtil.Check(td.flag_, 1);
			        bool isInMap = false;
			        int schoolLvUpType = -1;
			        int schoolLvUpDataId = 0;
			        int eventId_ = -1;
			        int tournamentDataId_ = -1;
			        int shopType = -1;
			        int shopLvUpDataId = 0;
			        bool isShinki = false;
			        // Walks the map grid and leaves both loops at the first chip whose tenant has
			        // this tenant's data id.
			        foreach (var mc1 in apdat_.mapchipMain_) {
			            foreach (var mc2 in mc1) {
			                if (mc2.GetTenant() == null) {
			                    continue;
			                }
			                if (mc2.GetTenant().GetTenantData().id_ == td.id_) {
			                    isInMap = true;
			                    break;
			                }
			            }
			            if (isInMap) {
			                break;
			            }
			        }

			        // Script rows are read as [type, target, id]. Type 17 with target 2 names a
			        // tenant id. A second match logs the duplicate message, and the last match
			        // decides the stored level index and research slot.
			        for (int m = 0; m < apdat_.schoolPointLvUpData_.Length; m++) {
			            var p = apdat_.schoolPointLvUpData_[m];
			            for (int n = 0; n < 4; n++) {
			                foreach (var es in p.execsScripts_[n]) {
			                    int scriptType = es[0];
			                    if (  scriptType != 17) {
			                        continue;
			                    }

			                    int targetType = es[1];
			                    int id         = es[2];
			                    if (targetType == 2 && id == td.id_) {
			                        if (schoolLvUpType != -1) {
			                            Log.Info("■DebugForm.cs Proc_xls_setTenantParam()" +
			                                    " ★★★★★ error 施設発見、学園LVUPの配布で2重登録しています" +
			                                    " 施設 = " + td.name_ +
			                                    ", 研究 = " + UserData.RESEARCHP_NAME_SHORT[n] +
			                                    ", 学校ﾎﾟｲﾝﾄLVUP name = " + p.name_ +
			                                    ", ", null);
			                        }
			                        schoolLvUpType = n;
			                        schoolLvUpDataId = m;
			                    }
			                }

			                // Slot 2 of each shopObjDatas_ entry lists tenant ids. These are
			                // tracked in shopType, separately from the script matches above.
			                foreach (var shopObjId in p.shopObjDatas_[n][2]) {
			                    if (shopObjId == td.id_) {
			                        if (shopType != -1) {
			                            Log.Info("■DebugForm.cs Proc_xls_setTenantParam()" +
			                                    " ★★★★★ error 施設発見、学園LVUPの店頭並ぶで2重登録しています" +
			                                    " 施設 = " + td.name_ +
			                                    ", 研究 = " + UserData.RESEARCHP_NAME_SHORT[n] +
			                                    ", 学校ﾎﾟｲﾝﾄLVUP name = " + p.name_ +
			                                    ", ", null);
			                        }
			                        shopType = n;
			                        shopLvUpDataId = m;
			                    }
			                }
			            }
			        }

			        // Null event entries are skipped. Script types 17, 18 and 19 all count, and
			        // eventId_ stores the index into eventData_.
			        for (int k = 0; k < apdat_.eventData_.Length; k++) {
			            var ed = apdat_.eventData_[k];
			            if (ed == null) {
			                continue;
			            }
			            for (int n = 0; n < ed.execsScript_.Length; n++) {
			                var sd = ed.execsScript_[n];
			                int scriptType = sd[0];
			                if (scriptType != 17 &&
			                        scriptType != 18 &&
			                        scriptType != 19) {
			                    continue;
			                }
			                int targetType = sd[1];
			                int id         = sd[2];
			                if (targetType == 2 && id == td.id_) {
			                    if (eventId_ != -1) {
			                        Log.Info("■DebugForm.cs Proc_xls_setTenantParam()" +
			                                " ★★★★★ error 施設発見、ｲﾍﾞﾝﾄﾀﾌﾞで2重登録しています" +
			                                " tenantData = " + td.name_ +
			                            ", eventData = " + ed.name_, null);
			                    }
			                    eventId_ = k;
			                }
			            }
			        }

			        // Only first-victory scripts are searched, and a tenant for which
			        // IsData_practiceGround returns true is never matched here.
			        for (int k = 0; k < apdat_.tournamentData_.Length; k++) {
			            var tournament = apdat_.tournamentData_[k];
			            for (int n = 0; n < tournament.execsScript_victory_first_.Length; n++) {
			                var sd = tournament.execsScript_victory_first_[n];
			                int scriptType = sd[0];
			                if (scriptType != 17 &&
			                        scriptType != 18 &&
			                        scriptType != 19) {
			                    continue;
			                }
			                int targetType = sd[1];
			                int id         = sd[2];
			                if (targetType == 2 && id == td.id_ && !td.IsData_practiceGround()) {
			                    if (tournamentDataId_ != -1) {
			                        Log.Info("■DebugForm.cs Proc_xls_setTenantParam()" +
			                                " ★★★★★ error 施設発見、大会ﾀﾌﾞで2重登録しています" +
			                                ", tenantData = " + td.name_ +
			                            ", tournamentData = " + tournament.Get_name(false), null);
			                    }
			                    tournamentDataId_ = k;
			                }
			            }
			        }
			        // Special process 32 counts as one more discovery route alongside the others.
			        if (td.IsSpProc(32)) {
			            isShinki = true;
			        }
			        string liner = string.Empty;
			        liner += "id:=" + td.id_ + ", name = " + td.name_ + ", 発見 = ";
			        bool isError = false;
			        // The first route found in the order initial flag, map, level-up script,
			        // event, tournament, shop, special process labels the row. isError is set if
			        // any other route was also found.
			        if (isInitial) {
			            liner += "初期ﾌﾗｸﾞ";
			            if (schoolLvUpType != -1 ||
			                    eventId_ != -1 ||
			                    tournamentDataId_ != -1 ||
			                    shopType != -1 ||
			                    isShinki) {
			                isError = true;
			            }
			        } else if (isInMap) {
			            liner += "初期ﾏｯﾌﾟ";
			            if (schoolLvUpType != -1 ||
			                    eventId_ != -1 ||
			                    tournamentDataId_ != -1 ||
			                    shopType != -1 ||
			                    isShinki) {
			                isError = true;
			            }
			        } else if (schoolLvUpType != -1) {
			            liner += "学園LVUP LV" + schoolLvUpDataId + ", " + UserData.RESEARCHP_NAME_SHORT[schoolLvUpType];
			            if (isInitial ||
			                    isInMap ||
			                    eventId_ != -1 ||
			                    tournamentDataId_ != -1 ||
			                    shopType != -1 ||
			                    isShinki) {
			                isError = true;
			            }
			        } else if (eventId_ != -1) {
			            liner += "ｲﾍﾞﾝﾄID = " + eventId_;
			            if (isInitial ||
			                    isInMap ||
			                    schoolLvUpType != -1 ||
			                    tournamentDataId_ != -1 ||
			                    shopType != -1 ||
			                    isShinki) {
			                isError = true;
			            }
			        } else if (tournamentDataId_ != -1) {
			            liner += "大会優勝賞品(" + apdat_.tournamentData_[tournamentDataId_].Get_name(false) + ")";
			            if (isInitial ||
			                    isInMap ||
			                    schoolLvUpType != -1 ||
			                    eventId_ != -1 ||
			                    shopType != -1 ||
			                    isShinki) {
			                isError = true;
			            }
			        } else if (shopType != -1) {
			            liner += "学園LVUP LV" + shopLvUpDataId + "(店頭に並ぶ), " + UserData.RESEARCHP_NAME_SHORT[shopType];
			            if (isInitial ||
			                    isInMap ||
			                    schoolLvUpType != -1 ||
			                    eventId_ != -1 ||
			                    tournamentDataId_ != -1 ||
			                    isShinki) {
			                isError = true;
			            }
			        } else if (isShinki) {
			            liner += "引退式";
			            if (isInitial ||
			                    isInMap ||
			                    schoolLvUpType != -1 ||
			                    eventId_ != -1 ||
			                    tournamentDataId_ != -1 ||
			                    shopType != -1) {
			                isError = true;
			            }
			        } else {
			            // With no route found, the row shows the research name indexed by
			            // buildBonusType_ - 2, so buildBonusType_ must be at least 2.
			            liner += "★★★★★ 設定されてません" +
			                    "(" + UserData.RESEARCHP_NAME_SHORT[td.buildBonusType_ - 2] + ") ★★★★★";
			        }
			        if (isError) {
			            liner += ", ■■■ 重複しています ■■■" +
			                    " isInMap = " + isInMap +
			                    ", schoolLvUpType = " + schoolLvUpType +
			                    ", schoolLvUpDataId = " + schoolLvUpDataId +
			                    ", eventId = " + eventId_;
			        }

			        table = table + liner + "\n";
			    }

			    Log.Info(table, null);
			}


			// 施設_建設ｺｽﾄ
			{
			    // One build cost per tenant, one value per line.
			    string table = "■xls_施設_建設ｺｽﾄ_ﾛｸﾞｱｳﾄ ------------------------------\n";
			    foreach (var td in apdat_.tenantData_) {
			        int xls_populationMax = td.xls_setParam_[0];
			        int xlsRankParam = td.xls_setParam_[1];
			        bool isPracticeGround = td.type_ == 6;

			        int beforeValue = xls_populationMax;
			        int beforeRank = xlsRankParam == 1 ? 0 : xlsRankParam == 2 ? 500 : 1000;
			        {
			            float w0 = 0.35f;
			            float w1 = 0.65f;
			            // These weights lean toward rank. Population 400 and rank 2 give roughly
			            // 465 before the int cast truncates the result.
			            int indexValue = (int) ((w0 * beforeValue + w1 * beforeRank) / (w0 + w1));

			            int value = GameUtil.RateConvert(indexValue, 0, 1000, 1500, 36000);
			            // Adjustments apply in order. Type 6 is divided by 10. Map chip pattern 0
			            // with category 0 and bonus type 5 takes 80%. Flag 256 then zeroes the
			            // value before rounding.
			            if (isPracticeGround) {
			                value = value / 10;
			            }
			            if (td.mapchipPattern_ == 0 && td.buildCategory_ == 0 && td.buildBonusType_ == 5) {
			                value = value * 80 / 100;
			            }
			            if (BitUtil.Check(td.flag_, 256)) {
			                value = 0;
			            }
			            // Rounds down to a multiple of 100 before the floor of 100 goes through
			            // AppData.ClampMin, for example 12345 becomes 12300.
			            value = AppData.ClampMin(value - value % 100, 100);

			            string liner = string.Empty;
			            liner += value + string.Empty;
			            liner += "\n";
			            table += liner;
			        }
			    }

			    Log.Info(table, null);
			}




			// 施設_建設ｺｽﾄ_上乗せ補正
			{
			    string table = "■xls_施設_建設ｺｽﾄ_上乗せ補正_ﾛｸﾞｱｳﾄ ------------------------------\n";
			    foreach (var td in apdat_.tenantData_) {
			        // The default top-up is 30, and flag 2048 lowers it to 10. Type 6 is checked
			        // last, so it gives 0 even when the flag is set.
			        int value = 30;
			        if (BitUtil.Check(td.flag_, 2048)) {
			            value = 10;
			        }
			        if (td.type_ == 6) {
			            value = 0;
			        }

			        string liner = string.Empty;
			        liner += value + string.Empty;
			        liner += "\n";
			        table += liner;
			    }

			    Log.Info(table, null);
			}




			// 施設_描画順番
			{
			    string table = "■xls_施設_描画順番_ﾛｸﾞｱｳﾄ ------------------------------\n";
			    foreach (var td in apdat_.tenantData_) {
			        int baseNum = td.buildBonusType_ - 2;
			        int rankParam = td.xls_setParam_[1];
			        int populationMax = td.xls_setParam_[0];
			        bool isPracticeGround = td.type_ == 6;
			        // Bonus type 3 (baseNum 1), rank 2, population 400 and a type other than 6
			        // give 10000 + 2000 + 400 + 100000 = 112400. Tenant id 0 is lowered by a
			        // further 10.
			        int value = baseNum * 10000 + rankParam * 1000 + populationMax +
			            (isPracticeGround ? 0 : 100000) +
			            (td.id_ == 0 ? -10 : 0);

			        // These overrides place practice grounds and dormitories just after entry 0.
			        // The dormitory check comes second, so it wins if both are true.
			        if (td.IsData_practiceGround()) {
			            value = apdat_.tenantData_[0].buildCategoryOrder_ + 1;
			        }
			        if (td.IsData_dormitory()) {
			            value = apdat_.tenantData_[0].buildCategoryOrder_ + 2;
			        }

			        string liner = string.Empty;
			        liner += value + string.Empty;
			        liner += "\n";
			        table += liner;

			        // Writes the order back into the loaded tenant data. Entry 0 is handled first,
			        // so the overrides above read the value entry 0 received in this same pass.
			        td.buildCategoryOrder_ = value;
			    }

			    Log.Info(table, null);
			}




			// 施設_校長ｼｮｯﾌﾟ費用type
			{
			    string table = "■xls_施設_校長ｼｮｯﾌﾟ費用type_ﾛｸﾞｱｳﾄ ------------------------------\n";
			    foreach (var td in apdat_.tenantData_) {
			        string liner = string.Empty;
			        // Bonus types 2 to 5 get labels. Any other value leaves an empty line, which
			        // keeps the rows aligned.
			        switch (td.buildBonusType_) {
			            case 2: liner = "勉強(1)"; break;
			            case 3: liner = "ｽﾎﾟｰﾂ(2)"; break;
			            case 4: liner = "遊び(3)"; break;
			            case 5: liner = "自然(4)"; break;
			        }
			        liner += "\n";
			        table += liner;
			    }

			    Log.Info(table, null);
			}








			// 施設_利用料金
			{
			    string table = "■xls_施設_利用料金_ﾛｸﾞｱｳﾄ ------------------------------\n";
			    foreach (var td in apdat_.tenantData_) {
			        int xls_populationMax = td.xls_setParam_[0];
			        int xlsRankParam = td.xls_setParam_[1];

			        int beforeValue = xls_populationMax;
			        int beforeRank = xlsRankParam == 1 ? 0 : xlsRankParam == 2 ? 500 : 1000;
			        float w0 = 0.35f;
			        float w1 = 0.65f;
			        // Rank sets the time factor: rank 1 gives 20, rank 2 gives 25, and any other
			        // value gives 30.
			        int costTime = xlsRankParam == 1 ? 20 : xlsRankParam == 2 ? 25 : 30;
			        {
			            int indexValue = (int) ((w0 * beforeValue + w1 * beforeRank) / (w0 + w1));
			            int topUpNum = GameUtil.RateConvert(indexValue, 0, 1000, 80, 300);
			            // Integer scaling: a top-up of 150 becomes 180 for bonus type 4 and 105
			            // for bonus type 5.
			            if (td.buildBonusType_ == 4) {
			                topUpNum = topUpNum * 120 / 100;
			            } else if (td.buildBonusType_ == 5) {
			                topUpNum = topUpNum * 70 / 100;
			            }

			            // The same flag 512 that gates the income cells in the first table gates
			            // the fee here. Without it the row is left blank.
			            if (!BitUtil.Check(td.flag_, 512)) {
			                topUpNum = 0;
			            }

			            string liner = string.Empty;

			            if (topUpNum > 0) {
			                // Top-up 150 at rank 2 gives sum 150 × 25 / 10 = 375. The row prints
			                // 150 and 370.
			                int sum = topUpNum * costTime / 10;
			                liner += (topUpNum - topUpNum % 10) + "\t" + (sum - sum % 10);
			            }
			            liner += "\n";

			            table += liner;
			        }
			    }

			    Log.Info(table, null);
			}
		}



		// DebugForm
		public void Proc_xls_clubActivityParam()
		{
			// Logs three club activity tables: the discovery route of each activity, its split
			// over the four points, and its execution cost.
			string str = "■xls_校内情報_発見情報_ﾛｸﾞｱｳﾄ ------------------------------\n";
			for (int i = 0; i < apdat_.clubActivityData_.Length; i++) {
			    var cad = apdat_.clubActivityData_[i];

			    // Collects every manager whose list contains this activity. The break adds each
			    // manager only once, even if the id appears several times in the list.
			    var managers = new Vector<ManagerData>();
			    for (int j = 0; j < apdat_.managerData_.Length; j++) {
			        var md = apdat_.managerData_[j];
			        for (int l = 0; l < md.clubActivityDatas_.Length; l++) {
			            if (md.clubActivityDatas_[l] == cad.id_) {
			                managers.Add(md);
			                break;
			            }
			        }
			    }

			    int schoolLvUpType = -1;
			    int schoolLvUpDataId = 0;
			    int termTenantDataId_ = -1;
			    int eventId_ = -1;
			    bool isError = false;
			    for (int m = 0; m < apdat_.schoolPointLvUpData_.Length; m++) {
			        var p = apdat_.schoolPointLvUpData_[m];
			        // Level-up entries with flag 16 are left out of this search.
			        if (BitUtil.Check(p.flag_, 16)) {
			            continue;
			        }
			        for (int o = 0; o < 4; o++) {
			            foreach (var es in p.execsScripts_[o]) {
			                int scriptType = es[0];
			                if (  scriptType != 17) {
			                    continue;
			                }
			                int targetType = es[1];
			                int id         = es[2];
			                // Target 5 names a club activity id in the same [type, target, id]
			                // script rows.
			                if (targetType == 5 && id == cad.id_) {
			                    if (schoolLvUpType != -1) {
			                        Log.Info("■DebugForm.cs Proc_xls_setClubActivityParam()" +
			                                " ★★★★★ error 校内活動発見、学園LVUPの配布で2重登録しています", null);
			                    }
			                    schoolLvUpType = o;
			                    schoolLvUpDataId = m;
			                }
			            }
			            // Slot 3 of the shop lists holds activity ids. A match writes the same
			            // schoolLvUpType and schoolLvUpDataId as a script match, so an activity
			            // found by both routes logs the duplicate message.
			            var shopObjIds = p.shopObjDatas_[o][3];
			            for (int n = 0; n < shopObjIds.Length; n++) {
			                int shopObjId = shopObjIds[n];
			                if (shopObjId == cad.id_) {
			                    if (schoolLvUpType != -1) {
			                        Log.Info("■DebugForm.cs Proc_xls_setClubActivityParam()" +
			                                " ★★★★★ error 校内活動発見、学園LVUPの配布で2重登録しています", null);
			                    }
			                    schoolLvUpType = o;
			                    schoolLvUpDataId = m;
			                }
			            }
			        }
			    }

			    // A terms row with 21 in position 1 carries a tenant index in position 2. The last
			    // such row wins, and the value is used below as an index into tenantData_.
			    for (int j = 0; j < cad.termsScript_.Length; j++) {
			        var sd = cad.termsScript_[j];
			        if (sd[1] == 21) {
			            termTenantDataId_ = sd[2];
			        }
			    }
			    for (int k = 0; k < apdat_.eventData_.Length; k++) {
			        var ed = apdat_.eventData_[k];
			        if (ed == null) {
			            continue;
			        }
			        for (int l = 0; l < ed.execsScript_.Length; l++) {
			            var sd = ed.execsScript_[l];
			            int scriptType = sd[0];
			            if (scriptType != 17 &&
			                    scriptType != 18 &&
			                    scriptType != 19) {
			                continue;
			            }
			            int targetType = sd[1];
			            int id = sd[2];
			            if (targetType == 5 && id == cad.id_) {
			                if (eventId_ != -1) {
			                    Log.Info("■DebugForm.cs Proc_xls_setClubActivityParam()" +
			                            " ★★★★★ error 校内活動発見、ｲﾍﾞﾝﾄﾀﾌﾞで2重登録しています", null);
			                }
			                eventId_ = k;
			            }
			        }
			    }
			    string liner = string.Empty;
			    liner += "id:=" + cad.id_ + ", name = " + cad.name_ + ", 発見 = ";
			    // The route order is initial flag bit 1, managers, level-up, term tenant, then
			    // event. The first route found labels the row.
			    if (BitUtil.Check(cad.flag_, 1)) {
			        liner += "初期ﾌﾗｸﾞ";
			        if (schoolLvUpType != -1 ||
			                termTenantDataId_ != -1 ||
			                eventId_ != -1) {
			            isError = true;
			        }
			    } else if (managers.Size() > 0) {
			        // Names are joined with commas and wrapped in parentheses, so two managers
			        // print as "(first, second)".
			        string members = string.Empty;
			        for (int n = 0; n < managers.Size(); n++) {
			            var md = managers.ElementAt(n);
			            members += md.GetFullName();
			            if (n < managers.Size() - 1) {
			                members += ", ";
			            }
			        }
			        members = "(" + members + ")";
			        liner += members;
			        if (schoolLvUpType != -1 ||
			                termTenantDataId_ != -1 ||
			                eventId_ != -1) {
			            isError = true;
			        }
			    } else if (schoolLvUpType != -1) {
			        liner += "学園LVUP LV" + schoolLvUpDataId + ", " + UserData.RESEARCHP_NAME_SHORT[schoolLvUpType];
			        if (managers.Size() > 0 ||
			                termTenantDataId_ != -1 ||
			                eventId_ != -1) {
			            isError = true;
			        }
			    } else if (termTenantDataId_ != -1) {
			        liner += "「" + apdat_.tenantData_[termTenantDataId_].name_ + "」を建設で校長ｼｮｯﾌﾟに追加(廃止するかも)";
			        if (managers.Size() > 0 ||
			                schoolLvUpType != -1 ||
			                eventId_ != -1) {
			            isError = true;
			        }
			    } else if (eventId_ != -1) {
			        liner += "ｲﾍﾞﾝﾄID = " + eventId_;
			        if (managers.Size() > 0 ||
			                schoolLvUpType != -1 ||
			                termTenantDataId_ != -1) {
			            isError = true;
			        }
			    } else {
			        liner += "★★★★★ 設定されてません ★★★★★";
			    }
			    if (isError) {
			        liner += ", ■■■ 重複しています ■■■" +
			                " ﾏﾈｰｼﾞｬｰ = " + managers.Size() +
			                ", schoolLvUpType = " + schoolLvUpType +
			                ", schoolLvUpDataId = " + schoolLvUpDataId +
			                ", termTenantDataId_ = " + termTenantDataId_ +
			                ", eventId = " + eventId_;
			    }

			    str = str + liner + "\n";
			}

			Log.Info(str, null);




			// 校内情報_4ポイント
			{
			    string table = "■xls_校内情報_4ポイント_ﾛｸﾞｱｳﾄ ------------------------------\n";
			    // Each point level indexes this table, so levels must be 0, 1 or 2.
			    int[] rateTable = new int[]{
			        70, 30, 0
			    };
			    // Reused across activities. Every slot is overwritten before it is summed.
			    int[] rates = new int[4];
			    for (int i = 0; i < apdat_.clubActivityData_.Length; i++) {
			        var cad = apdat_.clubActivityData_[i];

			        int source = GameUtil.RateConvert(cad.xlsParam_[0], 0, 1000, 10, 50);
			        {
			            int rateTotal = 0;
			            string liner = string.Empty;

			            for (int j = 0; j < rates.Length; j++) {
			                int level = cad.xlsParam_[2 + j];
			                rates[j] = rateTable[level];
			            }

			            for (int j = 0; j < rates.Length; j++) {
			                rateTotal += rates[j];
			            }

			            for (int j = 0; j < rates.Length; j++) {
			                // Levels [0,1,2,0] give rates [70,30,0,70] with a total of 170. A
			                // source of 30 then splits into 12, 5, 0 and 12. If every level is 2
			                // the total is 0, and the guard prints zeros instead of dividing by
			                // zero.
			                int value = rateTotal == 0 ? 0 : source * rates[j] / rateTotal;
			                liner += value + string.Empty;
			                if (j != rates.Length - 1) {
			                    liner += "\t";
			                }
			            }

			            table = table + liner + "\n";
			        }
			    }

			    Log.Info(table, null);
			}




			// 校内活動_実行費
			{
			    string table = "■xls_校内活動_実行費_ﾛｸﾞｱｳﾄ ------------------------------\n";
			    for (int i = 0; i < apdat_.clubActivityData_.Length; i++) {
			        var cad = apdat_.clubActivityData_[i];
			        int xls_Cost  = cad.costType_;
			        // Cost type 4 raises the value by 30% with integer math, so 50 becomes 65.
			        int value     = GameUtil.RateConvert(cad.xlsParam_[0], 0, 1000, 10, 80);
			        if (xls_Cost == 4) {
			            value = value * 13 / 10;
			        }
			        // Any nonzero cost type adds GameUtil.Random(3) - 1 and then applies a floor
			        // of 10 through AppData.ClampMin.
			        if (xls_Cost != 0) {
			            value += GameUtil.Random(3) - 1;
			            value = AppData.ClampMin(value, 10);
			        }

			        // Ids 0, 1 and 4 get fixed costs. They are applied last, so they replace every
			        // adjustment above.
			        if (cad.id_ == 0) {
			            value = 15;
			        } else if (cad.id_ == 1) {
			            value = 15;
			        } else if (cad.id_ == 4) {
			            value = 20;
			        }

			        table = table + value + "\n";
			    }

			    Log.Info(table, null);
			}
		}



		// DebugForm
		public void Proc_xls_setItemParam()
		{
			// Each item row holds five base cells, eight special cells, the recover rate and four
			// tenant cells. Every cell is followed by a tab except the last tenant cell.
			string str = "■xls_ｱｲﾃﾑ_ﾛｸﾞｱｳﾄ ------------------------------\n";
			for (int i = 0; i < apdat_.itemData_.Length; i++) {
			    data.ItemData itemData = apdat_.itemData_[i];
			    string liner = string.Empty;

			    int expValue = GameUtil.RateConvert(itemData.xls_baseParam_[0], 0, 1000, 30, 200);
			    // ITEM_EXP_TYPE_RATE is indexed by base parameter 2. The scaled float is truncated
			    // to int.
			    expValue = (int) (expValue * ITEM_EXP_TYPE_RATE[itemData.xls_baseParam_[2]]);
			    // Rounds down to a multiple of 10 before the floor of 10, for example 205 becomes
			    // 200.
			    expValue = AppData.ClampMin(expValue - expValue % 10, 10);
			    for (int j = 0; j < 5; j++) {
			        int paramValue = 0;
			        int upType = itemData.xls_paramUpValue_player_[j];
			        // Only base cells of up-type 2 receive the experience value. Other types print
			        // empty.
			        if (upType == 2) {
			            paramValue = expValue;
			        }
			        liner = liner + ((paramValue > 0) ? (paramValue + string.Empty) : string.Empty) + "\t";
			    }

			    int specialTotal = GameUtil.RateConvert(itemData.xls_baseParam_[0], 0, 1000, 5, 20);
			    specialTotal = (int) (specialTotal * ITEM_EXP_TYPE_RATE[itemData.xls_baseParam_[2]]);
			    float wTotal = 0f;
			    // Special levels 0, 1 and 2 map to weights 0, 0.4 and 1. Any other level also
			    // gives 0.
			    for (int k = 0; k < 8; k++) {
			        itemParam_specialInfo[k] = itemData.xls_paramUpValue_player_[5 + k];
			        float w = 0;
			        if (itemParam_specialInfo[k] == 0) {
			        } else if (itemParam_specialInfo[k] == 1) {
			            w = 0.4f;
			        } else if (itemParam_specialInfo[k] == 2) {
			            w = 1;
			        }
			        itemParam_w[k] = w;
			        wTotal += w;
			    }

			    // specialTotal 12 with weights [1,0.4,0,...] gives a total of 1.4, so the cells
			    // are 8 and 3. A zero total leaves every cell empty.
			    for (int l = 0; l < 8; l++) {
			        int specialValue = 0;
			        if (wTotal > 0f) {
			            specialValue = (int) (specialTotal * itemParam_w[l] / wTotal);
			        }
			        liner = liner + ((specialValue > 0) ? (specialValue + string.Empty) : string.Empty) + "\t";
			    }

			    int recoverRate = itemData.playerRecoverRate_;
			    liner = liner + ((recoverRate > 0) ? (recoverRate + string.Empty) : string.Empty) + "\t";

			    int tenantTotal = GameUtil.RateConvert(itemData.xls_baseParam_[0], 0, 1000, 5, 31);
			    tenantTotal = (int) (tenantTotal * ITEM_EXP_TYPE_RATE[itemData.xls_baseParam_[2]]);
			    float tenantWTotal = 0;
			    // Tenant cells use the same weights over four slots, with their own total drawn
			    // from the 5..31 range.
			    for (int m = 0; m < 4; m++) {
			        itemTenantParam_specialInfo[m] = itemData.xls_paramUpValue_tenant_[m];
			        float tenantW = 0;
			        if (itemTenantParam_specialInfo[m] == 0) {
			        } else if (itemTenantParam_specialInfo[m] == 1) {
			            tenantW = 0.4f;
			        } else if (itemTenantParam_specialInfo[m] == 2) {
			            tenantW = 1;
			        }
			        itemTenantParam_w[m] = tenantW;
			        tenantWTotal += tenantW;
			    }

			    for (int n = 0; n < 4; n++) {
			        int tenantValue = 0;
			        if (tenantWTotal > 0f) {
			            tenantValue = (int) (tenantTotal * itemTenantParam_w[n] / tenantWTotal);
			        }
			        liner += (tenantValue > 0) ? (tenantValue + string.Empty) : string.Empty;
			        // No tab after the fourth tenant cell, so the row ends with its last value.
			        if (n < 3) {
			            liner += "\t";
			        }
			    }
			    liner += "\n";

			    str += liner;
			}

			Log.Info(str, null);
		}



		// DebugForm
		public void Proc_xls_setDormitoryMealParam()
		{
			// Same layout as the item table, but without the item type scaling and without tenant
			// cells. One extra value ends each row.
			string str = "■xls_寮の食事_ﾛｸﾞｱｳﾄ ------------------------------\n";

			for (int i = 0; i < apdat_.dormitoryMealData_.Length; i++) {
			    var dmd = apdat_.dormitoryMealData_[i];
			    int expValue = GameUtil.RateConvert(dmd.xls_baseParam_[0], 0, 1000, 30, 200);
			    // Rounds down to a multiple of 10 before the floor of 10, for example 137 becomes
			    // 130.
			    expValue = AppData.ClampMin(expValue - expValue % 10, 10);
			    string liner = string.Empty;
			    for (int j = 0; j < 5; j++) {
			        int paramValue = 0;
			        int upType = dmd.xls_paramUpValue_player_[j];
			        if (upType == 2) {
			            paramValue = expValue;
			        }
			        liner = liner + ((paramValue > 0) ? (paramValue + string.Empty) : string.Empty) + "\t";
			    }

			    int specialTotal = GameUtil.RateConvert(dmd.xls_baseParam_[0], 0, 1000, 5, 20);
			    float wTotal = 0f;
			    for (int k = 0; k < 8; k++) {
			        itemParam_specialInfo[k] = dmd.xls_paramUpValue_player_[5 + k];
			        float w = 0;
			        if (itemParam_specialInfo[k] == 0) {
			        } else if (itemParam_specialInfo[k] == 1) {
			            w = 0.4f;
			        } else if (itemParam_specialInfo[k] == 2) {
			            w = 1;
			        }
			        itemParam_w[k] = w;
			        wTotal += w;
			    }

			    for (int l = 0; l < 8; l++) {
			        int specialValue = 0;
			        if (wTotal > 0f) {
			            specialValue = (int) (specialTotal * itemParam_w[l] / wTotal);
			        }
			        liner = liner + ((specialValue > 0) ? (specialValue + string.Empty) : string.Empty) + "\t";
			    }
			    int extraValue = GameUtil.RateConvert(dmd.xls_baseParam_[0], 0, 1000, 1, 15);
			    // The first special level adds 5 per step, so a level of 2 adds 10 to the
			    // converted base.
			    extraValue += dmd.xls_paramUpValue_player_[5] * 5;
			    liner = liner + extraValue + string.Empty;
			    liner += "\n";
			    str += liner;
			}
			Log.Info(str, null);
		}

	}
}
