namespace com.bribevex.Common
{
    /// <summary>
    /// 成语玩法常量配置
    /// </summary>
    [System.Serializable]
    public class IdiomConstantsConfig : JsonData
    {
        /// <summary>
        /// Field names are the JSON keys JsonUtility matches, so renaming any field, the Answar
        /// spellings included, stops that value loading and leaves it 0.
        /// </summary>
        public int WordMaxLengthOfSide; //格子每边的最大个数
        public int WordSize; //格子大小
        public int WordInterval; //格子间隔
        public int AnswarMaxLengthOfSide; //答案每行的最大个数
        public int AnswarSize; //答案大小
        public int AnswarInterval; //答案间隔
        public int IdiomWordCount; //每个成语的字数
        public int EachFileLevelCount; //每个关卡文件的关卡数
        public int MaxLevelCount; //关卡总数
        public int MaxTiaoZhanLevelCount; //挑战关卡总数
        public int MaxXiuLianLevelCount; //修炼关卡总数
        public int LookVideoGetTiLiCount; //看视频获得的体力
        public int MaxTimesTurntableEveryDay; //每天转盘次数
    }
}
