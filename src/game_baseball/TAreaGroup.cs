/*
 * Represents one group inside a practice area: it takes its four corner positions from the parent
 * area, or cuts out a strip of it for dash practice. It creates the balls, cone objects and order
 * lists that the practice needs, and it works out where each player should stand. Set_tArea must
 * run after construction, because every Set_ step branches on the practice id that it stores.
 * Saving happens in two phases: Serialize and Deserialize write and read references as ids, and
 * Deserialize_final later turns those ids back into objects through SchoolManager. The position
 * getters return shared static vectors.
 */
using System;

using bririlin.unity.m3d4.util3d;

using java.util;
using java.io;

// ClassDocument///////////////////////////////
    //AreaGroupは、1グループを表す。
    //Areaの中に、複数のグループ（またはそのデータ）を内包することになる。
// End ClassDocument///////////////////////////

namespace game_baseball
{
	public class TAreaGroup
	{
		//*ParamI
		public const int PARAMI_GROUPID            =0;  //グループID
		public const int PARAMI_TARGETBALLINDEX    =1;  //狙っているボールのインデックスを表します。
		public const int PARAMI_TARGETDEFFENCEINDEX=2;  //狙っている守備位置のインデックスを表します。
		public const int PARAMI_BATTING_OK         =3;
		public const int PARAMI_PRACTICE_ID        =4;  //練習中のIDです。
		/// <summary>
		/// Sizes paramI_ in Init and fixes how many ints Serialize writes and Deserialize reads for
		/// it, so the saved layout changes if a new index is added.
		/// </summary>
		public const int PARAMI_MAX                =5;

		/// <summary>
		/// Dash goal indices run from 0 to DASH_GOALNUM-1; Get_practice_dashGoalPos handles the
		/// first and last index separately from the ones around the cone.
		/// </summary>
		public const int DASH_GOALNUM = 9;


		//*Variable
		public main.AppData apdat_;
		public SchoolManager schoolManager_;

		public int[] paramI_;
		        //paramI_[3] : バッティングOKならOKに対応する値を返す。バッティング終了時には、達成値を代入することによって、DisplayListBatが、ステータス判定をしないようにロックすることができる。
		public Vector<Player> playerList_;
		public TArea tArea_;
		/// <summary>
		/// Four corners. Position code takes the x span from corners 0 and 1, and the z span from
		/// corners 0 and 3.
		/// </summary>
		public Vector3D[] connerPos_;  //シグマ上の座標情報を表します。
		public Vector<Ball> ballList_;
		public Vector<TAreaObject> tAreaObjectList_;
		/// <summary>
		/// Stays an empty array unless Set_orderList runs for dash or knock (one list) or sliding
		/// (two lists).
		/// </summary>
		public Vector<Player>[] orderLists_;

		/// <summary>
		/// These deserializeFinal_ fields hold the ids read by Deserialize until Deserialize_final
		/// resolves them.
		/// </summary>
		public int[] deserializeFinal_playerList_schoolId;
		public int deserializeFinal_tArea_uid;
		public int[][] deserializeFinal_orderList_schoolId;

		//__/////////////////////////////////////
	    //Constructor    
		public TAreaGroup()
		{
			this.apdat_ = main.AppData.GetInstance();
			this.schoolManager_ = SchoolManager.GetInstance();

			this.Init();
		}//Con

		//__/////////////////////////////////////
	    //Method    

		//スタック回避のために、事前にVector3Dをnewしておく。
		static Vector3D dashOrderPos = new Vector3D();
		/// <summary>
		/// Each Get_practice_ getter writes into one of these shared instances and returns it. A
		/// caller that keeps the result sees it overwritten by the next call of the same getter,
		/// from any group.
		/// </summary>
		static Vector3D dashGoalPos = new Vector3D();
		static Vector3D dashCornPos = new Vector3D();

		static Vector3D knockOrderPos = new Vector3D();
		static Vector3D knockerPos = new Vector3D();


		static Vector3D slidingOrderPos = new Vector3D();
		static Vector3D slidingGoalPos = new Vector3D();

		//Init
		public void Init()
		{
		   this.paramI_ = new int[PARAMI_MAX];
		   this.playerList_ = new Vector<Player>();
		   this.tArea_ = null;
			// The four corner vectors are created here because Set_connerPos writes into the
			// existing elements with Set rather than replacing them.
			this.connerPos_ = new Vector3D[4];
			for(int i=0;i<this.connerPos_.Length;i++){
				this.connerPos_[i] = new Vector3D();
			}
		   this.ballList_ = new Vector<Ball>();
		   this.tAreaObjectList_ = new Vector<TAreaObject>();
		   // An empty array lets Serialize write a count of 0 for practices that set no order
		   // list.
		   this.orderLists_ = new Vector<Player>[0];
		}//method

		public void Set_tArea(TArea tArea, int groupId)
		{
			// The practice id is stored before the Set_ calls because each of them branches on
			// IsPractice. Corners are set before the area objects because the dash cone takes its
			// position from connerPos_.
			this.tArea_ = tArea;
			this.paramI_[PARAMI_GROUPID] = groupId;
			this.paramI_[PARAMI_BATTING_OK] = 1;  //バッティング開始可能状態に設定する
			this.paramI_[PARAMI_PRACTICE_ID] = tArea.GetPracticeId();
			this.Set_connerPos(groupId);
			this.Set_ballObj();
			this.Set_tAreaObject();
			this.Set_orderList();
		}


		public void Serialize(OutputStream os)
		{
			// The stream layout is fixed: params, players, area uid, corners, balls, objects,
			// order lists. Deserialize must read it in the same order. Counts are written as
			// shorts.
			for(int i=0;i<this.paramI_.Length;i++){
				bririlin.unity.util.StreamUtil.WriteInt(os, this.paramI_[i]);
			}

			{
				bririlin.unity.util.StreamUtil.WriteShort(os, (short)this.playerList_.Size());
				for(int i=0,max=this.playerList_.Size();i<max;i++){
					Player player = this.playerList_.ElementAt(i);
					// A player is saved as its paramI_[3] value, which Deserialize_final passes
					// back to GetPlayer_fromSchoolId.
					bririlin.unity.util.StreamUtil.WriteInt(os, player.paramI_[3]);
				}
			}
			{
				// -1 marks a group that has no area; Deserialize_final checks for this value.
				bririlin.unity.util.StreamUtil.WriteInt(os, (this.tArea_ != null ? this.tArea_.paramI_[TArea.PARAMI_UID] : -1));
			}

			{
				bririlin.unity.util.StreamUtil.WriteShort(os, (short)this.connerPos_.Length);
				for(int i=0;i<this.connerPos_.Length;i++){
					bririlin.unity.util.StreamUtil.WriteVector3D(os, this.connerPos_[i]);
				}
			}
			{
				bririlin.unity.util.StreamUtil.WriteShort(os, (short)this.ballList_.Size());
				for(int i=0,max=this.ballList_.Size();i<max;i++){
					Ball ball = this.ballList_.ElementAt(i);
					ball.Serialize(os);
				}
			}
			{
				bririlin.unity.util.StreamUtil.WriteShort(os, (short)this.tAreaObjectList_.Size());
				for(int i=0,max=this.tAreaObjectList_.Size();i<max;i++){
					TAreaObject tAreaObject = this.tAreaObjectList_.ElementAt(i);
					tAreaObject.Serialize(os);
				}
			}
			{
				bririlin.unity.util.StreamUtil.WriteShort(os, (short)this.orderLists_.Length);
				for(int i=0,max=this.orderLists_.Length;i<max;i++){
					bririlin.unity.util.StreamUtil.WriteShort(os, (short)this.orderLists_[i].Size());
					for(int j=0,max1=this.orderLists_[i].Size();j<max1;j++){
						Player player = this.orderLists_[i].ElementAt(j);
						bririlin.unity.util.StreamUtil.WriteInt(os, player.paramI_[3]);
					}
				}
			}
		}//method

		public void Deserialize(InputStream var_is)
		{
			// Players, the area and the order lists are only stored as ids here. Corners, balls
			// and objects are rebuilt at once. Deserialize_final must run afterwards.
			int len = 0;

			for(int i=0;i<this.paramI_.Length;i++){
				this.paramI_[i] = bririlin.unity.util.StreamUtil.ReadInt(var_is);
			}

			{
				len = bririlin.unity.util.StreamUtil.ReadShort(var_is);
				this.deserializeFinal_playerList_schoolId = new int[len];
				for(int i=0;i<len;i++){
					this.deserializeFinal_playerList_schoolId[i] = bririlin.unity.util.StreamUtil.ReadInt(var_is);
				}
			}
			{
				this.deserializeFinal_tArea_uid = bririlin.unity.util.StreamUtil.ReadInt(var_is);
			}

			{
				len = bririlin.unity.util.StreamUtil.ReadShort(var_is);
				// The corner array is replaced with one sized from the stream, so its length
				// follows the saved data.
				this.connerPos_ = new Vector3D[len];
				for(int i=0;i<this.connerPos_.Length;i++){
					this.connerPos_[i] = bririlin.unity.util.StreamUtil.ReadVector3D(var_is);
				}
			}
			{
				{
					// Clearing first means that loading into a group that is already filled
					// replaces its balls instead of adding to them.
					if(this.ballList_.Size() > 0){
						this.ballList_.RemoveAllElements();
					}
				}
				len = bririlin.unity.util.StreamUtil.ReadShort(var_is);
				for(int i=0;i<len;i++){
					Ball ball = new Ball();
					ball.Deserialize(var_is);
					this.ballList_.Add(ball);
				}
			}
			{
				{
					if(this.tAreaObjectList_.Size() > 0){
						this.tAreaObjectList_.RemoveAllElements();
					}
				}
				len = bririlin.unity.util.StreamUtil.ReadShort(var_is);
				for(int i=0;i<len;i++){
					TAreaObject tAreaObject = new TAreaObject();
					tAreaObject.Deserialize(var_is);
					this.tAreaObjectList_.Add(tAreaObject);
				}
			}
			{
				len = bririlin.unity.util.StreamUtil.ReadShort(var_is);
				this.deserializeFinal_orderList_schoolId = new int[len][];
				for(int i=0;i<len;i++){
					int orderCount = bririlin.unity.util.StreamUtil.ReadShort(var_is);
					this.deserializeFinal_orderList_schoolId[i] = new int[orderCount];
					for(int j=0;j<orderCount;j++){
						this.deserializeFinal_orderList_schoolId[i][j] = bririlin.unity.util.StreamUtil.ReadInt(var_is);
					}
				}
			}

		}//method

		public void Deserialize_final()
		{
			if(this.playerList_.Size() > 0){
				this.playerList_.RemoveAllElements();
			}
			// An id whose lookup returns null is skipped, so playerList_ can end up shorter than
			// the saved list.
			for(int i=0;i<this.deserializeFinal_playerList_schoolId.Length;i++){
				Player player = schoolManager_.GetPlayer_fromSchoolId(this.deserializeFinal_playerList_schoolId[i]);
				if(player == null){ continue; }
				this.playerList_.Add(player);
			}
			this.tArea_ = null;
			// tArea_ stays null when the saved uid is the -1 marker.
			if(this.deserializeFinal_tArea_uid != -1){
				this.tArea_ = schoolManager_.GetTArea_fromUId(this.deserializeFinal_tArea_uid);
			}
			this.orderLists_ = new Vector<Player>[this.deserializeFinal_orderList_schoolId.Length];
			for(int i=0;i<this.orderLists_.Length;i++){
				this.orderLists_[i] = new Vector<Player>();
				for(int j=0,max=this.deserializeFinal_orderList_schoolId[i].Length;j<max;j++){
					int schoolId = this.deserializeFinal_orderList_schoolId[i][j];
					Player player = schoolManager_.GetPlayer_fromSchoolId(schoolId);
					this.orderLists_[i].Add(player);
				}
			}

			// Balls and objects are finished after the group's own references have been resolved.
			for(int i=0;i<this.ballList_.Size();i++){
				Ball ball = this.ballList_.ElementAt(i);
				ball.Deserialize_final();
			}
			for(int i=0;i<this.tAreaObjectList_.Size();i++){
				TAreaObject tAreaObject = this.tAreaObjectList_.ElementAt(i);
				tAreaObject.Deserialize_final();
			}
		}//method

		//Release
		public void Dispose()
		{
			this.paramI_ = null;

			{ this.playerList_ = null; }
			this.tArea_ = null;
			this.connerPos_ = null;
			// Balls and objects are disposed before their lists are dropped. After this, Update
			// and Draw_insert can no longer be called on this group.
			for(int i=0;i<this.ballList_.Size();i++){ Ball ball = this.ballList_.ElementAt(i); ball.Dispose(); }
			this.ballList_ = null;
			for(int i=0;i<this.tAreaObjectList_.Size();i++){ TAreaObject tAreaObject = this.tAreaObjectList_.ElementAt(i); tAreaObject.Dispose(); }
			this.tAreaObjectList_ = null;
		}//Dispose

		//Update
		public void Update()
		{
			// Each frame, every ball is updated with false, and then every area object is updated.
			for(int i=0;i<this.ballList_.Size();i++){
				Ball ball = this.ballList_.ElementAt(i);
				ball.Update(false);
			}
			for(int i=0;i<this.tAreaObjectList_.Size();i++){
				TAreaObject tAreaObject = this.tAreaObjectList_.ElementAt(i);
				tAreaObject.Update();
			}

		}//method

		//Draw_insert
		public void Draw_insert(bririlin.unity.ui.Graphics g, bool isStaticRender)
		{
			// Balls are queued for drawing before the area objects, and both get the same
			// isStaticRender flag.
			for(int i=0;i<this.ballList_.Size();i++){
				Ball ball = this.ballList_.ElementAt(i);
				ball.Draw_insert(g, isStaticRender);
			}
			for(int i=0;i<this.tAreaObjectList_.Size();i++){
				TAreaObject tAreaObject = this.tAreaObjectList_.ElementAt(i);
				tAreaObject.Draw_insert(g, isStaticRender);
			}
		}//method


		//static

		public static int GetTAreaGroupUId()
		{
			return 0;
		}

		//*Method
		public void Add_player(Player player)
		{
			// The index is read before Add, so the first player gets 0. Set_actionPos later reads
			// the group id from schoolParamI_[13] and this index from schoolParamI_[14].
			int playerIndex = this.playerList_.Size();
			this.playerList_.Add(player);
			player.schoolParamI_[13] = this.paramI_[TAreaGroup.PARAMI_GROUPID];
			player.schoolParamI_[14] = playerIndex;
		}

		//*Method
		public void Set_actionPos(Player player)
		{
			  float posx = 0;
			  float posz = 0;
			  float orderMaxX = 0;
			  float orderMaxZ = 0;

			  // Dash practice leaves goalPos_ unchanged; every other practice writes a new goal
			  // from these two stored values.
			  int tAreaGroupUid = player.schoolParamI_[13];
			  int tAreaGroupIndex = player.schoolParamI_[14];

				  if(this.IsPractice(TArea.PRACTICE_00_SWING)){
					  //spd
					  int capacity = this.tArea_.Get_practice_capacity();
					  int capacity2 = capacity/2;
					  // Swing: players stand two per row. index%2 picks a column between the 33%
					  // and 67% points of the x span, and index/2 picks one of capacity/2 rows
					  // between 15% and 85% of the z span. For example, index 3 with capacity 6
					  // gives column input 1 of range 0..1 and row input 1 of range 0..2.
					  orderMaxX = game_soccer.GameUtil.RateConvert(33, 0, 100,  this.connerPos_[0].x_, this.connerPos_[1].x_ , true);
					  orderMaxZ = game_soccer.GameUtil.RateConvert(67, 0, 100,  this.connerPos_[0].x_, this.connerPos_[1].x_ , true);
					  posx = game_soccer.GameUtil.RateConvert(tAreaGroupIndex%2,  0,1,  orderMaxX , orderMaxZ  , true);

					  orderMaxX = game_soccer.GameUtil.RateConvert(15, 0, 100,  this.connerPos_[0].z_, this.connerPos_[3].z_ , true);
					  orderMaxZ = game_soccer.GameUtil.RateConvert(85, 0, 100,  this.connerPos_[0].z_, this.connerPos_[3].z_ , true);
					  posz = game_soccer.GameUtil.RateConvert(tAreaGroupIndex/2,  0,(capacity2-1),  orderMaxX , orderMaxZ  , true);

					  player.goalPos_.Set(posx, 0, posz);

				  }else if(this.IsPractice(TArea.PRACTICE_01_CATCHBALL)){
					  //trace
					  int capacity = this.tArea_.Get_practice_capacity();
					  int capacity2 = capacity/2;
					  // Catch ball: the player index chooses one end (15% or 85% of the x span).
					  // The group id, not the index, chooses the row, so the two partners of a
					  // group face each other on the same row.
					  orderMaxX = game_soccer.GameUtil.RateConvert(15, 0, 100,  this.connerPos_[0].x_, this.connerPos_[1].x_ , true);
					  orderMaxZ = game_soccer.GameUtil.RateConvert(85, 0, 100,  this.connerPos_[0].x_, this.connerPos_[1].x_ , true);
					  posx = game_soccer.GameUtil.RateConvert(tAreaGroupIndex,  0,1,  orderMaxX , orderMaxZ  , true);

					  orderMaxX = game_soccer.GameUtil.RateConvert(15, 0, 100,  this.connerPos_[0].z_, this.connerPos_[3].z_ , true);
					  orderMaxZ = game_soccer.GameUtil.RateConvert(85, 0, 100,  this.connerPos_[0].z_, this.connerPos_[3].z_ , true);
					  posz = game_soccer.GameUtil.RateConvert(tAreaGroupUid,  0,(capacity2-1),  orderMaxX , orderMaxZ  , true);
					  player.goalPos_.Set(posx, 0, posz);

				  }else if(this.IsPractice(TArea.PRACTICE_02_BATTING)){
					  //Zone
					  float left = 80;
					  float sabun = 90;
					  // Batting: group 0 stands 80 in from corner 3 on both axes. Odd ids step
					  // along z by (id/2+1)*90, and even ids step along x by (id/2)*90. So id 1
					  // gives z+90, id 2 gives x+90, id 3 gives z+180 and id 4 gives x+180.
					  posx = this.connerPos_[3].x_ + left;
					  posz = this.connerPos_[3].z_ + left;
					  if(tAreaGroupUid > 0){
						  if(tAreaGroupUid%2==1){
							  posz += ((tAreaGroupUid/2)+1) * sabun;
						  }else{
							  posx += ((tAreaGroupUid/2)+0) * sabun;
						  }
					  }
					  player.goalPos_.Set(posx, 0, posz);

				  }else if(this.IsPractice(TArea.PRACTICE_03_DASH)){
					  //Dash
				  }else if(this.IsPractice(TArea.PRACTICE_04_KNOCK)){
					  //Knock
						{
							// Knock: index 0 is the knocker. The other players alternate between
							// two orders. For example, index 5 gives orderId (4)%2=0 and
							// orderIndex 4/2=2.
							if(tAreaGroupIndex==0){
								player.goalPos_.Set(this.Get_practice_knockerPos());
							}else{
								int orderId = (tAreaGroupIndex-1)%2;
								int orderIndex = (tAreaGroupIndex-1)/2;
								player.goalPos_.Set(this.Get_practice_knockOrderPos(orderId, orderIndex));
							}
						}
				  }else if(this.IsPractice(TArea.PRACTICE_05_BUNT)){
					  //Fly
					  int capacity = this.tArea_.Get_practice_capacity();
					  int capacity2 = capacity/2;
					  // Bunt: the group id picks a point between 35% and 65% of the way from
					  // corner 0 to corner 2. The two players then stand on either side of it
					  // along that diagonal. Dividing half the gap by 1.414 splits it evenly
					  // between x and z.
					  var rate = game_soccer.GameUtil.RateConvert(tAreaGroupUid, 0, capacity2-1, 0.35f, 0.65f, true);
					  var gazou=(float)Math.Sqrt((this.connerPos_[1].x_-this.connerPos_[0].x_)*(this.connerPos_[1].x_-this.connerPos_[0].x_) + (this.connerPos_[0].z_-this.connerPos_[3].z_)*(this.connerPos_[0].z_-this.connerPos_[3].z_));
					  gazou*=0.4f;
					  posx = this.connerPos_[0].x_*(1-rate) + this.connerPos_[2].x_*(rate);
					  posz = this.connerPos_[0].z_*(1-rate) + this.connerPos_[2].z_*(rate);
					  if(tAreaGroupIndex == 0){
						  posx += -(gazou/2)/(1.414f);
						  posz += -(gazou/2)/(1.414f);
					  }else{
						  posx += (gazou/2)/(1.414f);
						  posz += (gazou/2)/(1.414f);
					  }
					  player.goalPos_.Set(posx, 0, posz);
				  }else if(this.IsPractice(TArea.PRACTICE_06_SLIDING)){
					  //Sliding
					  var orderIndex = player.schoolParamI_[14];
					  player.goalPos_.Set(this.Get_practice_slidingOrderPos(orderIndex));
				  }
		}//Method

		public void Set_connerPos(int groupIndex)
		{
			// Every practice except dash copies the parent's corners into this group's corner
			// vectors, so tArea_ must be set and must have at least as many corners.
			if(this.IsPractice(TArea.PRACTICE_00_SWING)){
				for(int i=0,max=this.connerPos_.Length;i<max;i++){
					var conner = this.connerPos_[i];
					var connerParent = this.tArea_.connerPos_[i];
					conner.Set(connerParent);
				}
			}else if(this.IsPractice(TArea.PRACTICE_01_CATCHBALL)){
				for(int i=0,max=this.connerPos_.Length;i<max;i++){
					var conner = this.connerPos_[i];
					var connerParent = this.tArea_.connerPos_[i];
					conner.Set(connerParent);
				}
			}else if(this.IsPractice(TArea.PRACTICE_02_BATTING)){
				for(int i=0,max=this.connerPos_.Length;i<max;i++){
					var conner = this.connerPos_[i];
					var connerParent = this.tArea_.connerPos_[i];
					conner.Set(connerParent);
				}
			}else if(this.IsPractice(TArea.PRACTICE_03_DASH)){
				float wideArea = 50f;  //広さ確保・横範囲
				float betweenArea = 10f;  //広さ確保・横範囲

				// Dash splits the parent's z span into capacity strips, with a margin of 50 at
				// each end and a gap of 10 between strips. For example, with z from 1000 to 0 and
				// capacity 3, groupWide is (1000-100-20)/3=293.33, and group 1 runs from z 646.67
				// down to 353.33.
				var capacity = this.tArea_.Get_practice_groupCapacity();
				var sigmaWide = this.tArea_.connerPos_[0].z_ - this.tArea_.connerPos_[3].z_;
				var groupWide = (sigmaWide - wideArea*2 - betweenArea*(capacity-1))/capacity;
				var baseConner00 = this.tArea_.connerPos_[0].z_ - wideArea - (groupWide+betweenArea)*groupIndex;
				for(int i=0;i<this.connerPos_.Length;i++){
					var posx = this.tArea_.connerPos_[i].x_;

					//conner[0] == conner[1]
					//conner[3] == conner[2]
					var posz = (i/2)==0 ? baseConner00 : (baseConner00-groupWide);

					this.connerPos_[i].Set(posx, 0, posz);
				}
			}else if(this.IsPractice(TArea.PRACTICE_04_KNOCK)){
				 //Knock
				{
					for(int i=0,max=this.connerPos_.Length;i<max;i++){
						var conner = this.connerPos_[i];
						var connerParent = this.tArea_.connerPos_[i];
						conner.Set(connerParent);
					}
				}
			}else if(this.IsPractice(TArea.PRACTICE_05_BUNT)){
				 //Fly
				for(int i=0;i<this.connerPos_.Length;i++){
					var conner = this.connerPos_[i];
					var connerParent = this.tArea_.connerPos_[i];
					conner.Set(connerParent);
				}
			}else if(this.IsPractice(TArea.PRACTICE_06_SLIDING)){
				 //Sliding
				for(int i=0;i<this.connerPos_.Length;i++){
					var conner = this.connerPos_[i];
					var connerParent = this.tArea_.connerPos_[i];
					conner.Set(connerParent);
				}
			}
		}//method

		public bool IsPractice(int practiceId)
		{
			return paramI_[PARAMI_PRACTICE_ID] == practiceId;
		}

		/// <summary>
		/// Catch ball uses the only ball. Batting, knock and bunt use PARAMI_TARGETBALLINDEX, which
		/// must lie within the four balls made by Set_ballObj. Any other practice gets null.
		/// </summary>
		public Ball GetBall(){
		   if(this.IsPractice(TArea.PRACTICE_01_CATCHBALL)){  //trace
			   return this.ballList_.ElementAt(0);
		   }else if(this.IsPractice(TArea.PRACTICE_02_BATTING)){  //Zone
			   return this.ballList_.ElementAt(this.paramI_[TAreaGroup.PARAMI_TARGETBALLINDEX]);
		   }
		   else if(this.IsPractice(TArea.PRACTICE_04_KNOCK)){  //Knock
			   return this.ballList_.ElementAt(this.paramI_[TAreaGroup.PARAMI_TARGETBALLINDEX]);
		   }
		   else if(this.IsPractice(TArea.PRACTICE_05_BUNT)){  //Fly
			   return this.ballList_.ElementAt(this.paramI_[TAreaGroup.PARAMI_TARGETBALLINDEX]);
		   }
		   return null;
		}

		public void Set_ballObj()
		{
				// Existing balls are cleared. Then one ball is made for catch ball and four each
				// for batting, knock and bunt, and each ball points back to this group.
				if(this.ballList_.Size()>0){
					this.ballList_.RemoveAllElements();
				}

			  if(this.IsPractice(TArea.PRACTICE_01_CATCHBALL)){  //trace
				  //出現するクラス生成を行う。
				  Ball ballObj = new Ball();
				  ballObj.tAreaGroup_ = this;
				  this.ballList_.Add(ballObj);
			  }else if(this.IsPractice(TArea.PRACTICE_02_BATTING)){  //Zone
				 for(int i=0;i<4;i++){
					 Ball ballObj = new Ball();
					 ballObj.tAreaGroup_ = this;
					 this.ballList_.Add(ballObj);
				 }
			  }else if(this.IsPractice(TArea.PRACTICE_04_KNOCK)){  //Knock
				 for(int i=0;i<4;i++){
					 Ball ballObj = new Ball();
					 ballObj.tAreaGroup_ = this;
					 this.ballList_.Add(ballObj);
				 }
			  }else if(this.IsPractice(TArea.PRACTICE_05_BUNT)){  //Fly
				 for(int i=0;i<4;i++){
					 Ball ballObj = new Ball();
					 ballObj.tAreaGroup_ = this;
					 this.ballList_.Add(ballObj);
				 }
			  }
		}

		public void Set_tAreaObject()
		{
				if(this.tAreaObjectList_.Size()>0){
					this.tAreaObjectList_.RemoveAllElements();
				}
			  // The batting cone is created with FLAG_NOTDISP set, so it is not drawn. The dash
			  // cone is placed using the group's corners.
			  if(this.IsPractice(TArea.PRACTICE_02_BATTING)){  //Zone
				  //コーンが出現する。
				  TAreaObject tAreaObject = new TAreaObject();
						tAreaObject.Init();
				  tAreaObject.Set_tAreaGroup(this, TAreaObject.OBJID_CORN);
				  this.tAreaObjectList_.Add(tAreaObject);
				  tAreaObject.paramI_[TAreaObject.PARAMI_FLAG] = bririlin.unity.util.BitUtil.On(tAreaObject.paramI_[TAreaObject.PARAMI_FLAG], TAreaObject.FLAG_NOTDISP);
			  }else if(this.IsPractice(TArea.PRACTICE_03_DASH)){  //Dash
				  //コーンが出現する。
				  TAreaObject tAreaObject = new TAreaObject();
				  tAreaObject.Init();
				  tAreaObject.Set_tAreaGroup(this, TAreaObject.OBJID_CORN);
				  this.tAreaObjectList_.Add(tAreaObject);
				  tAreaObject.pos_.Set(this.Get_practice_dashCornPos());
			  }

		}

		public void Set_orderList()
		{
			  // Any other practice leaves orderLists_ as it was.
			  if(this.IsPractice(TArea.PRACTICE_03_DASH)){  //*Dash
				  this.orderLists_ = new Vector<Player>[1];
				  for (var i = 0; i < this.orderLists_.Length; i++) {
					  this.orderLists_[i] = new Vector<Player>();
				  }
			  }else if(this.IsPractice(TArea.PRACTICE_04_KNOCK)){
				  //*Knock
				  this.orderLists_ = new Vector<Player>[1];
				  for (var i = 0; i < this.orderLists_.Length; i++) {
					  this.orderLists_[i] = new Vector<Player>();
				  }
			  }else if(this.IsPractice(TArea.PRACTICE_06_SLIDING)){
				  //*Sliding
				  //ベースの位置によって2種類(少年/本当)ある。
				  this.orderLists_ = new Vector<Player>[2];
				  for (var i = 0; i < this.orderLists_.Length; i++) {
					  this.orderLists_[i] = new Vector<Player>();
				  }
			  }
		}

		//* dash用.
		public Vector3D Get_practice_dashOrderPos(int orderIndex)
		{
			// Queue spots start 20% along the x span at the z midpoint, and each later index moves
			// 20 toward corner 0, with a limit 15 inside it. With x from 0 to 500, index 0 gives
			// 100, index 3 gives 40, and index 5 is held at 15.
			float posx = 0;
			float posz = 0;
		   //順番を決める
			float hiritsu = 0.2f;
			{
				posx = this.connerPos_[0].x_*(1-hiritsu) + this.connerPos_[1].x_*(hiritsu);
				posz = (this.connerPos_[0].z_ + this.connerPos_[3].z_)/2;
				posx += orderIndex*-20;
				if(posx < this.connerPos_[0].x_+15){
					posx = this.connerPos_[0].x_+15;
				}
			}
			dashOrderPos.Set(posx, 0, posz);
			return dashOrderPos;
		}
		public Vector3D Get_practice_dashGoalPos(int goalIndex)
		{
			// Goal 0 is the start of the queue, and the last goal is the same point moved 30 in z.
			// The goals in between lie on a circle of radius 30 around the cone, at the listed
			// angles.
			if(goalIndex == 0){
				return this.Get_practice_dashOrderPos(0);
			}else if(goalIndex == (DASH_GOALNUM-1)){
				var pos = this.Get_practice_dashOrderPos(0);
				// pos is the shared dashOrderPos, so this shift also changes a position that an
				// earlier caller still holds.
				pos.z_ += 30;
				return pos;
			}

			var cornPos = this.Get_practice_dashCornPos();
			  var posx = cornPos.x_;
			  var posz = cornPos.z_;

			  var r = 30f;

				var rote = 0;
			  if(goalIndex == 1){
					rote = -120;
			  }else if(goalIndex == 2){
					rote = -90;
			  }else if(goalIndex == 3){
					rote = -45;
			  }else if(goalIndex == 4){
					rote = 0;
			  }else if(goalIndex == 5){
					rote = 45;
			  }else if(goalIndex == 6){
					rote = 90;
			  }else if(goalIndex == 7){
					rote = 95;
			  }
			  var rotatePos = game_soccer.GameUtil.GetRotateVec(1f, 0, rote);
			  // The y_ of the rotated vector is used as the z offset on the ground plane.
			  posx += rotatePos.x_ * r;
			  posz += rotatePos.y_ * r;
			  dashGoalPos.x_=posx;
			  dashGoalPos.z_=posz;
			  return dashGoalPos;
		}
		public Vector3D Get_practice_dashCornPos()
		{
			  float posx = 0;
			  float posz = 0;
			  float hiritsu = 0.8f;
			  {
				// The cone sits 80% of the way along the x span, at the z midpoint.
				posx = this.connerPos_[0].x_*(1-hiritsu) + this.connerPos_[1].x_*(hiritsu);
				posz = (this.connerPos_[0].z_ + this.connerPos_[3].z_)/2;
			  }
			  dashCornPos.Set(posx, 0, posz);
			  return dashCornPos;
		}

		//*Practice
		public Vector3D Get_practice_knockOrderPos(int orderId, int orderIndex)
		{
			float posx = 0;
			float posz = 0;

			orderIndex = main.AppData.ClampMax(orderIndex, 5);

			float hiritsu = 0.56f;
			float hiritsu2 = 1-hiritsu;
			{
				// The base point lies 56% along x and 44% of the way from corner 0 toward corner
				// 3. Every index above 0 adds 49.64539 plus 14.184398 per index on both axes; for
				// example, index 2 adds 78.01 to each. The result is limited to 15 inside corner
				// 1.
				posx = this.connerPos_[0].x_*(1-hiritsu) + this.connerPos_[1].x_*(hiritsu);
				posz = this.connerPos_[0].z_*(1-hiritsu2) + this.connerPos_[3].z_*(hiritsu2);
				float space = 49.64539f;  //*ベース2ベース間の距離-24より。
				float space2 = 14.184398f;
				posx += (orderIndex > 0 ? space : 0 ) + space2 * (orderIndex);
				posz += (orderIndex > 0 ? space : 0 ) + space2 * (orderIndex);
				posx = main.AppData.ClampMax(posx, this.connerPos_[1].x_-15);
				posz = main.AppData.ClampMax(posz, this.connerPos_[1].z_-15);
			}

			knockOrderPos.Set(posx, 0, posz);
			return knockOrderPos;
		}
		public Vector3D Get_practice_knockerPos()
		{
			  float posx = 0;
			  float posz = 0;
			  float hiritsu = 0.16f;
			  float hiritsu2 = 1-hiritsu;
			  {
				  // The knocker stands 16% of the way along x and 84% of the way from corner 0
				  // toward corner 3.
				  posx = this.connerPos_[0].x_*(1-hiritsu) + this.connerPos_[1].x_*(hiritsu);
				  posz = this.connerPos_[0].z_*(1-hiritsu2) + this.connerPos_[3].z_*(hiritsu2);
			  }

			  knockerPos.Set(posx, 0, posz);
			  return knockerPos;
		}

		//*Practice
		public Vector3D Get_practice_slidingOrderPos(int orderIndex)
		{
			float posx = 0;
			float posz = 0;

			var pos = this.Get_practice_slidingGoalPos(0);
			{
				// x is halfway between base 0 and corner 0, and each queue index adds 20 to z
				// behind base 0.
				posx = (pos.x_ + this.connerPos_[0].x_)/2;
				posz = pos.z_;
				posz += orderIndex * 20;
			}

			slidingOrderPos.Set(posx, 0, posz);
			return slidingOrderPos;
		}
		public Vector3D Get_practice_slidingGoalPos(int baseId)
		{
			float posx = 0;
			float posz = 0;
			// Ids wrap modulo 4, so 6 becomes base 2. A negative id keeps a negative remainder,
			// matches no branch, and stays at base 0.
			baseId %= 4;

			// Ground type 3_3 puts base 0 at the 19% point, and other ground types use 22%. Bases
			// 1 to 3 are 160 away from it in x, in x and z, and in z.
			int rate = (this.tArea_.paramI_[TArea.PARAMI_PRACTICE_GROUNDTYPE]==TArea.PRACTICEGROUNDTYPE_3_3 ? 19 : 22);
			posx = game_soccer.GameUtil.RateConvert(rate, 0, 100, this.connerPos_[0].x_, this.connerPos_[1].x_, true);
			posz = game_soccer.GameUtil.RateConvert(100-rate, 0, 100, this.connerPos_[0].z_, this.connerPos_[3].z_ , true);

			if(baseId == 1){
				posx = posx + 160;
				posz = posz;
			}else if(baseId == 2){
				posx = posx + 160;
				posz = posz + 160;
			}else if(baseId == 3){
				posx = posx;
				posz = posz + 160;
			}

			slidingGoalPos.Set(posx, 0, posz);
			return slidingGoalPos;
		}


	}//class
}//namespace
