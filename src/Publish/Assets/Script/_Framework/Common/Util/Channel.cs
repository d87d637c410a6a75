namespace com.bribevex.Common
{
    /// <summary>
    /// 渠道：值是 TableTemplateChannel 的模板 Id
    /// </summary>
    public enum Channel
    {
        Default = 1,
    }
}
