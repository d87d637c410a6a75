/*
 * Abstract base for activity UI mediators that adds no behaviour of its own, only injecting the
 * shared ActivityModel and ActivitySignalManager that derived mediators such as ChipMainUIMediator
 * read and subscribe through.
 */
namespace com.bribevex.Context.Game.Activity
{
    using com.bribevex.Context.UI;
    using com.bribevex.SDK;
    using com.bribevex.SDK.UI;
    using strange.extensions.dispatcher.api;
    using strange.extensions.dispatcher.eventdispatcher.api;
    using strange.extensions.dispatcher.eventdispatcher.impl;
    using strange.extensions.mediation.api;
    using strange.extensions.mediation.impl;
    using UnityEngine;

    public abstract class ActivityBaseUIMediator : UIMediator
    {
        [Inject]
        public ActivityModel Model { get; set; }

        [Inject]
        public ActivitySignalManager SignalManager { get; set; }
    }
}
