/*
 * Abstract bases that give idiom views and mediators injected access to the shared IdiomModel and
 * IdiomSignalManager, plus small enums used across the idiom feature.
 */
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public abstract class IdiomBaseUIView : UIView
    {
        /// <summary>
        /// Filled by injection, not by this code; views and mediators declare the same pair.
        /// </summary>
        [Inject]
        public IdiomModel Model { get; set; }

        [Inject]
        public IdiomSignalManager SignalManager { get; set; }
    }

    public abstract class IdiomBaseUIMediator : UIMediator
    {
        [Inject]
        public IdiomModel Model { get; set; }

        [Inject]
        public IdiomSignalManager SignalManager { get; set; }
    }

    /// <summary>
    /// 养成的类型：主角、家园、寻仙
    /// </summary>
    public enum IdiomYangChengType
    {
        PLAYER,
        HOME,
        TANKE_CARD,
    }

    /// <summary>
    /// 道具模板 Id
    /// </summary>
    public enum TemplateItemId
    {
        IdiomDianGuJiHuoQuan = 7,
    }

    /// <summary>
    /// 随机奖励图标所在的界面
    /// </summary>
    public enum RandomRewardTransLocation
    {
        MAINVIEW,
        FILLINTHEBLANK,
    }
}
