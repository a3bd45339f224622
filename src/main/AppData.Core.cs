namespace main {
using System;
using java.util;
using bririlin.unity.util;
using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.form;
using bririlin.unity.m3d4.util3d;
using game;
using game_baseball;
using game_soccer;
using form;
using data;
public partial class AppData {

	// 1週の長さ (save_.ints[4] の上限、1単位10分)
	public const int WEEK_SECOND = 144;

	// 色
	public static int COLOR_BLACK = Graphics.GetColorOfRGB(0, 0, 0);
	public static int COLOR_WHITE = Graphics.GetColorOfRGB(255, 255, 255);
	public static int COLOR_FUKIDASHI1 = Graphics.GetColorOfRGB(51, 51, 51);
	public static int COLOR_FUKIDASHI2 = Graphics.GetColorOfRGB(255, 255, 255);

	// 描画順の倍率 (デバッグで変更)
	public static int ZSCALE = 100;
	public static int ZSCALE_INSERT = 100;

	// サウンド (BGM, SE の番号と名前)
	public static int[] BGM = { 46 };
	public static int[] SE = { 1, 13, 16, 18, 21, 24, 27, 28, 29, 30, 31, 32, 33, 34 };
	public static string[][] SOUND_FILENAME = {
		new string[] { "bgm046" },
		new string[] { "se001", "se013", "se016", "se018", "se021", "se024", "se027", "se028", "se029", "se030", "se031", "se032", "se033", "se034" },
	};

	private static AppData instance_;

	// セーブデータ
	public Property save_;
	public Property sysSave_;
	public int defSaveP_ = 1, defSaveI_ = 14, defSaveL_ = 1, defSaveS_ = 1, defSaveB_ = 26;
	public int currentSaveSlot_;
	public int saveLine_;
	public Vector3D debug_oldCameraPosInit = new Vector3D();

	// イベント
	public EventData[] eventData_;
	public int[] eventNum_;
	public Vector delayEvents_;
	public string[] eventMsgs_;
	public string[] newsTitles_;
	public static string[] talks_;

	// マネージャ、マップ、フォーム
	public UserData udat_;
	public SchoolManager schoolManager_;
	public GameCamera camera;
	public MapMain mapMain_;
	public game.Map map_;
	public MapchipMain[][] mapchipMain_;
	public MapchipMatch[][] mapchipMatch_;
	public BaseballForm frmBaseball_;
	public BaseballMatchForm frmBaseballMatch_;
	public TitleForm frmTitle_;

	// リソース
	public ResourceManager resBaseball_, resBaseballCom_, resBaseballBody_, resBaseballHumanBody_, resBaseballHead_,
		resBaseballHelmet_, resBaseballGlove_, resBaseballBat_, resBaseballReferee_, resBaseballDigest_, resCom_, resSound_;

	// マスターデータ (添字 = id)
	public SponsorData[] sponsorData_;
	public TournamentData[] tournamentData_;
	public ClubActivityData[] clubActivityData_;
	public ItemData[] itemData_;
	public DormitoryMealData[] dormitoryMealData_;
	public PlayerData[] playerData_;
	public TeamData[] teamData_;
	public TenantData[] tenantData_;
	public ManagerData[] managerData_;
	public ExtendData[] extendData_;
	public FaceImgData[] faceImgData_;
	public NameValueBonusData[] nameValueBonusData_;
	public TutorialData[] tutorialData_;
	public GenerationData[] generationData_;
	public TrophyData[] trophyData_;
	public NameData[] nameData_;
	public StadiumData[] stadiumData_;
	public MapchipBaseballMatchData[] mapchipBaseballMatchData_;
	public MapchipMainData[] mapchipMainData_;
	public TrainingData[] trainingData_;
	public SkillData[] skillData_;
	public ThrowBallData[] throwBallData_;
	public SchoolPointLvUpData[] schoolPointLvUpData_;
	public AssociationCommentData[] associationCommentData_;
	public PlayerCommentData[] playerCommentData_;
	public PlayerPersonalityData[] playerPersonalityData_;
	public SpecialConnerData[] specialConnerData_;
	public TrainingCombiData[] trainingCombiData_;
	public YearScheduleData[] yearScheduleData_;
	public AreaData[] areaData_;
	public CharaAnimeData[] charaAnimeData_;
	public CharaAnimeSebData[] charaAnimeSebData_;
	public CharaFaceSebData[] charaFaceSebData_;

	/// <summary>マスターデータ、テキスト、リソース、システムデータを読み込み、マネージャとフォームを作ります。</summary>
	public AppData() {
		instance_ = this;
		// マスターデータ (res/data/<クラス名>.txt の1行が1データ、行番号 = id)
		sponsorData_ = LoadTable("SponsorData", row => new SponsorData(row));
		tournamentData_ = LoadTable("TournamentData", row => new TournamentData(row));
		clubActivityData_ = LoadTable("ClubActivityData", row => new ClubActivityData(row));
		itemData_ = LoadTable("ItemData", row => new ItemData(row));
		dormitoryMealData_ = LoadTable("DormitoryMealData", row => new DormitoryMealData(row));
		playerData_ = LoadTable("PlayerData", row => new PlayerData(row));
		teamData_ = LoadTable("TeamData", row => new TeamData(row));
		tenantData_ = LoadTable("TenantData", row => new TenantData(row));
		managerData_ = LoadTable("ManagerData", row => new ManagerData(row));
		extendData_ = LoadTable("ExtendData", row => new ExtendData(row));
		faceImgData_ = LoadTable("FaceImgData", row => new FaceImgData(row));
		nameValueBonusData_ = LoadTable("NameValueBonusData", row => new NameValueBonusData(row));
		tutorialData_ = LoadTable("TutorialData", row => new TutorialData(row));
		generationData_ = LoadTable("GenerationData", row => new GenerationData(row));
		trophyData_ = LoadTable("TrophyData", row => new TrophyData(row));
		nameData_ = LoadTable("NameData", row => new NameData(row));
		stadiumData_ = LoadTable("StadiumData", row => new StadiumData(row));
		mapchipBaseballMatchData_ = LoadTable("MapchipBaseballMatchData", row => new MapchipBaseballMatchData(row));
		mapchipMainData_ = LoadTable("MapchipMainData", row => new MapchipMainData(row));
		trainingData_ = LoadTable("TrainingData", row => new TrainingData(row));
		skillData_ = LoadTable("SkillData", row => new SkillData(row));
		throwBallData_ = LoadTable("ThrowBallData", row => new ThrowBallData(row));
		schoolPointLvUpData_ = LoadTable("SchoolPointLvUpData", row => new SchoolPointLvUpData(row));
		associationCommentData_ = LoadTable("AssociationCommentData", row => new AssociationCommentData(row));
		playerCommentData_ = LoadTable("PlayerCommentData", row => new PlayerCommentData(row));
		playerPersonalityData_ = LoadTable("PlayerPersonalityData", row => new PlayerPersonalityData(row));
		specialConnerData_ = LoadTable("SpecialConnerData", row => new SpecialConnerData(row));
		trainingCombiData_ = LoadTable("TrainingCombiData", row => new TrainingCombiData(row));
		yearScheduleData_ = LoadTable("YearScheduleData", row => new YearScheduleData(row));
		areaData_ = LoadTable("AreaData", row => new AreaData(row));
		charaAnimeData_ = LoadTable("CharaAnimeData", row => new CharaAnimeData(row));
		charaAnimeSebData_ = LoadTable("CharaAnimeSebData", row => new CharaAnimeSebData(row));
		charaFaceSebData_ = LoadTable("CharaFaceSebData", row => new CharaFaceSebData(row));
		eventData_ = LoadTable("EventData", row => new EventData(row));
		// 各データの初期設定
		TournamentData.Setting();
		PlayerData.Setting();
		TenantData.Setting();
		ExtendData.Setting();
		StadiumData.Setting();
		MapchipBaseballMatchData.Setting();
		MapchipMainData.Setting();
		TrainingData.Setting();
		SkillData.Setting();
		ThrowBallData.Setting();
		SchoolPointLvUpData.Setting();
		AssociationCommentData.Setting();
		PlayerCommentData.Setting();
		PlayerPersonalityData.Setting();
		SpecialConnerData.Setting();
		TrainingCombiData.Setting();
		YearScheduleData.Setting();
		AreaData.Setting();
		CharaAnimeData.Setting();
		CharaAnimeSebData.Setting();
		CharaFaceSebData.Setting();
		EventData.Setting();
		Team.Setting();
		game.Map.Setting();
		// テキスト
		eventMsgs_ = LoadText("text/eventMsgs");
		newsTitles_ = LoadText("text/newsTitles");
		talks_ = LoadText("text/talks");
		// リソース (画像は空の代替)
		resBaseball_ = new ResourceManager(512, 256, 0);
		resBaseballCom_ = new ResourceManager(512, 256, 0);
		resBaseballBody_ = new ResourceManager(512, 256, 0);
		resBaseballHumanBody_ = new ResourceManager(512, 256, 0);
		resBaseballHead_ = new ResourceManager(512, 256, 0);
		resBaseballHelmet_ = new ResourceManager(512, 256, 0);
		resBaseballGlove_ = new ResourceManager(512, 256, 0);
		resBaseballBat_ = new ResourceManager(512, 256, 0);
		resBaseballReferee_ = new ResourceManager(512, 256, 0);
		resBaseballDigest_ = new ResourceManager(512, 256, 0);
		resCom_ = new ResourceManager(512, 256, 0);
		resSound_ = new ResourceManager(0, 0, 128);
		// システムデータ
		sysSave_ = new Property(0, 36, 0, 10, 0);
		sysSave_.Load(RecordStore.ReadRecord(0, 0));
		eventNum_ = new int[eventData_.Length];
		delayEvents_ = new Vector();
		// マネージャ (作り直した時は既存のものをこのデータに結び直す)
		udat_ = UserData.GetInstance();
		udat_.apdat_ = this;
		schoolManager_ = SchoolManager.GetInstance();
		schoolManager_.Init();
		camera = GameCamera.GetInstance();
		camera.apdat_ = this;
		mapMain_ = new MapMain();
		GameManager.GetInstance().Init();
		RouteSearch.GetInstance().Init();
		// フォーム
		frmTitle_ = new TitleForm();
		frmBaseball_ = new BaseballForm();
		frmBaseballMatch_ = new BaseballMatchForm();
	}

	private static string ResPath(string name) {
		return System.IO.Path.Combine(AppContext.BaseDirectory, "res", name + ".txt");
	}

	// 空行は null (欠番)
	private static T[] LoadTable<T>(string name, Func<string, T> make) where T : class {
		string[] rows = LoadText("data/" + name);
		T[] table = new T[rows.Length];
		for(int i=0;i<rows.Length;i++) {
			table[i] = rows[i].Length == 0 ? null : make(rows[i]);
		}
		return table;
	}

	private static string[] LoadText(string name) {
		return System.IO.File.ReadAllLines(ResPath(name), System.Text.Encoding.UTF8);
	}

	public static AppData GetInstance() {
		return instance_;
	}

	/// <summary>システムデータを保存します。</summary>
	public void SaveSystem() {
		RecordStore rs = RecordStore.OpenRecordStore(0);
		try {
			rs.WriteRecord(0, sysSave_.ToByteArray());
		} finally {
			rs.CloseRecordStore();
		}
	}

	// nothing in the game reads a check value
	public void InitCheckParameters() {
	}

	// イベント
	public bool CheckAlreadyEvent(int id) {
		return eventNum_[id] > 0;
	}

	/// <summary>イベントを起こす: スクリプトを実行し、文があればウィンドウを出し(本文の &lt;0&gt;.. は tabArgs のタブ区切り)、回数を数える</summary>
	public void ExecEvent(int id, string tabArgs, object o) {
		ExecuteScript(eventData_[id].execsScript_, true, null, null, 0, 0, -1, 0);
		string msg = Get_eventMsg(id);
		if(msg != null) {
			Push(SubForm.MakeEvent(msg, tabArgs));
		}
		eventNum_[id]++;
	}

	// eventMsgs_ の行 "id&題&本文" (なければ null)
	private string Get_eventMsg(int id) {
		string head = id + "&";
		foreach(string s in eventMsgs_) {
			if(s.StartsWith(head, StringComparison.Ordinal)) { return s; }
		}
		return null;
	}

	/// <summary>効果の行 {種類, 対象, id} を実行。種類 17-19 (配布・発見): 対象 2 施設は建設可、5 校内活動は発見。
	/// 他の行はデータにない。showWindow なら新しく使えるものを知らせる</summary>
	public void ExecuteScript(int[][] script, bool showWindow, string text, int[] args, int p5, int p6, int playerDataId, int param) {
		string msg = string.Empty;
		foreach(int[] row in script) {
			if(row[0] < 17 || row[0] > 19) { continue; }
			if(row[1] == 2 && tenantData_[row[2]].state_ != 2) {
				tenantData_[row[2]].ChangeState(2);
				msg += tenantData_[row[2]].name_ + "が建てられるようになりました\n";
			} else if(row[1] == 5 && clubActivityData_[row[2]].state_ == 0) {
				clubActivityData_[row[2]].ChangeState(1);
				msg += clubActivityData_[row[2]].name_ + "ができるようになりました\n";
			}
		}
		if(showWindow && msg.Length > 0) {
			SubForm f = new SubForm(SubForm.ID_EVENT);
			f.title_ = "お知らせ";
			f.msg_ = msg.TrimEnd('\n');
			Push(f);
		}
	}

	/// <summary>条件の行 {比較 (1:≦ 他:≧), 条件id, 値} が全て成り立つか。21: 施設 id=値 が建っている。
	/// 他の条件idはデータにないので成り立たない</summary>
	public bool CheckTermScript(int[][] rows) {
		foreach(int[] row in rows) {
			if(row[1] != 21 || !Is_tenantExist(row[2])) { return false; }
		}
		return true;
	}

	private bool Is_tenantExist(int tenantDataId) {
		foreach(Tenant t in schoolManager_.tenantList_) {
			if(t.GetTenantData().id_ == tenantDataId) { return true; }
		}
		return false;
	}

	// お知らせ (学校画面の上に1つずつ POPUP_TIME フレーム出す)
	public Vector<string> popupMsgs_ = new Vector<string>();
	private int popupCnt_;
	public const int POPUP_TIME = 90;

	/// <summary>お知らせ UserData.POPUP_MEM[id] (&lt;0&gt; = s) を並べる</summary>
	public void AddPopupMessage(int id, string s, params int[] a) {
		popupMsgs_.AddElement(Language.LT(UserData.POPUP_MEM[id], s));
	}

	/// <summary>先頭のお知らせを描き、出し終えたら次へ (学校画面の描画から毎フレーム)</summary>
	public void Draw_popupMessage(Graphics g) {
		if(popupMsgs_.Size() == 0) { return; }
		SubForm.DrawString2_shadow(g, popupMsgs_.ElementAt(0), 120, BaseballForm.TOPBAR_H + 4, COLOR_WHITE, COLOR_BLACK, 12, 2);
		if(++popupCnt_ >= POPUP_TIME) {
			popupCnt_ = 0;
			popupMsgs_.RemoveElementAt(0);
		}
	}

	// フォーム
	public int GetTopFormId() {
		return FormManager.GetInstance().GetTopForm().GetId();
	}

	public void Push(MyFormBase f) {
		FormManager.GetInstance().Push(f);
	}

	public bool IsPushSoftLabel(int i) {
		return Canvas.GetInstance().IsPushSoftLabel(i);
	}

	// お金: 今月の記録 udat_.records_[月][2 入金 / 1 出金][記録id] に記帳 (月報が読む: 入金0 部費, 出金1 維持費)
	public void AddMoney(long v, int kind) {
		save_.lngs[0] += v;
		udat_.records_[save_.ints[2]][2][kind] += (int)v;
	}

	public bool ChPayMoney(int v) {
		return save_.lngs[0] >= v;
	}

	public void SubMoney(int v, int recordId) {
		save_.lngs[0] -= v;
		udat_.records_[save_.ints[2]][1][recordId] += v;
	}

	// サウンド
	public void PlayBgm(int id) {
		SoundPlayer.GetInstance().Play(resSound_.sound[id]);
	}

	public void PlaySe(int id) {
		SoundPlayer.GetInstance().Play(resSound_.sound[id]);
	}

	public void PlayJingle(int id) {
		SoundPlayer.GetInstance().Play(resSound_.sound[id]);
	}

	/// <summary>今の月の季節 (0 春 3-5月, 1 夏 6-8月, 2 秋 9-11月, 3 冬 12-2月)</summary>
	public int GetSeason() {
		return ((save_.ints[2] + 1) % 12 / 3 + 3) % 4;
	}

	// 描画
	/// <summary>1枚の画像のセブを描く。右端の x を返す</summary>
	public int DrawSeb(Graphics g, int x, int y, Seb seb, Image img, int frame) {
		return DrawSeb(g, x, y, 100, seb, img, frame, 0);
	}

	/// <summary>1枚の画像のセブを scale %で描く。右端の x を返す</summary>
	public int DrawSeb(Graphics g, int x, int y, int scale, Seb seb, Image img, int frame, int flag) {
		int ret = x;
		foreach(int[] sdat in seb.GetSprites(frame)) {
			int dx = x + sdat[6] * scale / 100;
			int dy = y + sdat[7] * scale / 100;
			int w = sdat[4] * scale / 100;
			g.DrawScaledImage(img, dx, dy, w, sdat[5] * scale / 100, sdat[2], sdat[3], sdat[4], sdat[5]);
			if(ret < dx + w) { ret = dx + w; }
		}
		return ret;
	}

	/// <summary>左右はそのまま、中央を w まで伸ばして描く</summary>
	public void Draw_extendImg_yoko(Graphics g, Image img, int x, int y, int w, int h,
			int lx, int ly, int lw, int lh, int cx, int cy, int cw, int ch, int rx, int ry, int rw, int rh) {
		g.DrawImage(img, x, y, lx, ly, lw, lh);
		g.DrawScaledImage(img, x + lw, y, w - lw - rw, h, cx, cy, cw, ch);
		g.DrawImage(img, x + w - rw, y, rx, ry, rw, rh);
	}

	// 描画リスト (深さの小さい順、同じ深さは入れた順): {batcher, key, depth, img, seb, frame, x, y, flip, alpha, tint}
	// batcher 0: resBaseball_ の img/seb, 1: 施設 (0 と同じ絵の上に Tenant.Draw, key = uid),
	// 4 人物 / 5,6 低色数の体とその他 / 7 車(chMode) (key = 表示id, seb = CharaAnimeData id), 9 審判 (key = 塁), 10 車 (key = uid)
	public Vector<int[]> gameObjects_ = new Vector<int[]>();

	public void InsertGameObject(int batcher, int key, int depth, int img, int seb, int frame, int x, int y, bool flip, int alpha, int tint = 255) {
		int i = gameObjects_.Size();
		while(i > 0 && gameObjects_.ElementAt(i - 1)[2] > depth) { i--; }
		gameObjects_.InsertElementAt(new int[] { batcher, key, depth, img, seb, frame, x, y, flip ? 1 : 0, alpha, tint }, i);
	}

	/// <summary>描画リストを深さの順に描き、人物の上に出すもの(Player.Draw_bright)を描いて空にする (画面のフォームが毎フレーム)</summary>
	public void DrawGameObjects(Graphics g) {
		foreach(int[] o in gameObjects_) {
			// alpha: 1-99 は半透明(%)、0 と 100 は不透明
			bool blend = o[9] > 0 && o[9] < 100;
			if(blend) { g.SetRenderMode(1, o[9] * 255 / 100, 255 - o[9] * 255 / 100); }
			DrawGameObject(g, o);
			if(blend) { g.SetRenderMode(0, 255, 0); }
		}
		foreach(int[] o in gameObjects_) {
			if(o[0] == 4 || o[0] == 5 || o[0] == 7) {
				Player p = Get_gameObjectPlayer(o[0], o[1], o[6], o[7]);
				if(p != null) { p.Draw_bright(g, o[6], o[7]); }
			}
		}
		gameObjects_.RemoveAllElements();
	}

	private void DrawGameObject(Graphics g, int[] o) {
		int batcher = o[0];
		if(batcher == 0 || batcher == 1) {
			DrawSeb(g, o[6], o[7], resBaseball_.seb[o[4]], resBaseball_.img[o[3]], o[5]);
			Tenant tenant = batcher == 1 ? schoolManager_.GetTenant_fromUId(o[1]) : null;
			if(tenant != null) { tenant.Draw(g, o[6], o[7]); }
			return;
		}
		Player p = Get_gameObjectPlayer(batcher, o[1], o[6], o[7]);
		if(p == null) { return; }
		if(batcher == 9) {
			p.Draw_referee(g, o[6], o[7], o[3], o[4], o[5]);
		} else if(batcher == 10) {
			p.Draw_car(g, o[6], o[7], o[3], o[4], o[5]);
		} else {
			int dpRootFlag = batcher == 5 ? 1 << Player.DPROOT_BODY : batcher == 6 ? Player.DRAW_DPROOTFLAG_MAX & ~(1 << Player.DPROOT_BODY) : Player.DRAW_DPROOTFLAG_MAX;
			p.Draw(g, o[6], o[7], charaAnimeData_[o[4]], o[5], 100, dpRootFlag);
		}
	}

	// 描画リストの key の人物: 審判は塁、車は uid (chMode は表示id)、他は Player.Draw_insert の表示id で探す
	private Player Get_gameObjectPlayer(int batcher, int key, int x, int y) {
		GameManager gm = GameManager.GetInstance();
		if(batcher == 9 || batcher == 10 || batcher == 7) {
			foreach(Player p in batcher == 9 ? gm.refereeList_ : gm.carList_) {
				if((batcher == 9 ? p.refereeP_[4] : batcher == 10 ? p.paramI_[2] : p.paramI_[1] * 100 + p.paramI_[2]) == key) { return p; }
			}
			return null;
		}
		if(!udat_.IsMatchForm()) {
			// 監督とマネージャーは表示idが同じなので、入れた位置(camera_pos)でも見る
			foreach(Player p in schoolManager_.playerList_) {
				if((p.IsCharaTypeSchoolPlayer() || p.IsCharaTypeSchoolPasser() ? Player.CHARATYPESCHOOL_DISPID_OFF + p.paramI_[3] : p.paramI_[1] * 100 + p.paramI_[2]) == key
					&& p.camera_pos[0] == x && p.camera_pos[1] == y) { return p; }
			}
			return null;
		}
		return gm.GetPlayer(key / 100, key % 100);
	}

	public void DrawNumImage(Graphics g, int font, long v, int x, int y) {
		DrawNumImage(g, font, v, x, y, 0, 0);
	}

	/// <summary>数字を resBaseballCom_.seb[font] の数字 (frame 0-9) で描く。anchor 2 中央, 4 右</summary>
	public void DrawNumImage(Graphics g, int font, long v, int x, int y, int space, int anchor) {
		Seb seb = resBaseballCom_.seb[font];
		string s = Math.Abs(v).ToString();
		int dw = seb.GetSprite(0, 0)[4] + space;
		if(BitUtil.Check(anchor, 2)) { x -= s.Length * dw / 2; }
		if(BitUtil.Check(anchor, 4)) { x -= s.Length * dw; }
		for(int i = 0; i < s.Length; i++) {
			seb.DrawFrame(g, x + i * dw, y, resBaseballCom_.img, s[i] - '0', -1);
		}
	}

	// 数字の記号: resBaseballCom_.seb[font] の frame 10 +, 11 -, 12 円
	public const int NUMFRAME_PLUS = 10;
	public const int NUMFRAME_MINUS = 11;
	public const int NUMFRAME_YEN = 12;

	/// <summary>前に head、後に tail の記号(-1 なし)を付けて数字を描く。anchor は全体の幅で 2 中央, 4 右</summary>
	public void DrawNumImage_sign(Graphics g, int font, long v, int x, int y, int space, int anchor, int head, int tail) {
		Seb seb = resBaseballCom_.seb[font];
		int dw = seb.GetSprite(0, 0)[4] + space;
		int w = (GetFig(v) + (head != -1 ? 1 : 0) + (tail != -1 ? 1 : 0)) * dw;
		if(BitUtil.Check(anchor, 2)) { x -= w / 2; }
		if(BitUtil.Check(anchor, 4)) { x -= w; }
		if(head != -1) {
			seb.DrawFrame(g, x, y, resBaseballCom_.img, head, -1);
			x += dw;
		}
		DrawNumImage(g, font, v, x, y, space, 0);
		if(tail != -1) { seb.DrawFrame(g, x + GetFig(v) * dw, y, resBaseballCom_.img, tail, -1); }
	}

	/// <summary>"+v" (負なら "-v")。space は数字の間隔</summary>
	public void Draw_plusValue(Graphics g, int x, int y, long v, int font, int anchor, int space = 0, int b = 0) {
		DrawNumImage_sign(g, font, v, x, y, space, anchor, v < 0 ? NUMFRAME_MINUS : NUMFRAME_PLUS, -1);
	}

	public void Draw_plusMoney(Graphics g, int x, int y, int v, int font, int anchor) {
		DrawNumImage_sign(g, font, v, x, y, 0, anchor, NUMFRAME_PLUS, NUMFRAME_YEN);
	}

	public void Draw_money(Graphics g, int x, int y, long v, int font, int anchor) {
		DrawNumImage_sign(g, font, v, x, y, 0, anchor, v < 0 ? NUMFRAME_MINUS : -1, NUMFRAME_YEN);
	}

	public void Draw_minusMoney(Graphics g, int x, int y, int v, int font, int anchor) {
		DrawNumImage_sign(g, font, v, x, y, 0, anchor, NUMFRAME_MINUS, NUMFRAME_YEN);
	}

	// 時計: resBaseballCom_.seb[SEB_CLOCK] の frame 0 文字盤, 1-12 針 (hour 時)
	public const int SEB_CLOCK = 41;

	/// <summary>時計のバッジ (a-d はこの絵では使わない)</summary>
	public void Draw_clock(Graphics g, int x, int y, int hour, int a, int b, int c, bool d) {
		Seb seb = resBaseballCom_.seb[SEB_CLOCK];
		seb.DrawFrame(g, x, y, resBaseballCom_.img, 0, -1);
		seb.DrawFrame(g, x, y, resBaseballCom_.img, 1 + hour % 12, -1);
	}

	/// <summary>マップのエフェクト(effects_)を描く: 待ちの後、resBaseball_ の img/seb[id] を地図の位置に。
	/// 0 出て止まる(6フレームで上がる, frame = 値0。寮のボーナス 0x2D は値2 を "+値")、1 アニメ(4フレームごと)</summary>
	public void DrawEffect(Graphics g) {
		int[] cpos = new int[2];
		foreach(int[] e in effects_) {
			int t = e[5] - e[4];
			if(t < 0) { continue; }
			GameCamera.ConvertScreenToCamera(e[2], e[3], cpos);
			Seb seb = resBaseball_.seb[e[1]];
			if(e[0] == 1) {
				DrawSeb(g, cpos[0], cpos[1], seb, resBaseball_.img[e[1]], t / 4 % Math.Max(seb.GetMaxFrame(), 1));
				continue;
			}
			int y = cpos[1] + Math.Max(6 - t, 0) * 2;
			DrawSeb(g, cpos[0], y, seb, resBaseball_.img[e[1]], e.Length > 6 ? e[6] : 0);
			if(e[1] == 0x2d) { Draw_plusValue(g, cpos[0] + 12, y, e[8], 4, 0); }
		}
	}

	// エフェクト {種類 0:出て止まる 1:アニメ, id, x, y, 待ち, 経過, 値..} (SubForm.UpdateEffect が進めて消す; 描くのは描画側)
	public static Vector<int[]> effects_ = new Vector<int[]>();
	public const int EFFECT_TIME = 60;	//待ちの後に出ているフレーム数

	public void RemoveEffect() {
		effects_.RemoveAllElements();
	}

	public static void AddEffectVStop(int id, int x, int y, int delay, int[] a) {
		int[] e = new int[6 + a.Length];
		e[1] = id; e[2] = x; e[3] = y; e[4] = delay;
		Array.Copy(a, 0, e, 6, a.Length);
		effects_.AddElement(e);
	}

	public static void AddEffectAnime(int id, int x, int y, int delay, int a) {
		effects_.AddElement(new int[] { 1, id, x, y, delay, 0, a });
	}

	/// <summary>低色数の描画か (この描画は常に通常)</summary>
	public static bool IsLowBit(Graphics g) {
		return false;
	}

	// 汎用
	public static int Clamp(int v, int min, int max) {
		return v < min ? min : v > max ? max : v;
	}

	public static long Clamp(long v, long min, long max) {
		return v < min ? min : v > max ? max : v;
	}

	public static float Clamp(float v, float min, float max) {
		return v < min ? min : v > max ? max : v;
	}

	public static int ClampMin(int v, int min) {
		return v < min ? min : v;
	}

	public static int ClampMax(int v, int max) {
		return v > max ? max : v;
	}

	public static float ClampMax(float v, float max) {
		return v > max ? max : v;
	}

	/// <summary>3桁ごとにカンマを入れる</summary>
	public static string CommaSeparate(long v) {
		return v.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>10進の桁数</summary>
	public static int GetFig(long v) {
		return Math.Abs(v).ToString().Length;
	}

	public static void LogOut(string s) {
		if(cfg.MyConfig.DEBUG) { Log.Info(s); }
	}
}
}
