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

		public void Update(bool isStatic){ throw new NotImplementedException(); }
		public void Draw_insert(bririlin.unity.ui.Graphics g, bool isStaticRender){ throw new NotImplementedException(); }
		public void SetMoveParam(Player thrower, int[] throwBallInfo, bool isExistGap){ throw new NotImplementedException(); }
		public void SetMoveParam_batting(Player batter){ throw new NotImplementedException(); }
		public bool IsLinerMove(){ throw new NotImplementedException(); }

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
			bririlin.unity.util.StreamUtil.WriteInt(os, (this.tAreaGroup_ != null && this.tAreaGroup_.tArea_ != null ? this.tAreaGroup_.tArea_.paramI_[0] : -1));
			bririlin.unity.util.StreamUtil.WriteInt(os, (this.tAreaGroup_ != null ? this.tAreaGroup_.paramI_[TAreaGroup.PARAMI_GROUPID] : -1));
			bririlin.unity.util.StreamUtil.WriteShort(os, (short)this.script_.Size());
			for(int i=0;i<this.script_.Size();i++){
				int[] script = this.script_.ElementAt(i);
				bririlin.unity.util.StreamUtil.WriteShort(os, (short)script.Length);
				for(int j=0;j<script.Length;j++){
					bririlin.unity.util.StreamUtil.WriteInt(os, script[j]);
				}
			}
		}//method

		public void Deserialize(InputStream var_is)
		{
			this.pos_ = bririlin.unity.util.StreamUtil.ReadVector3D(var_is);
			this.v_ = bririlin.unity.util.StreamUtil.ReadVector3D(var_is);
			this.a_ = bririlin.unity.util.StreamUtil.ReadVector3D(var_is);
			for(int i=0;i<this.paramI_.Length;i++){
				this.paramI_[i] = bririlin.unity.util.StreamUtil.ReadInt(var_is);
			}
			this.deserializeFinal_tArea_uid = bririlin.unity.util.StreamUtil.ReadInt(var_is);
			this.deserializeFinal_tAreaGroup_id = bririlin.unity.util.StreamUtil.ReadInt(var_is);
			this.script_.RemoveAllElements();
			int len = bririlin.unity.util.StreamUtil.ReadShort(var_is);
			for(int i=0;i<len;i++){
				int[] script = new int[bririlin.unity.util.StreamUtil.ReadShort(var_is)];
				for(int j=0;j<script.Length;j++){
					script[j] = bririlin.unity.util.StreamUtil.ReadInt(var_is);
				}
				this.script_.Add(script);
			}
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
