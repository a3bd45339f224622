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

		public void Init(int memberCount)
		{
			sub_ = new Player[memberCount];
			saveLeaderPosAry_ = new Vector3D[memberCount * SAVELEADERPOS_STEP];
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

		public const float FOLLOW_TENANTIN_SPEED = 4f;	// walking into a facility
		static Vector3D followPos_ = new Vector3D();

		// where follower me stands: the leader's trail, SAVELEADERPOS_STEP entries per member;
		// entering a facility: closing in on target, the member ahead
		public Vector3D GetFollowPos(Player target, Player me, bool isTenantIn)
		{
			if (isTenantIn)
			{
				followPos_.Set(target.pos_);
				float len = game_soccer.GameUtil.GetLenFrom2Pos(me.pos_, target.pos_);
				if (len > FOLLOW_TENANTIN_SPEED)
				{
					followPos_.x_ = me.pos_.x_ + (target.pos_.x_ - me.pos_.x_) * FOLLOW_TENANTIN_SPEED / len;
					followPos_.z_ = me.pos_.z_ + (target.pos_.z_ - me.pos_.z_) * FOLLOW_TENANTIN_SPEED / len;
				}
				return followPos_;
			}
			int index = 1;
			for (int i = 1; i < sub_.Length; i++)
			{
				if (sub_[i] == me) { index = i; break; }
			}
			return saveLeaderPosAry_[Math.Min(index * SAVELEADERPOS_STEP, saveLeaderPosAry_.Length - 1)];
		}

		//serialize用(メンバーは学校id、-1 = なし)
		public int[] deserializeFinal_sub_schoolId;
		public int deserializeFinal_leader_schoolId;

		public void Serialize(OutputStream os)
		{
			bririlin.unity.util.StreamUtil.WriteInt(os, uid_);
			bririlin.unity.util.StreamUtil.WriteShort(os, (short)sub_.Length);
			for (int i = 0; i < sub_.Length; i++)
			{
				bririlin.unity.util.StreamUtil.WriteInt(os, sub_[i] != null ? sub_[i].paramI_[3] : -1);
			}
			bririlin.unity.util.StreamUtil.WriteInt(os, leader_ != null ? leader_.paramI_[3] : -1);
			bririlin.unity.util.StreamUtil.WriteShort(os, (short)saveLeaderPosAry_.Length);
			for (int i = 0; i < saveLeaderPosAry_.Length; i++)
			{
				bririlin.unity.util.StreamUtil.WriteVector3D(os, saveLeaderPosAry_[i]);
			}
		}

		public void Deserialize(InputStream @is)
		{
			uid_ = bririlin.unity.util.StreamUtil.ReadInt(@is);
			deserializeFinal_sub_schoolId = new int[bririlin.unity.util.StreamUtil.ReadShort(@is)];
			for (int i = 0; i < deserializeFinal_sub_schoolId.Length; i++)
			{
				deserializeFinal_sub_schoolId[i] = bririlin.unity.util.StreamUtil.ReadInt(@is);
			}
			deserializeFinal_leader_schoolId = bririlin.unity.util.StreamUtil.ReadInt(@is);
			saveLeaderPosAry_ = new Vector3D[bririlin.unity.util.StreamUtil.ReadShort(@is)];
			for (int i = 0; i < saveLeaderPosAry_.Length; i++)
			{
				saveLeaderPosAry_[i] = bririlin.unity.util.StreamUtil.ReadVector3D(@is);
			}
			// new group uids continue past the loaded ones
			if (uid_ >= groupUIdCnt_) { groupUIdCnt_ = uid_ + 1; }
		}

		public void Deserialize_final()
		{
			SchoolManager schoolManager = SchoolManager.GetInstance();
			sub_ = new Player[deserializeFinal_sub_schoolId.Length];
			for (int i = 0; i < sub_.Length; i++)
			{
				sub_[i] = schoolManager.GetPlayer_fromSchoolId(deserializeFinal_sub_schoolId[i]);
			}
			leader_ = schoolManager.GetPlayer_fromSchoolId(deserializeFinal_leader_schoolId);
		}
	}
}
