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

		public const int MSG_TIME = 60;		//1つのメッセージを出すフレーム数

		public Vector<object[]> msgList_;	//表示待ちのメッセージ
		public object[] msg_;				//表示中のメッセージ
		public int msgCnt_;

		public static DigestMsgManager GetInstance(){
			if(instance == null){
				instance = new DigestMsgManager();
				instance.Init();
			}
			return instance;
		}

		public void Init(){
			msgList_ = new Vector<object[]>();
			msg_ = null;
			msgCnt_ = 0;
		}

		//表示中のメッセージを MSG_TIME 出したら次へ
		public void Update(bool isDigest){
			if(msg_ != null){
				msgCnt_++;
				if(msgCnt_ >= MSG_TIME){
					msg_ = null;
				}
			}
			if(msg_ == null && msgList_.Size() > 0){
				msg_ = msgList_.ElementAt(0);
				msgList_.RemoveElementAt(0);
				msgCnt_ = 0;
			}
		}

		public void AddMsg_referee(int refereeCallId){
			msgList_.Add(new object[]{MSGTYPE_REFEREE, refereeCallId});
		}

		public void AddMsg_batter(int slump, int abs, int add, int all, Player player){
			msgList_.Add(new object[]{MSGTYPE_BATTER, slump, abs, add, all, player});
		}
	}
}
