using System;
using bririlin.unity.m3d4.util3d;
using java.io;

namespace game_baseball
{
	// a walking group of school characters: sub_[0] is the leader, the others follow the leader's trail
	public class Group
	{
		public const int SAVELEADERPOS_STEP = 8;	// trail frames per member

		static int groupUIdCnt_ = 0;

		public int uid_;
		public Player[] sub_;
		public Player leader_;
		public Vector3D[] saveLeaderPosAry_;

		public static int Get_groupUId()
		{
			return groupUIdCnt_++;
		}

		public void Init(int num)
		{
			sub_ = new Player[num];
			saveLeaderPosAry_ = new Vector3D[num * SAVELEADERPOS_STEP];
			for (int i = 0; i < saveLeaderPosAry_.Length; i++)
			{
				saveLeaderPosAry_[i] = new Vector3D();
			}
		}

		// newest leader position at [0]
		public void Update_saveLeaderPos()
		{
			for (int i = saveLeaderPosAry_.Length - 1; i > 0; i--)
			{
				saveLeaderPosAry_[i].Set(saveLeaderPosAry_[i - 1]);
			}
			saveLeaderPosAry_[0].Set(leader_.pos_);
		}

		public Vector3D GetFollowPos(Player target, Player me, bool isTenantIn) { throw new NotImplementedException(); }

		public void Serialize(OutputStream os) { throw new NotImplementedException(); }
		public void Deserialize(InputStream @is) { throw new NotImplementedException(); }
		public void Deserialize_final() { throw new NotImplementedException(); }
	}
}
