using System;

using java.util;

namespace game_baseball
{
	//試合の実況メッセージ(ティッカー)
	public class DigestMsgManager
	{
		public const int MSGTYPE_REFEREE = 0;	//{0, コールid}
		public const int MSGTYPE_BATTER = 1;	//{1, slump, abs, add, all, Player}

		private static DigestMsgManager instance = null;

		public Vector<object[]> msgList_;	//表示待ちのメッセージ

		public static DigestMsgManager GetInstance(){
			if(instance == null){
				instance = new DigestMsgManager();
				instance.Init();
			}
			return instance;
		}

		public void Init(){
			msgList_ = new Vector<object[]>();
		}

		public void Update(bool isDigest){ throw new NotImplementedException(); }

		public void AddMsg_referee(int refereeCallId){
			msgList_.Add(new object[]{MSGTYPE_REFEREE, refereeCallId});
		}

		public void AddMsg_batter(int slump, int abs, int add, int all, Player player){
			msgList_.Add(new object[]{MSGTYPE_BATTER, slump, abs, add, all, player});
		}
	}
}
