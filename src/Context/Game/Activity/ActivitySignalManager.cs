/*
 * Groups the activity feature's signals into command, view and service holders, each created once
 * in the ActivitySignalManager singleton. Only the view holder carries signals, and
 * ChipMainUIMediator wires them to view methods for the daily sign, the turntable start and the
 * submitted address info.
 */
namespace com.bribevex.Context.Game.Activity
{
    using com.bribevex.Common;
    using strange.extensions.signal.impl;

    public class ActivityStartSignal : Signal
    {
    }

    public class ActivitySignalManager : Singleton<ActivitySignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();
        public readonly ServiceManager ServiceSignalManager = new ServiceManager();

        public class CommandManager
        {
        }

        public class ServiceManager
        {
            public ServiceManager()
            {
            }
        }

        public class ViewManager
        {
            public readonly Signal<int> RefreshChipDailySignSignal = new Signal<int>();
            public readonly Signal<GCPhoneDraw> StartChipTurnSignal = new Signal<GCPhoneDraw>();
            public readonly Signal<GCPhoneAddress> RefreshChipinfoSignal = new Signal<GCPhoneAddress>();

            public ViewManager()
            {
            }
        }
    }
}
