namespace com.bribevex.Common
{
    /// <summary>
    /// 渠道配置
    /// </summary>
    [System.Serializable]
    public class ChannelConfig : JsonData
    {
        public int ChannelID; //渠道ID
        /// <summary>
        /// The F value and key are strings while the game and server ids are ints, so those ids
        /// must fit in int.
        /// </summary>
        public string FeiDouThirdRegF; //第三方注册需要的F值
        public int FeiDouThirdRegGameId; //飞读第三方注册需要传的gameid
        public int FeiDouThirdRegServerId; //飞读第三方注册需要传的serverid
        public string FeiDouThirdRegKey; //飞读第三方注册需要传的key
    }
}
