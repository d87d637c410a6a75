/*
 * Holds one role's saved progress, counters and guide flags as public fields, which GameRecord
 * serializes to JSON under the role id's key. Fields without an initializer start at their type
 * defaults on a new role.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    public class RoleSetting : JsonData
    {
        /// <summary>
        /// 最大正常关卡关卡
        /// </summary>
        public int Level;

        /// <summary>
        /// 最大正常+混沌关卡
        /// </summary>
        public int RandomLevel;
        public long RecoverTiLiEndTime;
        public int Gold;

        public int TiLi;             // 体力
        public int HintCount = 0;       // 提示次数
        public int DeblockingCount = 0; // 解锁次数


        /// <summary>
        /// Initialized so a new role starts with an empty dictionary rather than null.
        /// </summary>
        public ChatPrivateSerializableDictionary ChatPrivateDictionary = new ChatPrivateSerializableDictionary();
        public bool FirstRedPacketIsGet; //新人红包是否领取
        public long LastTimeTurntable;//上次领取生肖转盘的时间
        public int PromotePopupId;//当在线人数暴增之后出现的闪屏广告的ID

        /// <summary>
        /// Starts true, so a brand-new role counts as having passed its previous level.
        /// </summary>
        public bool LastLevelIsPass = true;             //上一关是否通过
        public int RemainTimesTurntable;    // 剩余转次数
        public List<int> GodFriends = new List<int>();//喜神好友列表

        public bool BeginnerGuidFirstLevel; // 关卡第一次是否开启了引导
        public bool BeginnerGuidFirstDeblocking; // 解锁第一次是否开启了引导
        public bool BeginnerGuidFirstError; // 答题 错误第一次是否开启了引导
        public bool BeginnerGuidFirstAnswer; // 答题 第一次是否开启了引导
        
        public int RoleLevel;// 角色等级
        public int HomeLevel;// 家园等级
        public int XunXianTimes;// 巡仙知己成果之次数减成
        public int TiaoZhanLevel;// 挑战的坡数
        public long PreTiaoZhanTime;// 上一次退出挑战的时间
        public long TiaoZhanUseTime;// 挑战进度完成花费的时间
        public int TiaoZhanTimes;// 今天正式挑战次数
        public int TiaoZhanTiShiTimes;// 今天挑战提示次数
        public int XiuLianLevel;// 修炼的坡数
        public long PreXiuLianTime;// 上一次退出修炼的时间
        public int XiuLianTimes;// 今天正式修炼次数
        public int XiuLianUseTime;// 每次正式修炼已经进行的时间
        public int XiuLianRandomLevel; // 修炼一种中进度的坡数装备成就加成
        public int MaxRedTimes;// 本阶段红点使用过的次数
        public bool HasRandomReward;// 每天首次获得随机红包或者现金
        public int RandomRewardItemId;// 出随机奖励时，随机获得的道具id
        public int DefaultGuangBoInfoIndex;// 每次开启广播时默认的广播信息索引

        public int ShowVideoCount;//已经看视频的次数
        public int OpenRedPacketCount;//可被领取的红包次数

        /// <summary>
        /// Starts at -1 rather than 0 on a new role.
        /// </summary>
        public int ServerId = -1;
        public long LastGetChouJiangTime;//上一次抽奖时间
        public bool IsHaveSub;//是否已经关注了微号
        public bool HaveAgreement;//是否同意了用户协议
        public long LastShowInterstitialAdTime;//上一次显示全屏广告的时间
        public IdiomDianGuCollectionSerializableDictionary IdiomDianGuDictionary = new IdiomDianGuCollectionSerializableDictionary();
        
        /// <summary>
        /// Marked serializable so entries can be stored inside IdiomDianGuDictionary when the role
        /// is written.
        /// </summary>
        [Serializable]
        public class IdiomDianGuData
        {
            public bool IsCollected;
            public List<int> WordNums = new List<int>();
            public bool IsFirstGet = true;
            public bool IsFirstReward = true;

            /// <summary>
            /// Assigns the caller's list itself in place of the initializer's empty list, so later
            /// changes to that list show up here, and passing null leaves WordNums null.
            /// </summary>
            public IdiomDianGuData(List<int> wordNums, bool isFirstGet = true, bool isCollected = false, bool isFirstReward = true)
            {
                this.WordNums = wordNums;
                this.IsFirstGet = isFirstGet;
                this.IsCollected = isCollected;
                this.IsFirstReward = isFirstReward;
            }
        }
    }
}
