/*
 * Sets up the idiom game's injection context. The root's Awake stores itself as the shared
 * instance and creates the context. MapBindings then registers the idiom signal manager and model
 * with the start command, and pairs each idiom screen view with its mediator.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomRoot : ContextRoot<IdiomRoot, IdiomContext>
    {
        private void Awake()
        {
            // The instance is assigned before the context is built, so code run during
            // construction can already reach it.
            s_Instance = this;
            Context = new IdiomContext(this);
        }
    }

    public class IdiomContext : SignalMVCSContext<IdiomStartSignal>
    {
        public IdiomContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            // Passes the instances from Singleton<T>.Instance, the same accessor other code here
            // uses to reach the idiom model and signals.
            MapBindings<IdiomSignalManager, IdiomModel, StartCommand>(Singleton<IdiomSignalManager>.Instance, Singleton<IdiomModel>.Instance);

            // One binding per screen, including the fill-in-the-blank view, its success screen and
            // the red-packet cash-out view.
            BindUIView<IdiomMainUIView, IdiomMainUIMediator>();
            BindUIView<IdiomGetTiLiUIView, IdiomGetTiLiUIMediator>();
            BindUIView<IdiomGetSomethingSuccessUIView, IdiomGetSomethingSuccessUIMediator>();
            BindUIView<IdiomRewardUIView, IdiomRewardUIMediator>();
            BindUIView<IdiomXianYouInfoUIView, IdiomXianYouInfoUIMediator>();
            BindUIView<IdiomGetTiShiUIView, IdiomGetTiShiUIMediator>();
            BindUIView<IdiomFillInTheBlankUIView, IdiomFillInTheBlankUIMediator>();
            BindUIView<IdiomFillInTheBlankSuccessUIView, IdiomFillInTheBlankSuccessUIMediator>();
            BindUIView<IdiomRoleLevelUpUIView, IdiomRoleLevelUpUIMediator>();
            BindUIView<IdiomXunXianUIView, IdiomXunXianUIMediator>();
            BindUIView<IdiomXianYouTuJianUIView, IdiomXianYouTuJianUIMediator>();
            BindUIView<IdiomActivityUIView, IdiomActivityUIMediator>();
            BindUIView<IdiomTiaoZhanUIView, IdiomTiaoZhanUIMediator>();
            BindUIView<IdiomTiaoZhanMainUIView, IdiomTiaoZhanMainUIMediator>();
            BindUIView<IdiomXiuLianUIView, IdiomXiuLianUIMediator>();
            BindUIView<IdiomXiuLianExplainUIView, IdiomXiuLianExplainUIMediator>();
            BindUIView<IdiomXiuLianCloseTiShiUIView, IdiomXiuLianCloseTiShiUIMediator>();
            BindUIView<IdiomXiuLianEndUIView, IdiomXiuLianEndUIMediator>();
            BindUIView<IdiomDianGuUIView, IdiomDianGuUIMediator>();
            BindUIView<IdiomDianGuInfoUIView, IdiomDianGuInfoUIMediator>();
            BindUIView<RedPacketTiXianUIView, RedPacketTiXianUIMediator>();
        }
    }
}
