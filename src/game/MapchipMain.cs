namespace game {

using System;
using java.io;
using bririlin.unity.util;
using data;
using game_baseball;
using main;

// one cell of the school map
public class MapchipMain {

	public AppData apdat_;

	public int[] address_;
	public int dataId_;				//MapchipMainData id
	public int roadDataId_;			//道のMapchipMainData id(-1:なし)
	public Tenant tenant_;

	//経路探索用
	public int cost_;
	public bool done_;
	public MapchipMain from_;
	public int haveCost_;
	public bool[] isNotRoute_;

	//serialize用
	public int deserializeFinal_tenant_uid;

	public MapchipMain(int addressX, int addressY) {
		apdat_ = AppData.GetInstance();
		address_ = new int[]{ addressX, addressY };
		dataId_ = 0;
		roadDataId_ = -1;
		tenant_ = null;
		isNotRoute_ = new bool[4];
	}

	public Tenant GetTenant() {
		return tenant_;
	}

	public MapchipMainData GetMapchipMainData() {
		return apdat_.mapchipMainData_[dataId_];
	}

	public MapchipMainData Get_roadMapchipMainData() {
		return roadDataId_ != -1 ? apdat_.mapchipMainData_[roadDataId_] : null;
	}

	//道(TenantData id)を敷けるか: 施設がなく、同じ道がまだない(校内かは呼ぶ側が見る)
	public bool Is_buildAble_road(int tenantDataId) {
		MapchipMainData road = Get_roadMapchipMainData();
		return tenant_ == null && (road == null || road.tenantDataId_ != tenantDataId);
	}

	//経路探索の移動コスト: 道1、地面3、施設100(施設の上は通り抜けない)
	public void Update_haveCost() {
		haveCost_ = tenant_ != null ? 100 : roadDataId_ != -1 ? 1 : 3;
	}

	public void Serialize(OutputStream os) {
		StreamUtil.WriteInt(os, dataId_);
		StreamUtil.WriteInt(os, roadDataId_);
		StreamUtil.WriteInt(os, tenant_ != null ? tenant_.param_.ints[0] : -1);
	}

	public void Deserialize(InputStream _is) {
		dataId_ = StreamUtil.ReadInt(_is);
		roadDataId_ = StreamUtil.ReadInt(_is);
		deserializeFinal_tenant_uid = StreamUtil.ReadInt(_is);
	}

	public void Deserialize_final() {
		tenant_ = deserializeFinal_tenant_uid != -1 ? SchoolManager.GetInstance().GetTenant_fromUId(deserializeFinal_tenant_uid) : null;
	}
}

}
