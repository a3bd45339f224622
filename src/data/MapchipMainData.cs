using bririlin.unity.util;

namespace data {
	// a school map cell type
	public class MapchipMainData : BaseData {
		public const int FLAG_SCHOOL = 1;		//校内の地面
		public const int FLAG_EXTEND = 2;		//拡張用地(拡張済みで校内)

		public static main.AppData apdat_ = null;

		public int tenantDataId_;		//-1:なし
		public int lightSebF_;			//夜間照明frame -1:なし
		public int spProcType_;			//2:横向き校門 0x40000:縦向き校門
		//flag_: 1 校内 2 拡張用地 8<<direct 通行可

		public MapchipMainData(string src) {
			apdat_ = main.AppData.GetInstance();
			Load(src);
		}

		//id, tenantDataId, lightSebF, spProcType, flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			tenantDataId_ = java.lang.JInteger.ParseInt(sa[p++]);
			lightSebF_ = java.lang.JInteger.ParseInt(sa[p++]);
			spProcType_ = java.lang.JInteger.ParseInt(sa[p++]);
			flag_ = java.lang.JInteger.ParseInt(sa[p++]);
		}

		public static void Setting() {
		}

		public bool IsSpProc(int spProcType) {
			return BitUtil.Check(spProcType_, spProcType);
		}

		public TenantData Get_tenantData() {
			return tenantDataId_ != -1 ? apdat_.tenantData_[tenantDataId_] : null;
		}
	}
}
