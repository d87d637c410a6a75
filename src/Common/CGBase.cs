/*
 * Request classes for the phone-chip activity. Each constructor fills the public fields and an MD5
 * signature, and SendMessage serializes those public fields with JsonUtility and posts them.
 * CGBase.SendMessage handles logging and the UI input block, while CGCommonToolBase adds the HTTP
 * send to the commonTool endpoint with path as the action. The path values match the MessageType
 * constants that MessageManager switches on.
 */
using UnityEngine;
using strange.extensions.injector.api;
using strange.extensions.command.impl;


namespace com.bribevex.Common
{
	public class CGBase
	{
		/// <summary>
		/// Each subclass constructor sets this; it appears in the log line and as the action query
		/// parameter. Being protected and not marked serializable, path, url and Md5Key are left
		/// out of the JSON body.
		/// </summary>
		protected string path;
	    protected string url =  "http://203.0.113.10:8200/";
	    /// <summary>
	    /// Appended as the last part of every string hashed into sign below.
	    /// </summary>
	    protected string Md5Key = "MD5_KEY_PLACEHOLDER";
		public virtual void SendMessage(int timeout = 5000)
        {
			if (com.bribevex.SDK.RedPacket.RedPacketManager.Instance.isOpenLog)
			{
				Debug.Log("向服务器发送" + path + " " + JsonUtility.ToJson(this));
			}

			// Raises the UI block flag before the request goes out. If the flag is still true 1.5
			// seconds later, the waiting indicator is also shown; clearing the flag before then
			// keeps the indicator from appearing.
			Singleton<com.bribevex.Context.UI.UIModel>.Instance.UIBlockRaycastShow = true;//进行屏蔽
			ManagerMediator.TaskQueueManager.DelayAction(() =>
			{
                if (Singleton<com.bribevex.Context.UI.UIModel>.Instance.UIBlockRaycastShow) 
				{
					Singleton<com.bribevex.Context.UI.UIModel>.Instance.IsShowWaitServerResponse =true;
				}
			}, 1.5f);
		}
	}

	public class CGCommonToolBase : CGBase
	{

		public override void SendMessage(int timeout = 5000)
		{
			base.SendMessage(timeout);
			// The base call runs first so the block is up before the send. The URL comes from
			// RedPacketManager rather than the url field above, and the body is the UTF-8 JSON of
			// the subclass's public fields.
			com.bribevex.SDK.Http.NetworkManager.SendMessage(com.bribevex.SDK.RedPacket.RedPacketManager.Instance.url+"commonTool.htm?action=" + path,
				path, System.Text.Encoding.UTF8.GetBytes(JsonUtility.ToJson(this)), timeout);        
		}
	}

	public class CGPhoneInit : CGCommonToolBase
	{
		public string redPackId;		 	//红包的ID
		public string gamePackage;		 	//游戏的包名
		public int level;		 	//当前关卡等级
		public long timestamp;		 	//时间戳
		public string sign;		 	//签名
		public CGPhoneInit(int _level)
		{
			path = "PHONE_INIT";
			redPackId = com.bribevex.SDK.RedPacket.RedPacketManager.playerId;
			gamePackage = Application.identifier;
			level = _level;
			// Milliseconds since 1970 from GetTimeStamp, whereas the reply's signMs is documented
			// as seconds.
			timestamp = MessageManager.GetTimeStamp();
			// In every request the signed fields are joined in alphabetical order of their names
			// with no separators, then the key is added. For example, package "a.b", level 3, id
			// "p" and timestamp 1000 give "a.b3p1000" plus the key. Changing a field after this
			// line leaves sign stale.
			var str = gamePackage + level + redPackId + timestamp+Md5Key;
			sign = MessageManager.GetMd5Sign(str);
		}
	}

	public class CGPhoneSign : CGCommonToolBase
	{
		public string redPackId;		 	//红包的ID
		public string gamePackage;		 	//游戏的包名
		public int level;		 			//签到关卡等级（现在暂定是通关一局）
		public long timestamp;		 		//时间戳
		public string sign;		 	//签名
		public CGPhoneSign(int _level)
		{
			path = "PHONE_SIGN";
			redPackId = com.bribevex.SDK.RedPacket.RedPacketManager.playerId;
			gamePackage = Application.identifier;
			level = _level;
			timestamp = MessageManager.GetTimeStamp();
			var str = gamePackage + level + redPackId + timestamp+Md5Key;
			sign = MessageManager.GetMd5Sign(str);
		}
	}

	public class CGPhoneDraw : CGCommonToolBase
	{
		public string redPackId;		 	//红包的ID
		public string gamePackage;		 	//游戏的包名
		public int level;		 			//关卡等级（只有通关的可以领取）
		public long timestamp;		 		//时间戳
		public string sign;		 	//签名
		public CGPhoneDraw(int _level)
		{
			path = "PHONE_DRAW";
			redPackId = com.bribevex.SDK.RedPacket.RedPacketManager.playerId;
			gamePackage = Application.identifier;
			level = _level;
			timestamp = MessageManager.GetTimeStamp();
			var str = gamePackage + level + redPackId + timestamp+Md5Key;
			sign = MessageManager.GetMd5Sign(str);
		}
	}

	public class CGPhoneAddress : CGCommonToolBase
	{
		public string redPackId;		 	//红包的ID
		public string gamePackage;		 	//游戏的包名
		public string userName;		 	//领取碎片人的姓名
		public string phoneNumber;		 	//领取电话号码
		public string address;		 		//领取地址（省市县镇）
		public long timestamp;		 		//时间戳
		public string sign;		 	//签名
		public CGPhoneAddress(string _userName, string _phone, string _address)
		{
			path = "PHONE_ADDRESS";
			redPackId = com.bribevex.SDK.RedPacket.RedPacketManager.playerId;
			gamePackage = Application.identifier;
			userName = _userName;
			phoneNumber = _phone;
			address = _address;
			timestamp = MessageManager.GetTimeStamp();
			// Same alphabetical rule, here address, gamePackage, phoneNumber, redPackId,
			// timestamp, userName, so any new signed field must be inserted at its alphabetical
			// place.
			var str = address + gamePackage + phoneNumber +redPackId+ timestamp + userName+Md5Key;
			sign = MessageManager.GetMd5Sign(str);

		}
	}
}
