/*
 * Runs timed callbacks from Tick: one-shot delays, loops whose wait comes from an interval
 * function with an optional run count, and chains built from one-shot delays. Each task carries an
 * optional group name that StopGroup uses to cancel a feature's pending work. Tick walks a
 * snapshot, so callbacks can add or stop tasks mid-pass; stopped tasks are skipped by their flag
 * and cleared from the list. Callback exceptions are logged and do not stop other tasks.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 延时任务、循环任务和任务队列，按组停止
    /// </summary>
    public class TaskQueueManager
    {
        private class Task
        {
            public Action Action;
            public Func<float> Interval;
            /// <summary>
            /// Seconds left; this may go negative, and the overshoot carries into the next
            /// interval.
            /// </summary>
            public float RemainTime;
            /// <summary>
            /// Negative means unlimited; Run decrements only positive counts.
            /// </summary>
            public int RemainCount;
            public string Group;
            public bool IsStopped;
        }

        /// <summary>
        /// 按顺序执行的任务队列：每个任务等待自己的延时
        /// </summary>
        public class TaskQueue
        {
            private readonly TaskQueueManager _manager;
            private readonly string _group;
            private readonly List<KeyValuePair<Action, float>> _tasks = new List<KeyValuePair<Action, float>>();

            public TaskQueue(TaskQueueManager manager, string group)
            {
                _manager = manager;
                _group = group;
            }

            public TaskQueue AddTaskQueue(Action action, float delay)
            {
                _tasks.Add(new KeyValuePair<Action, float>(action, delay));
                return this;
            }

            public void Start(Action onComplete = null)
            {
                Next(0, onComplete);
            }

            private void Next(int index, Action onComplete)
            {
                // An empty queue calls onComplete at once.
                if (index >= _tasks.Count)
                {
                    if (onComplete != null)
                    {
                        onComplete();
                    }
                    return;
                }

                var task = _tasks[index];
                // Each step is scheduled only after the previous one runs, so delays add up:
                // delays 1 and 2 fire at about 1 s and 3 s. Stopping the group drops the pending
                // step and everything after it, and onComplete is not called.
                _manager.DelayAction(() =>
                {
                    // If this throws, Run logs it and Next is never called, so the chain ends
                    // here.
                    task.Key();
                    Next(index + 1, onComplete);
                }, task.Value, _group);
            }
        }

        private readonly List<Task> _tasks = new List<Task>();

        public void DelayAction(Action action, float delay, string group = null)
        {
            // A delay of 0 still waits for the next Tick.
            _tasks.Add(new Task() { Action = action, RemainTime = delay, RemainCount = 1, Group = group });
        }

        /// <summary>
        /// 先执行 action，延时后执行 completeAction
        /// </summary>
        public void DelayAction(Action action, Action completeAction, float delay, string group = null)
        {
            action();
            DelayAction(completeAction, delay, group);
        }

        /// <summary>
        /// 循环执行：interval 给出每次的间隔；immediately 时先执行一次；count 小于 0 时一直循环
        /// </summary>
        public void LoopAction(Action action, Func<float> interval, bool immediately, string group = null, int count = -1)
        {
            var task = new Task() { Action = action, Interval = interval, RemainTime = interval(), RemainCount = count, Group = group };
            _tasks.Add(task);
            if (immediately)
            {
                // The immediate run counts toward count: count 3 runs now and twice more.
                Run(task);
            }
        }

        public TaskQueue Create(string group)
        {
            return new TaskQueue(this, group);
        }

        public void StopGroup(string group)
        {
            foreach (var task in _tasks)
            {
                // A null group matches every task added without a group.
                if (task.Group == group)
                {
                    task.IsStopped = true;
                }
            }
            _tasks.RemoveAll(task => task.IsStopped);
        }

        private void Run(Task task)
        {
            if (task.RemainCount > 0)
            {
                task.RemainCount--;
            }
            // One-shot tasks are flagged before their action runs, so the entry cannot run again
            // even if the action schedules more work.
            if (task.RemainCount == 0 || task.Interval == null)
            {
                task.IsStopped = true;
            }

            try
            {
                task.Action();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void Tick(float deltaTimeInSecond)
        {
            foreach (var task in _tasks.ToArray())
            {
                if (task.IsStopped)
                {
                    continue;
                }

                task.RemainTime -= deltaTimeInSecond;
                if (task.RemainTime > 0)
                {
                    continue;
                }

                Run(task);
                if (task.Interval != null)
                {
                    // Adding to the leftover keeps timing steady: interval 1, remaining 0.1 and a
                    // 0.3 s tick give 0.8. At most one run happens per tick.
                    task.RemainTime += task.Interval();
                }
            }
            _tasks.RemoveAll(task => task.IsStopped);
        }
    }
}
