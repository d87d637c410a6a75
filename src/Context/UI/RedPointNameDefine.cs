namespace com.bribevex.Context.UI
{
    /// <summary>
    /// RedPointNameType values are cast to int and used as UIRedPointManager ids.
    /// </summary>
    public static class RedPointNameDefine
    {
        /// <summary>
        /// 红点 Id
        /// </summary>
        public enum RedPointNameType
        {
        }
    }
}
