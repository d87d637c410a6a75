namespace com.bribevex.Common
{
    /// <summary>
    /// 渠道：值是 TableTemplateChannel 的模板 Id
    /// </summary>
    public enum Channel
    {
        /// <summary>
        /// The value must match a TableTemplateChannel template Id.
        /// </summary>
        Default = 1,
    }
}

namespace com.bribevex.Common
{
    /// <summary>
    /// 活动道具：值是 TableTemplateItem 的模板 Id
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// Also passed as the first ShowParams entry of the reward window.
        /// </summary>
        PHONE_CHIP = 8,
        RED_PACK_CHIP = 9,
    }
}
