/*
 * Activity scene entry: the root MonoBehaviour records itself as the instance on Awake and creates
 * its context, which binds the shared signal manager and model singletons with StartCommand and
 * pairs the chip main view with its mediator.
 */
namespace com.bribevex.Context.Game.Activity
{
    using com.bribevex.Common;
    using UnityEngine;

    public class ActivityRoot : ContextRoot<ActivityRoot, ActivityContext>
    {
        private void Awake()
        {
            s_Instance = this;
            Context = new ActivityContext(this);
        }
    }

    public class ActivityContext : SignalMVCSContext<ActivityStartSignal>
    {
        public ActivityContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            MapBindings<ActivitySignalManager, ActivityModel, StartCommand>(Singleton<ActivitySignalManager>.Instance, Singleton<ActivityModel>.Instance);
            BindUIView<ChipMainUIView, ChipMainUIMediator>();
        }
    }
}
