namespace com.bribevex.Common
{
    /// <summary>
    /// 配置里的一个场景点
    /// </summary>
    [System.Serializable]
    public class PointData
    {
    }
}
