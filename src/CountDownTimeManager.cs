/*
 * Runs named countdowns that report the remaining whole seconds through callbacks. Every entry
 * lives in one static list of TimeCalc records keyed by string. Adding a key first removes any
 * existing entry with that key, then stamps the start with Time.realtimeSinceStartup. Tick must be
 * called regularly; at most about once a second it pushes remaining time to each running entry's
 * delegate and marks entries that have run past their duration. Entries stay in the list until
 * RemoveFromTimeCalc is called, and all lookups are linear scans of the list.
 */
using System.Collections.Generic;
using com.bribevex;
using com.bribevex.Common;
using IFix;
using UnityEngine;

public class CountDownTimeManager : Singleton<CountDownTimeManager>
{
    public delegate void TimeCalcIntDelegate(int x);

    /// <summary>
    /// One countdown record. A StartTime of -1 together with IsOverTime set means stopped; Tick
    /// only processes entries with DelegateMode 1, which is the only mode the add methods set.
    /// </summary>
    private class TimeCalc
    {
        public string key;

        public bool IsOverTime;

        public float StartTime;

        public float OverTimeDuration;

        public int DelegateMode;

        public TimeCalcIntDelegate TimeCalcInt_Delegate;

        /// <summary>
        /// Static, so every CountDownTimeManager shares the same list of countdowns.
        /// </summary>
        public static readonly List<TimeCalc> TimeCalcList = new List<TimeCalc>();

        public TimeCalc(string key)
        {
            this.key = key;
        }

        public TimeCalc()
        {
        }

        public static bool ContainsKey(string key)
        {
            if (WrappersManagerImpl.IsPatched(180))
            {
                return WrappersManagerImpl.GetPatch(180).__Gen_Wrap_6(key);
            }
            for (int i = 0; i < CountDownTimeManager.TimeCalc.TimeCalcList.Count; i++)
            {
                if (CountDownTimeManager.TimeCalc.TimeCalcList[i].key == key)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when no entry has the key; otherwise returns the first entry with a
        /// matching key.
        /// </summary>
        public static CountDownTimeManager.TimeCalc GetTimeCalc(string key)
        {
            if (WrappersManagerImpl.IsPatched(181))
            {
                return WrappersManagerImpl.GetPatch(181).__Gen_Wrap_32(key);
            }
            if (!CountDownTimeManager.TimeCalc.ContainsKey(key))
            {
                return null;
            }
            for (int i = 0; i < CountDownTimeManager.TimeCalc.TimeCalcList.Count; i++)
            {
                CountDownTimeManager.TimeCalc timeCalc = CountDownTimeManager.TimeCalc.TimeCalcList[i];
                if (timeCalc.key == key)
                {
                    return timeCalc;
                }
            }
            return CountDownTimeManager.TimeCalc.TimeCalcList[0];
        }
    }

    /// <summary>
    /// Real time of the last Tick pass that did any work. It starts at 0, so the first pass runs
    /// once more than a second of real time has passed since startup.
    /// </summary>
    private float _timeCalcLastTime;

    private void StopCalc(string key)
    {
        if (WrappersManagerImpl.IsPatched(179))
        {
            WrappersManagerImpl.GetPatch(179).__Gen_Wrap_0(this, key);
            return;
        }
        // Stopping marks the entry as over and resets StartTime to -1, so GetCalcTime returns -1
        // and Tick skips the entry.
        if (!CountDownTimeManager.TimeCalc.ContainsKey(key))
        {
            return;
        }
        CountDownTimeManager.TimeCalc.GetTimeCalc(key).IsOverTime = true;
        CountDownTimeManager.TimeCalc.GetTimeCalc(key).StartTime = -1f;
    }

    /// <summary>
    /// Seconds elapsed since the countdown started, or -1 if the key is absent or the countdown is
    /// stopped. For example, StartTime 10.0 and a current real time of 13.5 give 3.5.
    /// </summary>
    public float GetCalcTime(string key)
    {
        if (WrappersManagerImpl.IsPatched(182))
        {
            return WrappersManagerImpl.GetPatch(182).__Gen_Wrap_33(this, key);
        }
        if (!CountDownTimeManager.TimeCalc.ContainsKey(key))
        {
            return -1f;
        }
        if (!(CountDownTimeManager.TimeCalc.GetTimeCalc(key).StartTime < 0f))
        {
            return Time.realtimeSinceStartup - CountDownTimeManager.TimeCalc.GetTimeCalc(key).StartTime;
        }
        return -1f;
    }

    private bool IsTimeCalcKeyExist(string key)
    {
        if (WrappersManagerImpl.IsPatched(183))
        {
            return WrappersManagerImpl.GetPatch(183).__Gen_Wrap_9(this, key);
        }
        return CountDownTimeManager.TimeCalc.ContainsKey(key);
    }

    public bool AddEveryDelegateToTimeCalc(CountDownTimeDefine.CountDownType key, float duration, CountDownTimeManager.TimeCalcIntDelegate intDelegate = null)
    {
        if (WrappersManagerImpl.IsPatched(184))
        {
            return WrappersManagerImpl.GetPatch(184).__Gen_Wrap_35(this, key, duration, intDelegate);
        }
        // The enum member's name becomes the key, so CountDownType.YouTianBox and the string
        // "YouTianBox" address the same countdown.
        return this.AddEveryDelegateToTimeCalc(key.ToString(), duration, intDelegate);
    }

    /// <summary>
    /// Replaces any countdown with this key and starts a new one. The delegate is first called at
    /// once with the duration truncated to whole seconds, so 59.9 reports 59. Returns false, with
    /// nothing registered, if an entry with the key still remains after removal or the duration is
    /// zero or negative. In that case the delegate has still been called once.
    /// </summary>
    public bool AddEveryDelegateToTimeCalc(string key, float duration, CountDownTimeManager.TimeCalcIntDelegate intDelegate = null)
    {
        if (WrappersManagerImpl.IsPatched(185))
        {
            return WrappersManagerImpl.GetPatch(185).__Gen_Wrap_34(this, key, duration, intDelegate);
        }
        if (this.IsTimeCalcKeyExist(key))
        {
            this.RemoveFromTimeCalc(key);
        }
        if (CountDownTimeManager.TimeCalc.ContainsKey(key))
        {
            return false;
        }
        if (intDelegate != null)
        {
            intDelegate((int)duration);
        }
        if (duration <= 0f)
        {
            return false;
        }
        // The entry is created stopped, and StartCalc then stamps the start time.
        CountDownTimeManager.TimeCalc.TimeCalcList.Add(new CountDownTimeManager.TimeCalc
        {
            key = key,
            IsOverTime = true,
            StartTime = -1f,
            OverTimeDuration = duration,
            TimeCalcInt_Delegate = intDelegate,
            DelegateMode = 1
        });
        this.StartCalc(key);
        return true;
    }

    /// <summary>
    /// Uses a freshly generated key and returns it even if registration failed, so the caller can
    /// later remove the countdown by that key.
    /// </summary>
    public string AddEveryDelegateToTimeCalc(float duration, CountDownTimeManager.TimeCalcIntDelegate intDelegate = null)
    {
        if (WrappersManagerImpl.IsPatched(188))
        {
            return WrappersManagerImpl.GetPatch(188).__Gen_Wrap_42(this, duration, intDelegate);
        }
        string text = com.bribevex.ManagerMediator.GuidGenerator.GenerateGUID(com.bribevex.Common.ObjectType.CountDown, '\0').ToString();
        this.AddEveryDelegateToTimeCalc(text, duration, intDelegate);
        return text;
    }

    private void StartCalc(string key)
    {
        if (WrappersManagerImpl.IsPatched(187))
        {
            WrappersManagerImpl.GetPatch(187).__Gen_Wrap_0(this, key);
            return;
        }
        if (!CountDownTimeManager.TimeCalc.ContainsKey(key))
        {
            return;
        }
        CountDownTimeManager.TimeCalc.GetTimeCalc(key).IsOverTime = false;
        CountDownTimeManager.TimeCalc.GetTimeCalc(key).StartTime = Time.realtimeSinceStartup;
    }

    public bool RemoveFromTimeCalc(CountDownTimeDefine.CountDownType key)
    {
        if (WrappersManagerImpl.IsPatched(195))
        {
            return WrappersManagerImpl.GetPatch(195).__Gen_Wrap_43(this, key);
        }
        return this.RemoveFromTimeCalc(key.ToString());
    }

    public bool RemoveFromTimeCalc(string key)
    {
        if (WrappersManagerImpl.IsPatched(186))
        {
            return WrappersManagerImpl.GetPatch(186).__Gen_Wrap_9(this, key);
        }
        // Stopping first means an entry is marked over before it leaves the list. Only the first
        // entry with the key is removed.
        this.StopCalc(key);
        if (!CountDownTimeManager.TimeCalc.ContainsKey(key))
        {
            return false;
        }
        CountDownTimeManager.TimeCalc.TimeCalcList.Remove(CountDownTimeManager.TimeCalc.GetTimeCalc(key));
        return true;
    }

    /// <summary>
    /// The deltaTimeInSecond argument is not used. Elapsed time comes from
    /// Time.realtimeSinceStartup, so countdowns keep running while Time.timeScale is 0.
    /// </summary>
    public void Tick(float deltaTimeInSecond)
    {
        if (WrappersManagerImpl.IsPatched(196))
        {
            WrappersManagerImpl.GetPatch(196).__Gen_Wrap_44(this, deltaTimeInSecond);
            return;
        }
        if (!(Time.realtimeSinceStartup - this._timeCalcLastTime > 1f))
        {
            return;
        }
        // Running entries are copied first so delegates can add or remove countdowns without
        // changing TimeCalcList while it is being enumerated.
        List<CountDownTimeManager.TimeCalc> list = new List<CountDownTimeManager.TimeCalc>();
        foreach (CountDownTimeManager.TimeCalc current in CountDownTimeManager.TimeCalc.TimeCalcList)
        {
            if (current.DelegateMode == 1 && current.StartTime >= 0f && !current.IsOverTime)
            {
                list.Add(current);
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            // An entry past its duration is marked over but still gets this last callback. For
            // example, with a duration of 60 started at 100, a pass at 125.3 reports 60 - 25 = 35,
            // and a pass at 161 reports -1 and ends the countdown.
            if (Time.realtimeSinceStartup - list[i].StartTime > list[i].OverTimeDuration)
            {
                list[i].IsOverTime = true;
            }
            if (list[i].TimeCalcInt_Delegate != null)
            {
                list[i].TimeCalcInt_Delegate((int)list[i].OverTimeDuration - (int)this.GetCalcTime(list[i].key));
            }
        }
        this._timeCalcLastTime = Time.realtimeSinceStartup;
    }
}
