/*
 * Represents a placed object inside a group, here the cone, with a position, an object id and flag
 * bits. Saving mirrors TAreaGroup. Serialize writes the position, the params, the owning area's
 * uid and the group id. Deserialize keeps the two ids, and Deserialize_final links tAreaGroup_
 * again through SchoolManager and the area's GetTAreaGroup. Draw_insert adds the cone to AppData's
 * draw list.
 */
using bririlin.unity.m3d4.util3d;

using java.util;
using java.io;

namespace game_baseball
{
	public class TAreaObject
	{
		public const int PARAMI_OBJID            =0;  //オブジェクトID
		public const int PARAMI_FLAG             =1;
		public const int PARAMI_MAX              =2;

		public const int OBJID_CORN=0;
		public const int FLAG_NOTDISP=1;


		//*Variable
		public main.AppData apdat_;
		public SchoolManager schoolManager_;

        public Vector3D pos_;
		public int[] paramI_;
		public TAreaGroup tAreaGroup_;
		public int deserializeFinal_tArea_uid;
		public int deserializeFinal_tAreaGroup_id;

		//__/////////////////////////////////////
	    //Constructor
		public TAreaObject()
		{
			this.apdat_ = main.AppData.GetInstance();
			this.schoolManager_ = SchoolManager.GetInstance();

			this.Init();
		}//Con

		//スタック回避のために、事前にintをnewしておく。
		public static int[] camera_pos = new int[2];
		public static int[] camera_pos_shadow_staticRender = new int[2];

		//__/////////////////////////////////////
	    //Method

		//Init
		public void Init()
		{
			this.pos_ = new Vector3D();
			this.paramI_ = new int[PARAMI_MAX];
			this.tAreaGroup_ = null;
		}//method

		public void Set_tAreaGroup(TAreaGroup tAreaGroup, int objId)
		{
			this.tAreaGroup_ = tAreaGroup;
			this.paramI_[PARAMI_OBJID] = objId;
		}

		//Release
		public void Dispose()
		{
			this.pos_ = null;
			this.paramI_ = null;
			this.tAreaGroup_ = null;
		}//Dispose

		public void Serialize(OutputStream os)
		{
			bririlin.unity.util.StreamUtil.WriteVector3D(os, this.pos_);
			for(int i=0;i<this.paramI_.Length;i++){
				bririlin.unity.util.StreamUtil.WriteInt(os, this.paramI_[i]);
			}
			// -1 is written when there is no group or area, and Deserialize_final then leaves
			// tAreaGroup_ null.
			bririlin.unity.util.StreamUtil.WriteInt(os, (this.tAreaGroup_ != null && this.tAreaGroup_.tArea_ != null ? this.tAreaGroup_.tArea_.paramI_[TArea.PARAMI_UID] : -1));
			bririlin.unity.util.StreamUtil.WriteInt(os, (this.tAreaGroup_ != null ? this.tAreaGroup_.paramI_[TAreaGroup.PARAMI_GROUPID] : -1));
		}//method
		public void Deserialize(InputStream var_is)
		{
			this.pos_ = bririlin.unity.util.StreamUtil.ReadVector3D(var_is);
			for(int i=0;i<this.paramI_.Length;i++){
				this.paramI_[i] = bririlin.unity.util.StreamUtil.ReadInt(var_is);
			}
			this.deserializeFinal_tArea_uid = bririlin.unity.util.StreamUtil.ReadInt(var_is);
			this.deserializeFinal_tAreaGroup_id = bririlin.unity.util.StreamUtil.ReadInt(var_is);
		}//method

		public void Deserialize_final()
		{
			this.tAreaGroup_ = null;
			// Both ids must be set; otherwise the object stays without a group.
			if(this.deserializeFinal_tArea_uid != -1 && this.deserializeFinal_tAreaGroup_id != -1){
				this.tAreaGroup_ = schoolManager_.GetTArea_fromUId(this.deserializeFinal_tArea_uid).GetTAreaGroup(this.deserializeFinal_tAreaGroup_id);
			}
		}//method


		//Update
		public void Update()
		{
		}//method

		//Draw_insert
		public void Draw_insert(bririlin.unity.ui.Graphics g, bool isStaticRender)
		{
			// A hidden object returns before tAreaGroup_ is read. Otherwise the object needs a
			// group with an area.
			if(bririlin.unity.util.BitUtil.Check(this.paramI_[TAreaObject.PARAMI_FLAG], TAreaObject.FLAG_NOTDISP)){ return; }

			  if(this.tAreaGroup_.tArea_.IsPractice(TArea.PRACTICE_02_BATTING)){
				  //zone
				  return;
			  }

			  if(this.paramI_[TAreaObject.PARAMI_OBJID] == TAreaObject.OBJID_CORN){

				game_soccer.GameCamera.ConvertGlobalToCamera(pos_, camera_pos);
				game_soccer.GameCamera.ConvertGlobalToCamera_staticRender(pos_, camera_pos_shadow_staticRender);
				// The draw depth is 400 plus the static-render camera y plus 1, so objects lower
				// on that view sort deeper.
				int depth = 400 + camera_pos_shadow_staticRender[1] +1;
				this.apdat_.InsertGameObject(0/*batcher*/, 0/*layerBase*/, depth, 51, 24, 0, camera_pos[0], camera_pos[1], false, 0);

			  }

		}//method


	}//class
}//namespace
