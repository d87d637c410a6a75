namespace com.bribevex.Context.Game
{
    /// <summary>
    /// 游戏服务
    /// </summary>
    public interface IGSService
    {
    }
}
