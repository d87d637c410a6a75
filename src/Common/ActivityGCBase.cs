/*
 * Response shapes for the phone-chip activity. MessageManager first parses each server reply as
 * ActivityGCBase to read errorCode, and only when it is zero parses it again as one of the four
 * derived classes. JsonUtility fills each class's public fields by matching JSON keys to field
 * names.
 */
using UnityEngine;

namespace com.bribevex.Common
{
	public class ActivityGCBase
	{
		private com.bribevex.SDK.Http.Message message;
		/// <summary>
		/// Zero means success; any other value makes MessageManager show an error prompt instead of
		/// passing the reply to a handler.
		/// </summary>
		public int errorCode = 0;

		//封包相关
		public void SetMessage(byte[] bytes)
        {
		}
	}

	public class GCPhoneInit : ActivityGCBase
	{
		public int playerId;						//个人ID
		public int signDay;						//签到天数 （1，2，4，5，6，7，1 , 表示第七天的是第一天的奖励）
		public long signMs;						//签到时间戳（秒）（1970年1月1日开始）（表示最近一次签到时间）
		public int drawCount;						//转盘次数
		public int redPackChip;				//总兑换的碎片数量
		public int phoneChip;					//总领取碎片数
		public long serverTime;						//服务器时间
		public string orderId;
		public string userName;
		public string phoneNumber;
		public string address;
	}

	public class GCPhoneSign : ActivityGCBase
	{
		public int playerId;						//个人ID
		public int rewardNum;					//本次签到获得碎片数量（正常为1）
		public int signDay;						//签到天数 （1，2，4，5，6，7，1 , 表示第七天的是第一天的奖励）
		public long signMs;						//签到时间戳（秒）（1970年1月1日开始）（表示最近一次签到时间）
	}

	public class GCPhoneDraw : ActivityGCBase
	{
		public int playerId;						//个人ID
		public string rewardType;				//类型（暂定只有碎片分别是：PHONE_CHIP ，手机：PHONE，红包：REDPACK）
		public int rewardNum;					//本次领取碎片或红包数量
		public int pos;							//指针指向的奖品索引 pos从1-9（阿拉伯数字统一为1 2 3 4 5 6 7 8 9）
	}

	public class GCPhoneAddress : ActivityGCBase
	{
		public string orderId;					//订单ID
		public int phoneChip;					//领取碎片数
		public string userName;					//领取人姓名
		public string phoneNumber;				//领取人电话
		public string address;					//领取人地址

	}
}
