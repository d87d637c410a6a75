/*
 * View-side counterpart of ActivityBaseUIMediator: an abstract UIView that only gets the activity
 * model and signal manager injected.
 */
namespace com.bribevex.Context.Game.Activity
{
    using com.bribevex.Context.UI;
    using com.bribevex.SDK;
    using com.bribevex.SDK.UI;
    using UnityEngine;

    public abstract class ActivityBaseUIView : UIView
    {
        [Inject]
        public ActivityModel Model { get; set; }

        [Inject]
        public ActivitySignalManager SignalManager { get; set; }
    }
}
