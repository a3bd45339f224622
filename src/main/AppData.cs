/*
 * Starts, saves and restores a game session, and provides shared drawing helpers. NewGame stores
 * the chosen slot in the system save, builds save_ from the defaults and calls NewData, which
 * resets each data table, the map chips, the camera and the main form. SaveGame packs each table
 * into its own save_.bins entry, writes save_ to record (1 or 3)+slot and updates that slot's
 * summary fields in sysSave_; LoadGame reads the same bins indexes in the same order after calling
 * NewData, then runs the Deserialize_final passes and post-load updates. The drawing methods
 * center window frames, boxes and rounded rectangles on the view and draw scaled Seb sprite
 * frames.
 */
namespace main {
using System;
using java.io;
using java.util;
using Assets.Scripts.data;
using bririlin.unity.util;
using bririlin.unity;
using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.form;
using game;
using game_soccer;
using form;
using data;
public partial class AppData {

	/// <summary> ゲームを初期化します。</summary>
	public void NewGame(int slot, string name) {
		// The slot is kept both in the field and in sysSave_.ints[9], and SaveSystem stores it
		// before any game data is created.
		currentSaveSlot_ = slot;
		sysSave_.ints[9] = slot;
		SaveSystem();

		// パラメータを初期化
		save_ = new Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);
		save_.strs[0] = name;
		save_.ints[4] = GameUtil.RateConvert(0, 0, 144, 0, WEEK_SECOND, true); // 練習時間
		save_.ints[2] = 3; // 1年目4月から
		// イベントフラグ
		eventNum_ = new int[eventData_.Length];

		// 時刻リストフラグ
		delayEvents_ = new Vector();

		// ゲームデータを初期化
		NewData();
		// Runs after NewData, so it sees the tables, map and camera already in their new-game
		// state.
		udat_.NewGame();

		// Copies the mode chosen on the title form into save_.ints[13].
		save_.ints[13] = frmTitle_.setGameMode_;
		
		// Any exception from this second system save is caught and ignored, so NewGame still
		// reaches InitCheckParameters.
		try{ SaveSystem(); } catch(Exception e) {}

		// Runs last, after save_ and all the tables hold their new-game values.
		InitCheckParameters();
	}

	/// <summary> ゲームを初期化します。</summary>
	public void NewData() {
		// Shared by NewGame and LoadGame; LoadGame calls it before deserializing, so each table
		// starts from its NewGame state and is then overwritten by saved bytes.
		schoolManager_.Init();

		try {
			// An exception while building the map is swallowed and the table resets below still
			// run.
			MapMain.CreateMap();
		} catch(Exception e) {
		}

		for(int i=0;i<sponsorData_.Length;i++) { sponsorData_[i].NewGame(); }
		for(int i=0;i<tournamentData_.Length;i++) { tournamentData_[i].NewGame(); }
		for(int i=0;i<trainingData_.Length;i++) { trainingData_[i].NewGame(); }
		for(int i=0;i<clubActivityData_.Length;i++) { clubActivityData_[i].NewGame(); }
		for(int i=0;i<itemData_.Length;i++) { itemData_[i].NewGame(); }
		for(int i=0;i<dormitoryMealData_.Length;i++) { dormitoryMealData_[i].NewGame(); }
		for(int i=0;i<generationData_.Length;i++) { generationData_[i].NewGame(); }
		for(int i=0;i<skillData_.Length;i++) { skillData_[i].NewGame(); }
		for(int i=0;i<playerData_.Length;i++) { playerData_[i].NewGame(); }
		for(int i=0;i<teamData_.Length;i++) { teamData_[i].NewGame(); }
		for(int i=0;i<throwBallData_.Length;i++) { throwBallData_[i].NewGame(); }
		for(int i=0;i<trophyData_.Length;i++) { trophyData_[i].NewGame(); }
		for(int i=0;i<tenantData_.Length;i++) { tenantData_[i].NewGame(); }
		// Placed after the tenantData_ loop, so the state change below is applied on top of the
		// reset tenant values. Each map chip whose tenant passes the flag_ check with 4 is put in
		// state 2 with new_ cleared; chips without a tenant are skipped.
		for(int y=0;y<mapchipMain_.Length;y++){
			for(int x=0;x<mapchipMain_[y].Length;x++){
				MapchipMain mapchip = mapchipMain_[y][x];
				Tenant tenant = mapchip.GetTenant();
				if(tenant == null || !BitUtil.Check(tenant.GetTenantData().flag_, 4)){continue;}
				TenantData tenantData = tenant.GetTenantData();
				tenantData.ChangeState(2);
				tenantData.new_ = false;
			}
		}
		for(int i=0;i<yearScheduleData_.Length;i++) { yearScheduleData_[i].NewGame(); }
		for(int i=0;i<managerData_.Length;i++) { managerData_[i].NewGame(); }
		for(int i=0;i<extendData_.Length;i++) { extendData_[i].NewGame(); }
		for(int i=0;i<faceImgData_.Length;i++) { faceImgData_[i].NewGame(); }
		for(int i=0;i<schoolPointLvUpData_.Length;i++) { schoolPointLvUpData_[i].NewGame(); }
		for(int i=0;i<nameValueBonusData_.Length;i++) { nameValueBonusData_[i].NewGame(); }
		for(int i=0;i<areaData_.Length;i++) { areaData_[i].NewGame(); }
		for(int i=0;i<nameData_.Length;i++) { nameData_[i].NewGame(); }

		for(int i=0;i<associationCommentData_.Length;i++) { associationCommentData_[i].NewGame(); }
		for(int i=0;i<playerCommentData_.Length;i++) { playerCommentData_[i].NewGame(); }
		for(int i=0;i<playerPersonalityData_.Length;i++) { playerPersonalityData_[i].NewGame(); }
		for(int i=0;i<specialConnerData_.Length;i++) { specialConnerData_[i].NewGame(); }
		for(int i=0;i<trainingCombiData_.Length;i++) { trainingCombiData_[i].NewGame(); }
		for(int i=0;i<tutorialData_.Length;i++) { tutorialData_[i].NewGame(); }

		// Camera is reset, then the main form goes to state 0, then the camera is placed at the
		// map's base position.
		camera.Init();
		frmBaseball_.ChangeState(0);
		camera.SetMapMainBasePos();
	}

	/// <summary> セーブ処理を行います。</summary>
	public void SaveGame(bool auto) {
		// Records the camera's current initial position before saving.
		debug_oldCameraPosInit.Set(game_soccer.GameCamera.camera_pos_init_);
		// saveLine_ is a progress marker set to 0, 1000–1003, 31 and 32 along the save, so after
		// an exception it holds the last step reached.
		saveLine_ = 0;
		RecordStore rs = null;
		ByteArrayOutputStream baos = null;
		
		try{
			// LoadGame reads this value back; from 101 on it expects a count prefix in bins[12].
			save_.ints[0] = 101; // バージョン
			// イベントフラグ
			save_.pros[0].ints = eventNum_;
			// 時刻リスト
			saveLine_ = 1000;
			baos = new ByteArrayOutputStream();
			// Count first, then each event; LoadGame reads the count and creates that many
			// DelayEvents. Two events give the int 2 followed by two serialized records.
			StreamUtil.WriteInt(baos, delayEvents_.Size());
			for(int i=0;i<delayEvents_.Size();i++) {
				saveLine_ = 1001;
				DelayEvent de = (DelayEvent)delayEvents_.ElementAt(i);
				saveLine_ = 1002;
				de.Serialize(baos);
			}
			save_.bins[24] = baos.ToByteArray();
			baos.Close();
			
			// バイナリ
			saveLine_ = 1003;
			baos = new ByteArrayOutputStream();
			// Each table goes into a fixed bins index with no count prefix, so loading relies on
			// the array lengths matching those at save time.
			for(int i=0;i<clubActivityData_.Length;i++) { clubActivityData_[i].Serialize(baos); }
			save_.bins[0] = baos.ToByteArray(); baos.Close();
			
			baos = new ByteArrayOutputStream();
			for(int i=0;i<extendData_.Length;i++) { extendData_[i].Serialize(baos); }
			save_.bins[1] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<itemData_.Length;i++) { itemData_[i].Serialize(baos); }
			save_.bins[2] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<dormitoryMealData_.Length;i++) { dormitoryMealData_[i].Serialize(baos); }
			save_.bins[3] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<managerData_.Length;i++) { managerData_[i].Serialize(baos); }
			save_.bins[4] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<playerData_.Length;i++) { playerData_[i].Serialize(baos); }
			save_.bins[5] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<schoolPointLvUpData_.Length;i++) { schoolPointLvUpData_[i].Serialize(baos); }
			save_.bins[6] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<nameValueBonusData_.Length;i++) { nameValueBonusData_[i].Serialize(baos); }
			save_.bins[7] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<sponsorData_.Length;i++) { sponsorData_[i].Serialize(baos); }
			save_.bins[8] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<teamData_.Length;i++) { teamData_[i].Serialize(baos); }
			save_.bins[9] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<tenantData_.Length;i++) { tenantData_[i].Serialize(baos); }
			save_.bins[10] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<tournamentData_.Length;i++) { tournamentData_[i].Serialize(baos); }
			save_.bins[11] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			// Only the training list carries its length, so LoadGame can read a list whose size
			// differs from the current array.
			StreamUtil.WriteInt(baos, trainingData_.Length);
			for(int i=0;i<trainingData_.Length;i++) { trainingData_[i].Serialize(baos); }
			save_.bins[12] = baos.ToByteArray(); baos.Close();

			baos = new ByteArrayOutputStream();
			for(int i=0;i<associationCommentData_.Length;i++) { associationCommentData_[i].Serialize(baos); }
			save_.bins[13] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<playerCommentData_.Length;i++) { playerCommentData_[i].Serialize(baos); }
			save_.bins[14] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<playerPersonalityData_.Length;i++) { playerPersonalityData_[i].Serialize(baos); }
			save_.bins[15] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<specialConnerData_.Length;i++) { specialConnerData_[i].Serialize(baos); }
			save_.bins[16] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<trainingCombiData_.Length;i++) { trainingCombiData_[i].Serialize(baos); }
			save_.bins[17] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			for(int i=0;i<tutorialData_.Length;i++) { tutorialData_[i].Serialize(baos); }
			save_.bins[18] = baos.ToByteArray(); baos.Close();
			
			baos = new ByteArrayOutputStream();
			for(int i=0;i<faceImgData_.Length;i++) { faceImgData_[i].Serialize(baos); }
			// Written at index 25; LoadGame skips it when the entry is null or empty.
			save_.bins[25] = baos.ToByteArray(); baos.Close();
			
			baos = new ByteArrayOutputStream();
			camera.Serialize(baos);
			save_.bins[19] = baos.ToByteArray(); baos.Close();

			baos = new ByteArrayOutputStream();
			// Map chips are written row by row (y outer, x inner); LoadGame reads in the same
			// order.
			for(int y=0;y<mapchipMain_.Length;y++){
				for(int x=0;x<mapchipMain_[y].Length;x++){
					mapchipMain_[y][x].Serialize(baos);
				}
			}
			save_.bins[20] = baos.ToByteArray(); baos.Close();
			baos = new ByteArrayOutputStream();
			schoolManager_.Serialize(baos);
			save_.bins[21] = baos.ToByteArray(); baos.Close();

			baos = new ByteArrayOutputStream();
			udat_.Serialize(baos);
			save_.bins[22] = baos.ToByteArray(); baos.Close();
			//月間プレイデータ
			baos = new ByteArrayOutputStream();
			// Kept in its own bins entry so LoadGame_monthPlayData can read it without a full
			// load.
			udat_.Serialize_monthPlayData(baos);
			save_.bins[23] = baos.ToByteArray(); baos.Close();

			// Record id is 1+slot for a manual save and 3+slot for an auto save: slot 0 uses
			// records 1 and 3, slot 1 uses 2 and 4.
			rs = RecordStore.OpenRecordStore(0);
			rs.WriteRecord((auto ? 3 : 1) + currentSaveSlot_, save_.ToByteArray());
			
			saveLine_ = 31;

			// Packs ints[1], ints[2], ints[3] as yyyymmdd; values 1, 3, 5 give 10305.
			int yyyymmdd = save_.ints[1] * 100 * 100 + save_.ints[2] * 100 + save_.ints[3];
			// Slot summaries: the date goes to ints 7+slot (manual) or 28+slot (auto),
			// save_.lngs[0] as text to strs 4+slot or 8+slot, and the name to strs 2+slot or
			// 6+slot.
			sysSave_.ints[(auto ? 28 : 7) + currentSaveSlot_] = yyyymmdd;
			sysSave_.strs[(auto ? 8 : 4) + currentSaveSlot_] = java.lang.JString.ValueOf(save_.lngs[0]);
			sysSave_.strs[(auto ? 6 : 2) + currentSaveSlot_] = save_.strs[0];
			// When ISSaveOut is set, the same save bytes are also written to the external
			// directory through MonkeyData.
			if(GameDefines.ISSaveOut){
				Assets.Scripts.data.MonkeyData.SaveDataToAndroidExternDir(save_.ToByteArray());
			}
			
			saveLine_ = 32;
			// Stores the summary fields set just above.
			SaveSystem();
		} finally {
			// Runs even if a serialize step throws: closes the last stream, clears the RecordStore
			// listener and closes the store.
			if(baos != null) { baos.Close(); } baos = null;
			RecordStore.SetListener(null);
			if(rs != null) { rs.CloseRecordStore(); } rs = null;
		}

		// レジューム
		if(!auto) {
			// A manual save calls itself once with auto=true, writing the same state to the auto
			// record; that call does not recurse again.
			SaveGame(true);
		}
		// With DEBUG_CMD, a manual save is followed by reloading the manual record of the same
		// slot, after the auto save has run.
		if(cfg.MyConfig.DEBUG_CMD && !auto) {
			LoadGame(currentSaveSlot_, auto);
		}
	}

	/// <summary>ゲーム開始データを読み込む</summary>
	public void LoadGame(int slot) {
		// Defaults to the manual record.
		LoadGame(slot, false);
	}

	/// <summary>ゲーム開始データを読み込む</summary>
	public void LoadGame(int slot, bool auto) {
		RecordStore rs = null; ByteArrayInputStream bais = null;
		
		// データ番号を保存
		currentSaveSlot_ = slot;
		// The slot is stored and SaveSystem called before reading, so the slot is updated even if
		// the read later throws.
		sysSave_.ints[9] = slot;
		SaveSystem();
		
		try {
			rs = RecordStore.OpenRecordStore(0);
			byte[] data = RecordStore.ReadRecord(0, (auto ? 3 : 1) + currentSaveSlot_);

			save_ = new Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);
			// save_ is rebuilt from the same defaults as NewGame before the record bytes are
			// loaded into it.
			save_.Load(data);
			
			// 汎用パラメータ
			int ver = save_.ints[0];
			
			// Resets all tables, the camera and the form to the new-game state before the saved
			// bytes overwrite them.
			NewData();
			
			// イベントフラグ
			eventNum_ = new int[eventData_.Length];
			// eventNum_ is sized to the current eventData_, and only the saved length is copied; a
			// shorter saved array leaves the remaining flags at 0.
			java.lang.JSystem.Arraycopy(save_.pros[0].ints, 0, eventNum_, 0,  save_.pros[0].ints.Length);
			
			// 時刻リスト
			delayEvents_ = new Vector();
			bais = new ByteArrayInputStream(save_.bins[24]);
{
			// Mirrors SaveGame: count first, then that many DelayEvent records.
			int n = StreamUtil.ReadInt(bais);
			for(int i=0;i<n;i++) {
				DelayEvent de = new DelayEvent();
				de.Deserialize(bais);
				delayEvents_.AddElement(de);
			}
}
			bais.Close();
			
			// Version 0
			bais = new ByteArrayInputStream(save_.bins[0]);
			for(int i=0;i<clubActivityData_.Length;i++) { clubActivityData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[1]);
			for(int i=0;i<extendData_.Length;i++) { extendData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[2]);
			for(int i=0;i<itemData_.Length;i++) { itemData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[3]);
			for(int i=0;i<dormitoryMealData_.Length;i++) { dormitoryMealData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[4]);
			for(int i=0;i<managerData_.Length;i++) { managerData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[5]);
			for(int i=0;i<playerData_.Length;i++) { playerData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[6]);
			for(int i=0;i<schoolPointLvUpData_.Length;i++) { schoolPointLvUpData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[7]);
			for(int i=0;i<nameValueBonusData_.Length;i++) { nameValueBonusData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[8]);
			for(int i = 0; i < sponsorData_.Length; i++)
			{
				sponsorData_[i].Deserialize(bais);
			}
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[9]);
			for(int i=0;i<teamData_.Length;i++) { teamData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[10]);
			for(int i=0;i<tenantData_.Length;i++) { tenantData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[11]);
			for(int i=0;i<tournamentData_.Length;i++) { tournamentData_[i].Deserialize(bais); }
			bais.Close();
			
			bais = new ByteArrayInputStream(save_.bins[12]);
			// Saves with version below 101 hold exactly 67 training entries without a prefix; from
			// 101 the first int is the count. Version 100 reads 67 entries directly; version 101
			// reads the count first.
			int trainingCount = 67;
			if(ver >= 101){
				// リストの大きさが固定ではなくなったので、要素ごとにサイズを格納するようになった。
				trainingCount = StreamUtil.ReadInt(bais); // リストのサイズ
			}
			for(int i=0;i<trainingCount;i++) { trainingData_[i].Deserialize(bais); }
			bais.Close();
			
			bais = new ByteArrayInputStream(save_.bins[13]);
			for(int i=0;i<associationCommentData_.Length;i++) { associationCommentData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[14]);
			for(int i=0;i<playerCommentData_.Length;i++) { playerCommentData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[15]);
			for(int i=0;i<playerPersonalityData_.Length;i++) { playerPersonalityData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[16]);
			for(int i=0;i<specialConnerData_.Length;i++) { specialConnerData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[17]);
			for(int i=0;i<trainingCombiData_.Length;i++) { trainingCombiData_[i].Deserialize(bais); }
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[18]);
			for(int i=0;i<tutorialData_.Length;i++) { tutorialData_[i].Deserialize(bais); }
			bais.Close();
			
			// Face data is optional; a null or empty entry leaves faceImgData_ at its NewData
			// values.
			if(save_.bins[25] != null && save_.bins[25].Length > 0){
				bais = new ByteArrayInputStream(save_.bins[25]);
				for(int i=0;i<faceImgData_.Length;i++) { faceImgData_[i].Deserialize(bais); }
				bais.Close();
			}
			
			bais = new ByteArrayInputStream(save_.bins[19]);
			camera.Deserialize(bais);
			bais.Close();

			bais = new ByteArrayInputStream(save_.bins[20]);
			for(int y=0;y<mapchipMain_.Length;y++){
				for(int x=0;x<mapchipMain_[y].Length;x++){
					mapchipMain_[y][x].Deserialize(bais);
				}
			}
			bais.Close();
			bais = new ByteArrayInputStream(save_.bins[21]);
			schoolManager_.Deserialize(bais);
			bais.Close();

			bais = new ByteArrayInputStream(save_.bins[22]);
			udat_.Deserialize(bais);
			bais.Close();
			//月間プレイデータ
			bais = new ByteArrayInputStream(save_.bins[23]);
			udat_.Deserialize_monthPlayData(bais);
			bais.Close();

			// These final passes run only after every bins entry has been read, so they see the
			// fully restored state.
			camera.Deserialize_final();
			for(int y=0;y<mapchipMain_.Length;y++){
				for(int x=0;x<mapchipMain_[y].Length;x++){
					mapchipMain_[y][x].Deserialize_final();
				}
			}

			schoolManager_.Deserialize_final();
			udat_.Deserialize_final();
		} finally {
			// Closes the last stream and the record store whether or not a read threw.
			if(bais != null) { bais.Close(); } bais = null;
			if(rs != null) { rs.CloseRecordStore(); } rs = null;
		}
		
		//データの更新関係(共通処理)
		mapMain_.Update_seasonMapchip();
		mapMain_.Update_mapchipBaseInfo(false, null);
		data.TournamentData.Ch_tournamentEnemyDataAll();

		udat_.Replenish_stamem_lessThan9();
		udat_.Proc_returnDormitoryRegist();
		udat_.Proc_returnSummerG3TournamentEntry();
	}

	/// <summary>オートセーブデータ入手</summary>
	public void LoadGame_monthPlayData(int slot, bool auto) {
		RecordStore rs = null; ByteArrayInputStream bais = null;
		// Returns before touching the current slot when the record is empty.
		if(RecordStore.ReadRecord(0, (auto ? 3 : 1) + slot).Length == 0) { return; }
		
		// データ番号を保存
		currentSaveSlot_ = slot;
		sysSave_.ints[9] = slot;
		SaveSystem();
		
		try {
			rs = RecordStore.OpenRecordStore(0);
			byte[] data = RecordStore.ReadRecord(0, (auto ? 3 : 1) + currentSaveSlot_);
			
			// The record is read a second time here; an empty result returns without loading.
			if(data.Length == 0) { return; }

			save_ = new Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);
			save_.Load(data);
			
			// 月間プレイデータ
			if(save_.bins[23].Length > 0){
				bais = new ByteArrayInputStream(save_.bins[23]);
				udat_.Deserialize_monthPlayData(bais);
				bais.Close();
			}
			
		} finally {
			if(bais != null) { bais.Close(); } bais = null;
			if(rs != null) { rs.CloseRecordStore(); } rs = null;
		}
	}

	/// <summary>ウィンドウフレームを描く</summary>
	public void DrawWindow(Graphics g, int GWidth, int GHeight, int GTop, string T_S){
		// off_y defaults to 0.
		DrawWindow(g, GWidth, GHeight, GTop, T_S, 0);
	}

	public void DrawWindow(Graphics g, int GWidth, int GHeight, int GTop, string T_S, int off_y){
		// chHeight defaults to true.
		DrawWindow(g, GWidth, GHeight, GTop, T_S, off_y, true);
	}

	/// <summary>ウィンドウフレームを描く</summary>
	public void DrawWindow(Graphics g, int GWidth, int GHeight, int GTop, string T_S, int off_y, bool chHeight){
		Font fon = g.GetFont(null);
		int scr_w = BaseballForm.VIEW_W;
		int scr_h = BaseballForm.VIEW_H;
		// The window is centered between topbar_h and the view bottom; each unit of off_y adds 2
		// to topbar_h and moves the center down by 1.
		int topbar_h = BaseballForm.TOPBAR_H + off_y * 2;
		
		// With chHeight set, windows taller than 200 drop the top bar offset and are centered on
		// the whole view.
		if(chHeight && GHeight > 200){
			topbar_h = 0;
		}
		
		// The background image is scaled to the window size, then a 1-pixel border is drawn over
		// its edge (DrawRect uses width-1 and height-1).
		Image img_00 = resBaseballCom_.img[45];
		g.DrawScaledImage(img_00,
			scr_w / 2 - GWidth / 2,
			(topbar_h + scr_h) / 2 - GHeight / 2 + GTop,
			GWidth, GHeight,
			0, 0,
			img_00.GetWidth(), img_00.GetHeight()
		);
		g.SetColor(Graphics.GetColorOfRGB(0, 77, 150));
		g.DrawRect(scr_w / 2 - GWidth / 2,
			(topbar_h + scr_h) / 2 - GHeight / 2 + GTop,
			GWidth-1, GHeight-1
		);
		if(T_S != null) {
			Image imgStand = resBaseball_.img[59];
			// Wide windows draw a centered slice of the title image plus 10-pixel left and right
			// caps; narrower ones stretch it from three source pieces 47, 135 and 48 pixels wide.
			if(GWidth > 180){
				g.DrawImage(imgStand, scr_w / 2 - GWidth / 2,
					(topbar_h + scr_h) / 2 - GHeight / 2 + GTop,
					imgStand.GetWidth() / 2 - GWidth / 2, 0,
					GWidth, 19
				);
				g.DrawImage(imgStand, scr_w / 2 - GWidth / 2,
					(topbar_h + scr_h) / 2 - GHeight / 2 + GTop,
					0, 0, 10, 19
				);
				g.DrawImage(imgStand, scr_w / 2 + GWidth / 2 - 10,
					(topbar_h + scr_h) / 2 - GHeight / 2 + GTop,
					imgStand.GetWidth() - 10, 0, 10, 19
				);
			} else {
				Draw_extendImg_yoko(g, imgStand,
						scr_w / 2 - GWidth / 2,
						(topbar_h + scr_h) / 2 - GHeight / 2 + GTop,
						GWidth, 19,
						0, 0, 47, 19,
						47, 0, 135, 19,
						182, 0, 48, 19
				);
			}
			g.SetColor(Graphics.GetColorOfRGB(0, 50, 150));
			string T = MyFormBase.LT(T_S);
			int fontSize = 12;
			// Shrinks the title font from 12 until the text is narrower than 133; if even size 8
			// is too wide the loop ends with fontSize 7, which is then used.
			for(;fontSize >= 8;fontSize--){
				MyFormBase.PushFontSize(g, fontSize);
				fon = g.GetFont(null);
				int strW = fon.StringWidth(T);
				MyFormBase.BackFontSize(g);
				if(strW < 133){
					break;
				}
			}
			MyFormBase.PushFontSize(g, fontSize);
			// The y offset 3 + (12 - fontSize + 1) / 2 gives 3 at size 12, 4 at size 10 and 5 at
			// size 8, keeping smaller text roughly centered in the bar.
			g.DrawString(T,
				120f,
				(topbar_h + scr_h) / 2 - GHeight / 2 + GTop
					+ 3 + (12 - fontSize + 1) / 2,
				2
			);
			MyFormBase.BackFontSize(g);
		}
	}
	/// <summary>ボックスを描く</summary>
	public void DrawBox(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2){
		int boxW = BoxX2 - BoxX1;
		int boxH = BoxY2 - BoxY1;
		//中
		g.SetColor(Graphics.GetColorOfRGB(240, 240, 240));
		g.FillRect(BoxX1 + 1, BoxY1 + 1,
			boxW - 2, boxH - 2
		);
		//線
		g.SetColor(Graphics.GetColorOfRGB(194, 196, 204));
		//一番外
		g.FillRect(BoxX1+1, BoxY1,
			boxW-2, 1
		);
		g.FillRect(BoxX1 + 1, BoxY1 + boxH - 1,
			boxW - 2, 1
		);
		g.FillRect(BoxX1, BoxY1 + 1,
			1, boxH - 2
		);
		g.FillRect(BoxX1 + boxW - 1, BoxY1 + 1,
			1, boxH - 2
		);
		//外
		g.FillRect(BoxX1 + 2, BoxY1 + 2,
			boxW - 4, 1
		);
		g.FillRect(BoxX1 + 2, BoxY1 + boxH - 3,
			boxW - 4, 1
		);
		g.FillRect(BoxX1 + 2, BoxY1 + 2,
			1, boxH - 4
		);
		g.FillRect(BoxX1 + boxW - 3, BoxY1 + 2,
			1, boxH - 4
		);
		//四隅
		resBaseball_.seb[28].DrawFrame(g, BoxX1, BoxY1, resBaseball_.img, 0, -1);
		resBaseball_.seb[28].DrawFrame(g, BoxX2, BoxY1, resBaseball_.img, 1, -1);
		resBaseball_.seb[28].DrawFrame(g, BoxX2, BoxY2, resBaseball_.img, 2, -1);
		resBaseball_.seb[28].DrawFrame(g, BoxX1, BoxY2, resBaseball_.img, 3, -1);
	}
	/// <summary>会話用ボックスを描く</summary>
	public void DrawBox_talk(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2){
		int boxW = BoxX2 - BoxX1;
		int boxH = BoxY2 - BoxY1;
		// Width and height are taken before the shift, so the box keeps its size and moves down by
		// half the top bar.
		BoxY1 += BaseballForm.TOPBAR_H/2;
		BoxY2 += BaseballForm.TOPBAR_H/2;
		//中
		g.SetColor(Graphics.GetColorOfRGB(240, 240, 240));
		g.FillRect(BoxX1 + 2, BoxY1 + 2,
		  boxW - 4, boxH - 4
		);
		//線
		g.SetColor(Graphics.GetColorOfRGB(67, 67, 67));
		//一番外
		g.FillRect(BoxX1+1, BoxY1,
		  boxW-2, 1
		);
		g.FillRect(BoxX1 + 1, BoxY1 + boxH - 1,
		  boxW - 2, 1
		);
		g.FillRect(BoxX1, BoxY1 + 1,
		  1, boxH - 2
		);
		g.FillRect(BoxX1 + boxW - 1, BoxY1 + 1,
		  1, boxH - 2
		);
		// A lighter 1-pixel rectangle sits just inside the dark border, and a colored line is
		// drawn along the inner bottom edge.
		g.SetColor(Graphics.GetColorOfRGB(160, 160, 160));
		g.DrawRect(BoxX1 + 1, BoxY1 + 1,
		  boxW - 2 - 1, boxH - 2 - 1
		);
		//最外
		g.SetColor(Graphics.GetColorOfRGB(150, 198, 198));
		g.FillRect(BoxX1 + 2, BoxY1 + boxH - 2,
		  boxW - 4, 1
		);
		//四隅
		resBaseball_.seb[30].DrawFrame(g, BoxX1, BoxY1, resBaseball_.img, 0, -1);
		resBaseball_.seb[30].DrawFrame(g, BoxX2, BoxY1, resBaseball_.img, 1, -1);
		resBaseball_.seb[30].DrawFrame(g, BoxX2, BoxY2, resBaseball_.img, 2, -1);
		resBaseball_.seb[30].DrawFrame(g, BoxX1, BoxY2, resBaseball_.img, 3, -1);
	}
	/// <summary>矩形近似の丸を描く</summary>
	public void DrawArcRect(Graphics g, int x, int y, int w, int h, int r){
		// 線を引く
		g.DrawLine(x    , y+r, x    , y+h-r, 1);
		// Straight edges stop r short of each corner; each corner is a 90-degree arc of diameter
		// 2r. The start angles 380-290, 380-200, 380-380 and 380-110 work out to 90, 180, 0 and
		// 270 for top-left, bottom-left, top-right and bottom-right.
		g.DrawLine(x+w  , y+r, x+w  , y+h-r, 1);
		g.DrawLine(x+r  , y  , x+w-r, y    , 1);
		g.DrawLine(x+r  , y+h, x+w-r, y+h  , 1);

		// 角に丸をつける
		g.DrawArc(x    , y        ,r*2,r*2,380-290, 90, 1);
		g.DrawArc(x    , y+h-r*2  ,r*2,r*2,380-200, 90, 1);
		g.DrawArc(x+w-r*2, y        ,r*2,r*2,380-380, 90, 1);
		g.DrawArc(x+w-r*2, y+h-r*2  ,r*2,r*2,380-110, 90, 1);
	}
	/// <summary>矩形近似の丸を描く（塗りつぶし）</summary>
	public void FillArcRect(Graphics g, int x, int y, int w, int h, int r){
		// The four edge strips and the center rectangle cover everything except the four r by r
		// corner squares, which the arcs fill; with w=20, h=10, r=3 the center is 14 by 4.
		int rr = r*2;
		// 内部を塗りつぶす
		g.FillRect(x    ,y+r,r      ,h-rr);
		g.FillRect(x+w-r,y+r,r      ,h-rr);
		g.FillRect(x+r  ,y  ,w-rr,r      );
		g.FillRect(x+r  ,y+h-r,w-rr,r      );
		g.FillRect(x+r  ,y+r,w-rr,h-rr);

		// 角に丸をつける
		g.FillArc(x        ,y          ,r*2,r*2,380-290, 90);
		g.FillArc(x        ,y+h-r*2    ,r*2,r*2,380-200, 90);
		g.FillArc(x+w-r*2  ,y          ,r*2,r*2,380-380, 90);
		g.FillArc(x+w-r*2  ,y+h-r*2    ,r*2,r*2,380-110, 90);
	}
	/// <summary>今のフォームがフォーカスフォームかの判定</summary>
	public bool IsTopForm(FormBase formBase){
		// Compares references through object casts, so any operator overload on the form types is
		// bypassed.
		return (object)formBase == (object)FormManager.GetInstance().GetTopForm();
	}
	/// <summary>セブを登録サイズで描く</summary>
	public int DrawSeb(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int w1000, int h1000){
		// -1 for maxWidth and maxHeight means each sprite's own stored size.
		return DrawSeb(g, x, y, seb, imgs, frame, w1000, h1000, -1, -1);
	}
	/// <summary>セブを任意サイズで描く</summary>
	public int DrawSeb(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int w1000, int h1000, int maxWidth, int maxHeight){
		int ret = x;
		// Scales are in thousandths, clamped to 0..1000, so 500 draws at half size; a scale of 0
		// draws nothing and returns x.
		w1000 = Clamp(w1000, 0, 1000);
		h1000 = Clamp(h1000, 0, 1000);
		if(w1000 <= 0 || h1000 <= 0){
			return ret;
		}
		// Going by the DrawImage arguments, each sprite entry holds an image index at [1], source
		// position at [2],[3], size at [4],[5] and offset at [6],[7].
		foreach(int[] sdat in seb.GetSprites(frame)) {
			int w = maxWidth;
			int h = maxHeight;
			if(w == -1) {w = sdat[4];}
			if(h == -1) {h = sdat[5];}
			
			g.DrawImage(imgs[sdat[1]], x + sdat[6], y + sdat[7], sdat[2], sdat[3], w * w1000 / 1000, h * h1000 / 1000);
			// The result is the rightmost x reached: with x=10, offset 4, width 40 and w1000=500,
			// rw is 10+4+20=34.
			int rw = x + sdat[6] + w * w1000 / 1000;
			
			if(ret < rw) {ret = rw;}
		}
		return ret;
	}
}
}
