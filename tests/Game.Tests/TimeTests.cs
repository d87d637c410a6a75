/*
 * Moves the game clock on with Host.Boot.Wait to check three things. It checks the midnight reset
 * of turntable times and the per-second callbacks of the countdown and count-up timers. It also
 * checks the delays, loops, queues and group stops of the task queue manager.
 */
using System.Collections.Generic;
using com.bribevex;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using Xunit;

namespace Game.Tests
{
    public class TimeTests : GameTest
    {
        [Fact]
        public void MidnightResetsTheTurntableTimes()
        {
            var serverTime = ManagerMediator.SystemTimeManager.ServerTime;
            IdiomModel.Instance.RemainTimesTurntable = 0;
            var now = ManagerMediator.SystemTimeManager.Now;
            // One second before the end of the current day. The 0.5 s wait stays before midnight,
            // and the further 1 s crosses it.
            var beforeMidnight = new System.DateTimeOffset(now.Date.AddDays(1).AddSeconds(-1));
            ManagerMediator.SystemTimeManager.ServerTime = beforeMidnight.ToUnixTimeMilliseconds();
            Host.Boot.Wait(0.5f);
            Assert.Equal(0, IdiomModel.Instance.RemainTimesTurntable);
            Host.Boot.Wait(1);
            Assert.Equal(5, IdiomModel.Instance.RemainTimesTurntable);
            ManagerMediator.SystemTimeManager.ServerTime = serverTime;
        }

        [Fact]
        public void CountDownCallsEverySecondUntilItIsOver()
        {
            var seen = new List<int>();
            Assert.True(CountDownTimeManager.Instance.AddEveryDelegateToTimeCalc("Test", 3, t => seen.Add(t)));
            Host.Boot.Wait(4.5f);
            // 3 appears twice, then the count drops by one each second down to 0, giving five
            // calls in 4.5 s.
            Assert.Equal(new[] { 3, 3, 2, 1, 0 }, seen.ToArray());
            Assert.True(CountDownTimeManager.Instance.RemoveFromTimeCalc("Test"));
            Assert.False(CountDownTimeManager.Instance.RemoveFromTimeCalc("Test"));
        }

        [Fact]
        public void TimerCountsUpFromItsStart()
        {
            var seen = new List<int>();
            TimerTimeManager.Instance.AddEveryDelegateToTimeCalc("Test", 10, t => seen.Add(t));
            Host.Boot.Wait(2.05f);
            TimerTimeManager.Instance.RemoveFromTimeCalc("Test");
            Host.Boot.Wait(2);
            // Counting up from 10, about 2 s gives three calls, and none arrive after removal.
            Assert.Equal(new[] { 10, 11, 12 }, seen.ToArray());
        }

        [Fact]
        public void TaskQueueRunsDelaysLoopsAndQueuesAndStopsGroups()
        {
            var log = new List<string>();
            var tasks = ManagerMediator.TaskQueueManager;
            tasks.DelayAction(() => log.Add("delay"), 1f);
            // Runs three times at 0.5 s intervals in group "Loop". The first run is already logged
            // at 0.1 s.
            tasks.LoopAction(() => log.Add("loop"), () => 0.5f, true, "Loop", 3);
            tasks.DelayAction(() => log.Add("stopped"), 0.5f, "Stop");
            // Stopping group "Stop" cancels that delay, so "stopped" never appears.
            tasks.StopGroup("Stop");
            tasks.Create("Queue").AddTaskQueue(() => log.Add("first"), 0.2f).AddTaskQueue(() => log.Add("second"), 0.2f).Start(() => log.Add("done"));
            Host.Boot.Wait(0.1f);
            Assert.Equal(new[] { "loop" }, log.ToArray());
            Host.Boot.Wait(2);
            // The queue steps run 0.2 s apart and are followed by "done". The loop runs at 0, 0.5
            // and 1 s, and the 1 s delay lands between its last two runs.
            Assert.Equal(new[] { "loop", "first", "second", "done", "loop", "delay", "loop" }, log.ToArray());
        }
    }
}
