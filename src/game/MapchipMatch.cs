/*
 * Keeps one map chip's grid address and data ids and looks the chip up in the shared app data's
 * baseball match table. The constructor runs Init; SetDataId then sets the base and display ids,
 * and a fence id other than -1 takes precedence over the display id in lookups.
 */
using data;
using bririlin.unity.ui;
using main;

namespace game
{

public class MapchipMatch {

	public const int PARAMI_DATAID_BASE       = 0;
	public const int PARAMI_DATAID_DISP       = 1;
	public const int PARAMI_DATAID_FENCE      = 2;

	public const int PARAMI_MAX               = 3;

	public AppData apdat_;

	public int[] address_;
	public int[] paramI_;
	public int[] spos_;

	public int[] reflectInfo_;

	public MapchipMatch(int addressX, int addressY) {
		Init(addressX, addressY);
	}

	public void Init(int addressX, int addressY)
	{
		apdat_   = AppData.GetInstance();

		address_ = new int[]{addressX, addressY};
		paramI_  = new int[PARAMI_MAX];
		// -1 means no fence id, so lookups use the display id.
		paramI_[PARAMI_DATAID_FENCE] = -1;
		spos_    = new int[2];

		reflectInfo_ = new int[4];
	}

	public void Update()
	{
	}

	//-------------------------
	// 描画
	//-------------------------
	public void Draw(Graphics g)
	{
	}

	public void Draw_afterZSort(Graphics g)
	{
	}

	//--------------------------
	// マップチップデータ
	//--------------------------

	public MapchipBaseballMatchData GetMapchipBaseballMatchData(bool chDispOnly) {
		// Example: with fence 7 and display 3, chDispOnly false gives entry 7 and true gives entry
		// 3.
		int id = (!chDispOnly && paramI_[PARAMI_DATAID_FENCE] != -1) ? paramI_[PARAMI_DATAID_FENCE] : paramI_[PARAMI_DATAID_DISP];
		return apdat_.mapchipBaseballMatchData_[id];
	}

	public void SetDataId(int dataId) {
		paramI_[PARAMI_DATAID_BASE] = dataId;
		paramI_[PARAMI_DATAID_DISP] = dataId;
	}

	public void Copy_reflectInfo(MapchipBaseballMatchData mapchipBaseballMatchData) {
		// The source array may hold at most four values, the size set in Init.
		for(int i = 0; i < mapchipBaseballMatchData.reflectInfo_.Length; i++) {
			reflectInfo_[i] = mapchipBaseballMatchData.reflectInfo_[i];
		}
	}
}

}
