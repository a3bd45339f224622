using System;

using bririlin.unity.m3d4.util3d;

using java.util;
using java.io;

namespace game_baseball
{
	//試合のボールと練習のボール
	public class Ball
	{
		public const int PARAMI_MAX = 28;

		//script_ の行の先頭
		public const int SCRIPT_WAIT = 0;				//{0, フレーム}
		public const int SCRIPT_PRACTICE_BATTING = 1;	//{1, tAreaのuid, グループ番号}

		//*Variable
		public int[] paramI_;
		public Vector3D pos_;
		public Vector3D v_;
		public Vector3D a_;
		public Vector3D posShadow_;
		public Vector3D catchPos_;
		public Vector3D fallPos_;
		public Vector3D goalPos_;
		public Vector3D[] movePosData_;	//1フレーム1点の軌道
		public Player havePlayer_;
		public Player releasePlayer_;
		public TAreaGroup tAreaGroup_;
		public Vector<int[]> script_;
		public int deserializeFinal_tArea_uid;
		public int deserializeFinal_tAreaGroup_id;

		//カメラ用の作業値
		public static Vector3D global_pos = new Vector3D();
		public static int[] screen_pos = new int[2];

		//Constructor
		public Ball()
		{
			this.paramI_ = new int[PARAMI_MAX];
			this.pos_ = new Vector3D();
			this.v_ = new Vector3D();
			this.a_ = new Vector3D();
			this.posShadow_ = new Vector3D();
			this.catchPos_ = new Vector3D();
			this.fallPos_ = new Vector3D();
			this.goalPos_ = new Vector3D();
			this.movePosData_ = new Vector3D[0];
			this.havePlayer_ = null;
			this.releasePlayer_ = null;
			this.tAreaGroup_ = null;
			this.script_ = new Vector<int[]>();
		}//Con

		//試合のボール paramI_ (練習のボールは [9] カウンタと [18] だけ)
		// [2] 送球先のチーム(-1 なし) [3] 送球の種類(1 守備位置 2 塁 3 選手) [4] 1:送球 [5] 送球先の守備位置 [6] 送球先の位置id
		// [7]/[8] 進む向き8/4 [9] 軌道のindex(止まっても数える) [10] 軌道の最後のindex [11] 1:フェア確定
		// [12] 投球 0:ボール 1:ストライク 2:死球 [13] 着地index [14] 捕球index [15] 送球の到着index [16] 投球データid
		// [17] 球速(km/h) [19] ファウルになるindex [20] ホームランになるindex [21] ホームを通るindex [22] 投球/打球の強さ 0-1000
		// [23] 打球の種類 1-4 [24] 打球の角度 [27] 1:フライ
		// [18] フラグ: 4/8 練習 16 ホームラン 32 場外ファウル(GameManagerが20フレーム後にファウルにする) 64 中継への送球
		public const float GRAVITY_BATTING = 0.2f;
		public const float DRAG_BATTING = 0.99f;	//空気抵抗(飛んでいる間)
		public const float GRAVITY_THROW = 0.5f;
		public const float CATCH_H = 30f;			//捕れる高さ
		public const float FENCE_H = 40f;			//これより低いとフェンスで跳ね返る
		public const float KMH_TO_SPEED = 0.14f;	//km/h → 1フレームの距離
		public const int MOVE_MAX = 400;

		static Vector<Vector3D> moveWork_ = new Vector<Vector3D>();
		static Vector3D work_ = new Vector3D();
		static int[] workAddress_ = new int[2];
		static int[] camera_pos = new int[2];
		static int[] camera_pos_shadow = new int[2];

		public void Update(bool isStatic)
		{
			if(this.tAreaGroup_ != null){
				Update_practice();
				return;
			}
			if(this.havePlayer_ != null){
				this.pos_.Set(this.havePlayer_.pos_.x_, 25f, this.havePlayer_.pos_.z_);
				this.posShadow_.Set(this.pos_.x_, 0f, this.pos_.z_);
				return;
			}
			if(this.movePosData_.Length == 0){
				this.movePosData_ = new Vector3D[]{ new Vector3D(this.pos_) };
			}
			work_.Set(this.pos_);
			this.paramI_[9]++;
			this.pos_.Set(this.movePosData_[Math.Min(this.paramI_[9], this.paramI_[10])]);
			this.posShadow_.Set(this.pos_.x_, 0f, this.pos_.z_);
			GameManager gm = GameManager.GetInstance();
			int[] direct = gm.GetMoveDirect(work_, this.pos_);
			if(direct != null){
				this.paramI_[7] = Player.DIRECT8_CONVERT[direct[0]];
				this.paramI_[8] = Player.DIRECT4_CONVERT[direct[1]];
			}
			bool isPlay = gm.IsStep(14);
			if(gm.GetBall() != this || !isPlay && !gm.IsStep(18)){
				return;
			}
			//打球・送球の出来事(返球のステップ18では送球の取り損ないだけ)
			int index = this.paramI_[9];
			if(isPlay && this.paramI_[4] == 0 && index >= this.paramI_[13] && gm.IsDeffenceStep(1)){
				gm.ChangeDeffenceStep(3);	//地面に落ちた
			}
			if(isPlay && this.paramI_[20] != -1 && index >= this.paramI_[20]){
				gm.Call_referee(10, this.pos_);
				gm.ChangeStep(16);
			}else if(isPlay && this.paramI_[19] != -1 && index >= this.paramI_[19] && !bririlin.unity.util.BitUtil.Check(this.paramI_[18], 32)){
				gm.Proc_foul(true);
			}else if(this.paramI_[4] == 1 && index > this.paramI_[15] + 3){
				//捕られなかった送球はゴロになる
				this.paramI_[2] = -1;
				this.paramI_[4] = 0;
				this.paramI_[18] = bririlin.unity.util.BitUtil.Off(this.paramI_[18], 64);
				gm.ChangeDeffenceStep(3);
			}
		}

		//ボールと影を描画リストに入れる(持たれている間は描かない)
		public void Draw_insert(bririlin.unity.ui.Graphics g, bool isStaticRender)
		{
			if(this.havePlayer_ != null || bririlin.unity.util.BitUtil.Check(this.paramI_[18], 4)){ return; }
			main.AppData apdat = main.AppData.GetInstance();
			game_soccer.GameCamera.ConvertGlobalToCamera(this.pos_, camera_pos);
			game_soccer.GameCamera.ConvertGlobalToCamera(this.posShadow_, camera_pos_shadow);
			game_soccer.GameCamera.ConvertGlobalToCamera_staticRender(this.posShadow_, screen_pos);
			int depth = 400 + screen_pos[1] + 1;
			apdat.InsertGameObject(0, 0, depth - 1, 240, 90, 0, camera_pos_shadow[0], camera_pos_shadow[1], false, 0);
			apdat.InsertGameObject(0, 0, depth + 1, 51, 24, 1, camera_pos[0], camera_pos[1], false, 0);
		}

		//投球・送球: 投手の投球(送球の種類1)は球種、球速、コースを決める。isExistGap: 送球がそれる
		public void SetMoveParam(Player thrower, int[] throwBallInfo, bool isExistGap)
		{
			this.paramI_[2] = thrower.paramI_[1];
			this.paramI_[3] = throwBallInfo[2];
			this.paramI_[4] = 1;
			this.paramI_[5] = throwBallInfo[0];
			this.paramI_[6] = throwBallInfo[1];
			this.paramI_[24] = 0;
			this.paramI_[27] = 0;
			this.paramI_[18] = bririlin.unity.util.BitUtil.Off(this.paramI_[18], 16 | 32);
			if(throwBallInfo[2] == 1 && thrower.IsPitcher()){
				SetMoveParam_pitch(thrower);
				return;
			}
			this.goalPos_.Set(thrower.GetGoalPosFromThrowBallInfo(throwBallInfo, false));
			if(isExistGap){
				float gap = game_soccer.GameUtil.Random(game_soccer.GameUtil.RateConvert(thrower.GetPlayerData().GetEva_deffence(), 0, 1000, 20, 4, true) + 1);
				double angle = game_soccer.GameUtil.Random(360) * Math.PI / 180.0;
				this.goalPos_.Add(gap * (float)Math.Cos(angle), 0f, gap * (float)Math.Sin(angle));
			}
			this.pos_.Set(thrower.pos_.x_, 30f, thrower.pos_.z_);
			float dx = this.goalPos_.x_ - this.pos_.x_;
			float dz = this.goalPos_.z_ - this.pos_.z_;
			int n = Math.Max(2, (int)((float)Math.Sqrt(dx * dx + dz * dz) / thrower.GetThrowSpeed()));
			Make_movePosData(dx / n, (25f - 30f) / n + GRAVITY_THROW * (n + 1) / 2f, dz / n, GRAVITY_THROW, 1f, false);
			this.paramI_[15] = Math.Min(n, this.paramI_[10]);
			this.paramI_[14] = this.paramI_[15];
			this.paramI_[18] = bririlin.unity.util.BitUtil.Off(this.paramI_[18], 64);
			if(thrower.IsOutFieldPlayer() && throwBallInfo[2] == 3){
				this.paramI_[18] = bririlin.unity.util.BitUtil.On(this.paramI_[18], 64);
			}
		}

		//投球: 球種は習得球種から選択率で選ぶ。球速、コースの確率は投手の能力と体力から
		void SetMoveParam_pitch(Player pitcher)
		{
			data.PlayerData pd = pitcher.GetPlayerData();
			ThrowBallData_select(pd);
			data.ThrowBallData td = main.AppData.GetInstance().throwBallData_[this.paramI_[16]];
			int fatigue = game_soccer.GameUtil.RateConvert(pd.Get_physicalRate(true), 0, 100, 60, 100, true);
			int speedEva = pd.Get_evaParamStatus(4) * fatigue / 100;
			int controlEva = pd.Get_evaParamStatus(5) * fatigue / 100;
			int breakEva = pd.Get_evaParamStatus(6) * fatigue / 100;
			int[] w = td.battingBattle_wValue_;
			this.paramI_[22] = (w[2] * speedEva + w[3] * breakEva) / Math.Max(1, w[2] + w[3]);
			this.paramI_[17] = game_soccer.GameUtil.RateConvert(speedEva, 0, 1000, td.ballSpeed_[0], td.ballSpeed_[1], true);
			int strikeRate = game_soccer.GameUtil.RateConvert(controlEva, 0, 1000, 40, 72, true);
			int deadRate = game_soccer.GameUtil.RateConvert(controlEva, 0, 1000, 5, 1, true) + td.deadBallRate_[0];
			if(game_soccer.GameUtil.Random(1000) < deadRate){
				this.paramI_[12] = 2;
			}else{
				this.paramI_[12] = game_soccer.GameUtil.Random(100) < strikeRate ? 1 : 0;
			}
			GameManager gm = GameManager.GetInstance();
			Player batter = gm.GetOffenceTeam().GetBatter();
			Player catcher = gm.GetDeffenceTeam().GetCatcher();
			Vector3D start = new Vector3D(pitcher.pos_.x_, 40f, pitcher.pos_.z_);
			Vector3D end = new Vector3D(catcher.pos_.x_, 28f, catcher.pos_.z_);
			float dx = end.x_ - start.x_;
			float dz = end.z_ - start.z_;
			float len = (float)Math.Sqrt(dx * dx + dz * dz);
			float px = -dz / len;	//横方向
			float pz = dx / len;
			//コース: ストライクは真ん中付近、ボールは外れる、死球は打者へ
			float side = game_soccer.GameUtil.Random(21) - 10;
			if(this.paramI_[12] == 0){
				side = (game_soccer.GameUtil.Random(2) == 0 ? -1 : 1) * (14 + game_soccer.GameUtil.Random(8));
				end.y_ += game_soccer.GameUtil.Random(21) - 10;
			}
			if(this.paramI_[12] == 2 && batter != null){
				end.Set(batter.pos_.x_, 25f, batter.pos_.z_);
			}else{
				end.Add(px * side, 0f, pz * side);
			}
			//変化: 途中で曲がり、最後は end に届く
			float yoko = game_soccer.GameUtil.RateConvert(breakEva, 0, 1000, td.changeYoko_easingValue_[0], td.changeYoko_easingValue_[1], true) / 2f;
			float tate = game_soccer.GameUtil.RateConvert(breakEva, 0, 1000, td.changeTate_easingValue_[0], td.changeTate_easingValue_[1], true) / 4f;
			if(pitcher.IsLeftHandPlayer()){ yoko = -yoko; }
			dx = end.x_ - start.x_;
			dz = end.z_ - start.z_;
			len = (float)Math.Sqrt(dx * dx + dz * dz);
			int n = Math.Max(4, (int)(len / (this.paramI_[17] * KMH_TO_SPEED)));
			Vector3D[] data = new Vector3D[n + 31];
			Vector3D home = game.Map.POSITION_BASEPOS[1];
			float nearLen = float.MaxValue;
			for(int k = 0; k <= n; k++){
				float t = (float)k / n;
				float bend = t * t - t;	//0で始まり0で終わる
				data[k] = new Vector3D(start.x_ + dx * t - px * yoko * bend, start.y_ + (end.y_ - start.y_) * t - tate * bend, start.z_ + dz * t - pz * yoko * bend);
				float hx = data[k].x_ - home.x_;
				float hz = data[k].z_ - home.z_;
				if(hx * hx + hz * hz < nearLen){
					nearLen = hx * hx + hz * hz;
					this.paramI_[21] = k;
				}
			}
			//捕られなかったら落ちる
			for(int k = n + 1; k < data.Length; k++){
				data[k] = new Vector3D(data[k - 1]);
				data[k].Add(dx / n, 0f, dz / n);
				data[k].y_ = Math.Max(0f, end.y_ - (k - n) * (k - n) * 0.3f);
			}
			if(this.paramI_[12] == 2){
				this.paramI_[21] = n;
			}
			this.movePosData_ = data;
			this.pos_.Set(start);
			this.paramI_[9] = 0;
			this.paramI_[10] = data.Length - 1;
			this.paramI_[13] = data.Length - 1;
			this.paramI_[14] = n;
			this.paramI_[15] = n;
			this.paramI_[19] = -1;
			this.paramI_[20] = -1;
			this.goalPos_.Set(end);
			this.fallPos_.Set(data[data.Length - 1]);
			this.catchPos_.Set(end.x_, 0f, end.z_);
		}

		//習得している球種から選択率で選ぶ(なければストレート)
		void ThrowBallData_select(data.PlayerData pd)
		{
			this.paramI_[16] = data.ThrowBallData.data_throwBallData != null ? data.ThrowBallData.data_throwBallData.id_ : 0;
			if(pd.throwBallAryList_.Size() == 0){ return; }
			int[] rates = new int[pd.throwBallAryList_.Size()];
			for(int i = 0; i < rates.Length; i++){
				rates[i] = pd.throwBallAryList_.ElementAt(i).selectRate_;
			}
			this.paramI_[16] = pd.throwBallAryList_.ElementAt(game_soccer.GameUtil.GetAryRateIndex2(rates)).id_;
		}

		//打球: 当たりの強さは打者(ミート、パワー)と投球の強さ、コースから。強さで方向、角度、速さが決まる
		public void SetMoveParam_batting(Player batter)
		{
			data.PlayerData pd = batter.GetPlayerData();
			data.ThrowBallData td = main.AppData.GetInstance().throwBallData_[this.paramI_[16]];
			int meet = pd.Get_evaParamStatus(1);
			int power = pd.Get_evaParamStatus(2);
			int[] w = td.battingBattle_wValue_;
			int batEva = (w[0] * meet + w[1] * power) / Math.Max(1, w[0] + w[1]);
			int q = main.AppData.Clamp(500 + (batEva - this.paramI_[22]) / 2 + game_soccer.GameUtil.Random(701) - 350 - (this.paramI_[12] == 1 ? 0 : 150), 0, 1000);
			float phi;		//0:1塁線 90:3塁線
			float alpha;	//打ち上げ角度
			float speed;
			if(batter.IsBuntSwing()){
				speed = 4f + q / 250f;
				alpha = -8 + game_soccer.GameUtil.Random(10);
				phi = game_soccer.GameUtil.Random(2) == 0 ? 10 + game_soccer.GameUtil.Random(25) : 55 + game_soccer.GameUtil.Random(25);
				if(game_soccer.GameUtil.Random(100) < 15){ phi = -20; }
			}else{
				if(game_soccer.GameUtil.Random(100) < game_soccer.GameUtil.RateConvert(q, 0, 1000, 55, 20, true)){
					phi = game_soccer.GameUtil.Random(3) == 0 ? 150 + game_soccer.GameUtil.Random(120)
						: game_soccer.GameUtil.Random(2) == 0 ? -5 - game_soccer.GameUtil.Random(30) : 95 + game_soccer.GameUtil.Random(30);
				}else{
					phi = 45 + (batter.IsLeftHandPlayer() ? -12 : 12) + (game_soccer.GameUtil.Random(61) + game_soccer.GameUtil.Random(61) - 60) * 0.75f;
					phi = Math.Clamp(phi, 2f, 88f);
				}
				alpha = -14 + (game_soccer.GameUtil.Random(100) + game_soccer.GameUtil.Random(100)) * 0.34f;
				if(batter.batterP_[2] >= 4){ alpha += 6; }
				else if(batter.batterP_[2] <= 1){ alpha -= 4; }
				speed = game_soccer.GameUtil.RateConvert(q, 0f, 1000f, 9f, 28f, true) * game_soccer.GameUtil.RateConvert(power, 0f, 1000f, 0.9f, 1.12f, true);
			}
			this.paramI_[2] = -1;
			this.paramI_[3] = 0;
			this.paramI_[4] = 0;
			this.paramI_[5] = -1;
			this.paramI_[22] = q;
			this.paramI_[24] = (int)alpha;
			this.paramI_[27] = alpha >= 10 ? 1 : 0;
			this.paramI_[23] = q >= 850 && alpha >= 15 && alpha < 40 ? 4 : q >= 600 ? 3 : q >= 300 ? 2 : 1;
			this.paramI_[18] = bririlin.unity.util.BitUtil.Off(this.paramI_[18], 16 | 32 | 64);
			Vector3D home = game.Map.POSITION_BASEPOS[1];
			Get_lineDirect(2, work_);
			float u1x = work_.x_, u1z = work_.z_;
			Get_lineDirect(4, work_);
			double rp = phi * Math.PI / 180.0;
			double ra = alpha * Math.PI / 180.0;
			float hs = speed * (float)Math.Cos(ra);
			float dirx = (float)(Math.Cos(rp) * u1x + Math.Sin(rp) * work_.x_);
			float dirz = (float)(Math.Cos(rp) * u1z + Math.Sin(rp) * work_.z_);
			this.havePlayer_ = null;
			this.pos_.Set(home.x_, 20f, home.z_);
			Make_movePosData(dirx * hs, speed * (float)Math.Sin(ra), dirz * hs, GRAVITY_BATTING, DRAG_BATTING, true);
			if(this.paramI_[20] != -1){
				this.paramI_[18] = bririlin.unity.util.BitUtil.On(this.paramI_[18], 16);
			}
		}

		//ライナー(低い弾道の打球)
		public bool IsLinerMove()
		{
			return this.paramI_[4] == 0 && this.paramI_[24] >= 8 && this.paramI_[24] < 20;
		}

		//ホームから塁(位置id 2:1塁 4:3塁)への単位ベクトル
		static void Get_lineDirect(int basePositionId, Vector3D out_v)
		{
			Vector3D home = game.Map.POSITION_BASEPOS[1];
			Vector3D b = game.Map.POSITION_BASEPOS[basePositionId];
			float len = (float)Math.Sqrt((b.x_ - home.x_) * (b.x_ - home.x_) + (b.z_ - home.z_) * (b.z_ - home.z_));
			out_v.Set((b.x_ - home.x_) / len, 0f, (b.z_ - home.z_) / len);
		}

		//フェアゾーン(1塁線と3塁線の間)か
		public static bool IsFairPos(float x, float z)
		{
			Vector3D home = game.Map.POSITION_BASEPOS[1];
			Vector3D firstBase = game.Map.POSITION_BASEPOS[2];
			Vector3D thirdBase = game.Map.POSITION_BASEPOS[4];
			float dx = x - home.x_;
			float dz = z - home.z_;
			return dx * (firstBase.x_ - home.x_) + dz * (firstBase.z_ - home.z_) >= 0f && dx * (thirdBase.x_ - home.x_) + dz * (thirdBase.z_ - home.z_) >= 0f;
		}

		//その位置のグラウンド 0:グラウンド 1:フェンス 2:マップの外
		public static int Ch_mapchip(float x, float z)
		{
			game.MapchipMatch[][] map = main.AppData.GetInstance().mapchipMatch_;
			if(map == null || map.Length == 0){ return 0; }
			work_.Set(x, 0f, z);
			game_soccer.GameCamera.ConvertGlobalToAddress(work_, workAddress_);
			if(workAddress_[1] < 0 || workAddress_[1] >= map.Length || workAddress_[0] < 0 || workAddress_[0] >= map[0].Length){ return 2; }
			game.MapchipMatch chip = map[workAddress_[1]][workAddress_[0]];
			return chip != null && chip.GetMapchipBaseballMatchData(false).reflectInfo_[0] == 1 ? 1 : 0;
		}

		//pos_ から速度(vx, vy, vz)で飛ばした軌道を1フレーム1点で作る(drag: 飛んでいる間の減速)。低いとフェンスで跳ね返り、高いと越える(場外)。
		//isBatting: フェア/ファウル([11]/[19])とホームラン([20])を決める
		void Make_movePosData(float vx, float vy, float vz, float gravity, float drag, bool isBatting)
		{
			moveWork_.RemoveAllElements();
			float x = this.pos_.x_, y = this.pos_.y_, z = this.pos_.z_;
			moveWork_.Add(new Vector3D(x, y, z));
			Vector3D home = game.Map.POSITION_BASEPOS[1];
			int land = -1;
			int catchIndex = -1;
			bool isOut = false;
			this.paramI_[11] = 0;
			this.paramI_[19] = -1;
			this.paramI_[20] = -1;
			for(int i = 1; i < MOVE_MAX; i++){
				if(y > 0f){
					vx *= drag;
					vz *= drag;
					if(vy > 0f){ vy *= drag; }
				}
				vy -= gravity;
				float nx = x + vx;
				float ny = y + vy;
				float nz = z + vz;
				if(!isOut && Ch_mapchip(nx, nz) != 0){
					if(ny >= FENCE_H){
						isOut = true;
						if(isBatting && this.paramI_[11] == 0 && this.paramI_[19] == -1){
							if(IsFairPos(nx, nz)){
								this.paramI_[20] = i;
							}else{
								this.paramI_[19] = i;
								this.paramI_[18] = bririlin.unity.util.BitUtil.On(this.paramI_[18], 32);
							}
						}
					}else{
						//フェンスに当たったらもう捕れない(着地と同じ)
						vx = -vx * 0.4f;
						vz = -vz * 0.4f;
						nx = x;
						nz = z;
						if(land == -1){ land = i; }
					}
				}
				bool isGround = ny <= 0f;
				if(isGround){
					bool isBound = vy < -gravity * 1.5f;
					ny = 0f;
					if(land == -1){ land = i; }
					if(isBound){
						vy = -vy * 0.35f;
						if(vy < 1.5f){ vy = 0f; }
						vx *= 0.85f;
						vz *= 0.85f;
					}else{
						vy = 0f;
						vx *= 0.975f;
						vz *= 0.975f;
					}
				}
				if(catchIndex == -1 && land == -1 && vy <= 0f && ny <= CATCH_H){
					catchIndex = i;
				}
				x = nx;
				y = ny;
				z = nz;
				moveWork_.Add(new Vector3D(x, y, z));
				//フェア/ファウル: 着地した所か、塁を越えた所。塁の手前でファウルゾーンに出たらファウル
				if(isBatting && land != -1 && !isOut && this.paramI_[11] == 0 && this.paramI_[19] == -1){
					float hx = x - home.x_;
					float hz = z - home.z_;
					bool isFair = IsFairPos(x, z);
					if(hx * hx + hz * hz >= game.Map.BASE_TO_BASE_DIS * game.Map.BASE_TO_BASE_DIS || !isFair){
						if(isFair){ this.paramI_[11] = 1; }else{ this.paramI_[19] = i; }
					}
				}
				if(isOut ? isGround : isGround && vy == 0f && vx * vx + vz * vz < 0.04f){
					break;
				}
			}
			if(isBatting && this.paramI_[11] == 0 && this.paramI_[19] == -1 && this.paramI_[20] == -1){
				this.paramI_[11] = 1;	//内野で止まったフェア
			}
			this.movePosData_ = new Vector3D[moveWork_.Size()];
			for(int i = 0; i < this.movePosData_.Length; i++){ this.movePosData_[i] = moveWork_.ElementAt(i); }
			this.paramI_[9] = 0;
			this.paramI_[10] = this.movePosData_.Length - 1;
			this.paramI_[13] = land == -1 ? this.paramI_[10] : land;
			this.paramI_[14] = catchIndex == -1 ? this.paramI_[13] : Math.Min(catchIndex, this.paramI_[13]);
			this.fallPos_.Set(this.movePosData_[this.paramI_[13]].x_, 0f, this.movePosData_[this.paramI_[13]].z_);
			this.catchPos_.Set(this.movePosData_[this.paramI_[14]].x_, 0f, this.movePosData_[this.paramI_[14]].z_);
		}

		//今の位置から跳ね返る(死球で打者に当たった時など)
		public void Set_bound(float vx, float vy, float vz)
		{
			this.paramI_[2] = -1;
			this.paramI_[4] = 0;
			Make_movePosData(vx, vy, vz, GRAVITY_BATTING, DRAG_BATTING, false);
			this.paramI_[11] = IsFairPos(this.pos_.x_, this.pos_.z_) ? 1 : 0;	//フェアゾーンで触ったらフェア
		}

		//script
		public void ClearScript()
		{
			this.script_.RemoveAllElements();
		}
		public void AddScript_wait(int frame)
		{
			this.script_.Add(new int[]{SCRIPT_WAIT, frame});
		}
		public void AddScript_practice_batting(int tAreaUid, int groupIndex)
		{
			this.script_.Add(new int[]{SCRIPT_PRACTICE_BATTING, tAreaUid, groupIndex});
		}

		//練習のボール: 地面で跳ねて転がり、練習場の柵で跳ね返る。[9] 放されてからのフレーム [18] 4:しまった 8:打たれる前(置いてある)
		public const float PRACTICE_GRAVITY = 0.5f;
		public const float PRACTICE_CATCH_H = 40f;	//捕れる高さ
		static Vector3D practiceTarget_ = new Vector3D();

		//練習の1フレーム: スクリプト(待ちの後に打たれる)、持たれていれば手の位置、なければ動く
		void Update_practice()
		{
			while(this.script_.Size() > 0){
				int[] script = this.script_.ElementAt(0);
				if(script[0] == SCRIPT_WAIT && --script[1] > 0){ break; }
				this.script_.RemoveElementAt(0);
				if(script[0] == SCRIPT_PRACTICE_BATTING){ Practice_batting(script[1], script[2]); }
			}
			if(this.havePlayer_ != null){
				this.pos_.Set(this.havePlayer_.pos_.x_, 25f, this.havePlayer_.pos_.z_);
				this.v_.Set(0f, 0f, 0f);
				this.a_.Set(0f, 0f, 0f);
			}else{
				Move_practice(this.pos_, this.v_, this.a_, this.tAreaGroup_.connerPos_);
				this.paramI_[9]++;
			}
			this.posShadow_.Set(this.pos_.x_, 0f, this.pos_.z_);
		}

		//1フレーム動かす: 地面で跳ねる(横0.8倍、縦0.4倍で上へ)。conner(練習場の四隅)の外へ出たら跳ね返る
		public static void Move_practice(Vector3D pos, Vector3D v, Vector3D a, Vector3D[] conner)
		{
			v.Add(a);
			pos.Add(v);
			if(pos.y_ < 0f){
				pos.y_ = 0f;
				v.Set(v.x_ * 0.8f, -v.y_ * 0.4f, v.z_ * 0.8f);
			}
			float minX = Math.Min(conner[0].x_, conner[2].x_), maxX = Math.Max(conner[0].x_, conner[2].x_);
			float minZ = Math.Min(conner[0].z_, conner[2].z_), maxZ = Math.Max(conner[0].z_, conner[2].z_);
			if(pos.x_ < minX || pos.x_ > maxX){
				pos.x_ = Math.Clamp(pos.x_, minX, maxX);
				v.x_ = -v.x_ * 0.3f;
			}
			if(pos.z_ < minZ || pos.z_ > maxZ){
				pos.z_ = Math.Clamp(pos.z_, minZ, maxZ);
				v.z_ = -v.z_ * 0.3f;
			}
		}

		//(x, y, z)から放し、nフレーム後に(tx, ty, tz)を通る(重力 gravity)
		public void Set_practiceMove(float x, float y, float z, float tx, float ty, float tz, int n, float gravity)
		{
			this.pos_.Set(x, y, z);
			this.v_.Set((tx - x) / n, (ty - y) / n + gravity * (n + 1) / 2f, (tz - z) / n);
			this.a_.Set(0f, -gravity, 0f);
			this.paramI_[9] = 0;
		}

		//打たれる: 打ったのはグループでボールに一番近いメンバー。2 バッティング: 練習場の奥(右上の角の方)へ
		//4 ノック: 列の先頭の守備位置のあたりへゴロ、ライナー、フライ 5 バント: 投げ手(一番遠いメンバー)の方へ転がる
		void Practice_batting(int tAreaUid, int groupIndex)
		{
			TArea tArea = SchoolManager.GetInstance().GetTArea_fromUId(tAreaUid);
			TAreaGroup group = tArea != null ? tArea.GetTAreaGroup(groupIndex) : null;
			if(group == null || this.havePlayer_ != null){ return; }
			Player batter = null, far = null;
			float nearLen = float.MaxValue, farLen = -1f;
			foreach(Player p in group.playerList_){
				float len = game_soccer.GameUtil.GetLenFrom2Pos(p.pos_, this.pos_);
				if(len < nearLen){ nearLen = len; batter = p; }
				if(len > farLen){ farLen = len; far = p; }
			}
			this.releasePlayer_ = batter;
			this.paramI_[18] = bririlin.unity.util.BitUtil.Off(this.paramI_[18], 4 | 8);
			int n = 20;
			float ty = 0f;
			if(group.IsPractice(TArea.PRACTICE_04_KNOCK)){
				practiceTarget_.Set(group.Get_practice_knockOrderPos(group.paramI_[TAreaGroup.PARAMI_TARGETDEFFENCEINDEX], 0));
				practiceTarget_.Add(game_soccer.GameUtil.Random(81) - 40, 0f, game_soccer.GameUtil.Random(81) - 40);
				int type = game_soccer.GameUtil.Random(3);
				n = type == 0 ? 14 : type == 1 ? 18 : 40;
				ty = type == 0 ? 0f : 25f;
			}else if(group.IsPractice(TArea.PRACTICE_05_BUNT) && far != null && far != batter){
				//6割の所に落ちて転がる
				practiceTarget_.Set(this.pos_.x_ + (far.pos_.x_ - this.pos_.x_) * 0.6f, 0f, this.pos_.z_ + (far.pos_.z_ - this.pos_.z_) * 0.6f);
				n = 12;
			}else{
				Vector3D c = group.connerPos_[1];
				double angle = Math.Atan2(c.z_ - this.pos_.z_, c.x_ - this.pos_.x_) + (game_soccer.GameUtil.Random(51) - 25) * Math.PI / 180.0;
				float len = 150 + game_soccer.GameUtil.Random(151);
				practiceTarget_.Set(this.pos_.x_ + len * (float)Math.Cos(angle), 0f, this.pos_.z_ + len * (float)Math.Sin(angle));
				n = 20 + game_soccer.GameUtil.Random(16);
			}
			Set_practiceMove(this.pos_.x_, this.pos_.y_, this.pos_.z_, practiceTarget_.x_, ty, practiceTarget_.z_, n, PRACTICE_GRAVITY);
		}

		//Release
		public void Dispose()
		{
			this.paramI_ = null;
			this.pos_ = null;
			this.v_ = null;
			this.a_ = null;
			this.movePosData_ = null;
			this.havePlayer_ = null;
			this.releasePlayer_ = null;
			this.tAreaGroup_ = null;
			this.script_ = null;
		}//Dispose

		public void Serialize(OutputStream os)
		{
			bririlin.unity.util.StreamUtil.WriteVector3D(os, this.pos_);
			bririlin.unity.util.StreamUtil.WriteVector3D(os, this.v_);
			bririlin.unity.util.StreamUtil.WriteVector3D(os, this.a_);
			for(int i=0;i<this.paramI_.Length;i++){
				bririlin.unity.util.StreamUtil.WriteInt(os, this.paramI_[i]);
			}
			bririlin.unity.util.StreamUtil.WriteInt(os, (this.tAreaGroup_ != null && this.tAreaGroup_.tArea_ != null ? this.tAreaGroup_.tArea_.paramI_[TArea.PARAMI_UID] : -1));
			bririlin.unity.util.StreamUtil.WriteInt(os, (this.tAreaGroup_ != null ? this.tAreaGroup_.paramI_[TAreaGroup.PARAMI_GROUPID] : -1));
			game_soccer.GameUtil.Serialize_rows(os, this.script_);
		}//method

		public void Deserialize(InputStream @is)
		{
			this.pos_ = bririlin.unity.util.StreamUtil.ReadVector3D(@is);
			this.v_ = bririlin.unity.util.StreamUtil.ReadVector3D(@is);
			this.a_ = bririlin.unity.util.StreamUtil.ReadVector3D(@is);
			for(int i=0;i<this.paramI_.Length;i++){
				this.paramI_[i] = bririlin.unity.util.StreamUtil.ReadInt(@is);
			}
			this.deserializeFinal_tArea_uid = bririlin.unity.util.StreamUtil.ReadInt(@is);
			this.deserializeFinal_tAreaGroup_id = bririlin.unity.util.StreamUtil.ReadInt(@is);
			game_soccer.GameUtil.Deserialize_rows(@is, this.script_);
		}//method

		public void Deserialize_final()
		{
			this.tAreaGroup_ = null;
			if(this.deserializeFinal_tArea_uid != -1 && this.deserializeFinal_tAreaGroup_id != -1){
				this.tAreaGroup_ = SchoolManager.GetInstance().GetTArea_fromUId(this.deserializeFinal_tArea_uid).GetTAreaGroup(this.deserializeFinal_tAreaGroup_id);
			}
		}//method
	}//class
}//namespace
