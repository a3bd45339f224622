using java.io;
using java.util;
using bririlin.unity.util;

namespace data {
	// a land extension
	public class ExtendData : BaseData {
		public static main.AppData apdat_ = null;

		public string name_;
		public int[] area_;		//{x, y, w, h} マップチップ

		public ExtendData(string src) {
			apdat_ = main.AppData.GetInstance();
			Load(src);
		}

		//id, name, area(x&y&w&h), flag
		public void Load(string src) {
			int p = 0;
			string[] sa = StringUtil.Split(src, "\t");
			id_ = java.lang.JInteger.ParseInt(sa[p++]);
			name_ = sa[p++];
			area_ = StringUtil.SplitIntegers(sa[p++], "&");
			flag_ = java.lang.JInteger.ParseInt(sa[p++]);
		}

		public static void Setting() {
		}

		//状態 0:未拡張 1:拡張済み
		public void NewGame() {
			state_ = 0;
			new_ = false;
		}

		public void Serialize(OutputStream os) {
			StreamUtil.WriteShort(os, (short)state_);
		}

		public void Deserialize(InputStream _is) {
			state_ = StreamUtil.ReadShort(_is);
		}

		public void Set_actInfo() {
			state_ = 1;
		}

		public static ExtendData Get_extendData(int[] address) {
			foreach (ExtendData d in apdat_.extendData_) {
				if (address[0] >= d.area_[0] && address[0] < d.area_[0] + d.area_[2]
					&& address[1] >= d.area_[1] && address[1] < d.area_[1] + d.area_[3]) {
					return d;
				}
			}
			return null;
		}

		public Vector<int[]> Get_extendAddressList() {
			Vector<int[]> list = new Vector<int[]>();
			for (int y = 0; y < area_[3]; y++) {
				for (int x = 0; x < area_[2]; x++) {
					list.Add(new int[]{ area_[0] + x, area_[1] + y });
				}
			}
			return list;
		}
	}
}
