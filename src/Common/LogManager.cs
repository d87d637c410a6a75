/*
 * Writes tagged, timestamped log lines to the Unity console. It also copies Unity log messages
 * into one file per severity under the persistent data folder and can pack those files into an
 * LZMA archive on request. Static Log* methods take a shared lock, build a prefixed line and pass
 * it to instance helpers that honour IsShowLog and forward it to an optional in-game console
 * delegate. Unity then calls OutPutLog, which appends to the matching file and rotates any file
 * above 1 MiB. A second part times UI and scene loading with stopwatches gated by
 * IsPrintUIStopWatch and IsPrintSceneStopWatch, and collects per-UI timing and atlas data. Report
 * methods write that data, FPS samples taken during combat, and sprite and atlas usage scans of UI
 * prefabs as text and tab-separated files in the log folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine;
using com.bribevex.Context.UI;
using Debug = UnityEngine.Debug;

namespace com.bribevex.Common
{
    /// <summary>
    /// The static log methods reach instance state through Instance, so each static call depends on
    /// the singleton instance being reachable at that moment.
    /// </summary>
    public class LogManager : Singleton<LogManager>
    {
        public const long Recvtime = 150;

        /// <summary>
        /// Receives each message that passes the IsShowLog check, after it has already been sent to
        /// the Unity console.
        /// </summary>
        public delegate void AddLogInConsoleDelegate(ConsoleLogData logData);

        /// <summary>
        /// Pairs the Unity severity with the already formatted message object handed to the console
        /// delegate.
        /// </summary>
        public struct ConsoleLogData
        {
            public LogType Type;
            public object ConsoleLog;
        }

        /// <summary>
        /// Values start at 1 and rise by one per member; both the number and the member name are
        /// written into each data-log record.
        /// </summary>
        public enum DaDianDefine
        {
            InitAfterHotUpdate_1 = 1,
            Login_2,
            LoginSDK_3,
            LoginResult_4,
            Enter_5,
            PlayBattle0_6,
            PlayStory2_7
        }

        /// <summary>
        /// Only the first four members get an entry in _stopwatchDict, so the typed
        /// Start/Print/Reset calls return early for AssetBuildPipeLine; single-step watches accept
        /// any member because they are created on demand.
        /// </summary>
        public enum StopWatchType
        {
            UI = 0,
            PreloadScene,
            PreloadSceneSingleDetail,
            Monitoring,
            AssetBuildPipeLine,
        }


        /// <summary>
        /// When false, the static log methods send nothing to the Unity console or to the console
        /// delegate, so OutPutLog writes nothing for them either; Unity messages from other code
        /// are still written to the files.
        /// </summary>
        public bool IsShowLog = true;
        /// <summary>
        /// With this false, only the debug-level Log call is silenced in non-development builds;
        /// info, warning, error and exception lines are unaffected.
        /// </summary>
        public bool DebugLogInReleaseBuild = true;
        private bool _PlayCombatStatus =false;
        private AddLogInConsoleDelegate _addLogInConsoleDelegate;

        private readonly string _logStorePath;
        private readonly string _logZipStorePath;
        /// <summary>
        /// One static lock shared by all static log methods. Monitor locks are re-entrant on the
        /// same thread, so LogDataInfo can call LogError while already holding it.
        /// </summary>
        private static readonly object s_LogLock = new object();

        private string _lastUInameStr;
        /// <summary>
        /// Indexed by (int)LogType. Unity orders that enum Error 0, Assert 1, Warning 2, Log 3,
        /// Exception 4, which is why the constructor lists the paths in exactly that order.
        /// </summary>
        private readonly string[] _logFilePath;
        /// <summary>
        /// Next rotation suffix for each severity, indexed the same way as _logFilePath;
        /// CompressAllLogFiles sets all five back to 0 once the folder has been archived.
        /// </summary>
        private readonly int[] _logFileCount = new int[5];
        /// <summary>
        /// Locks keyed by bare file name such as "Error.log". Only the five current files have a
        /// lock; rotated files like "Error_3.log" get none and are moved or deleted without
        /// locking.
        /// </summary>
        private readonly Dictionary<string, object> _logFileLocker = new Dictionary<string, object> {
            { Path.ChangeExtension(LogType.Assert.ToString(), "log"), new object() },
            { Path.ChangeExtension(LogType.Error.ToString(), "log"), new object() },
            { Path.ChangeExtension(LogType.Exception.ToString(), "log"), new object() },
            { Path.ChangeExtension(LogType.Log.ToString(), "log"), new object() },
            { Path.ChangeExtension(LogType.Warning.ToString(), "log"), new object() }
        };

        /// <summary>
        /// Per-UI timing and atlas report keyed by the UIDefine.Name string. PrintWatch and
        /// GetObjAtlas both fill it, and outPutStopWatchLog writes it out as CSV.
        /// </summary>
        private readonly Dictionary<string, StopWatchPrefabPerReport> _reports = new Dictionary<string, StopWatchPrefabPerReport>();

        /// <summary>
        /// IsPrintUIStopWatch gates the UI and Monitoring watches and IsPrintSceneStopWatch gates
        /// the two preload-scene watches; the untyped watch and the atlas capture run if either
        /// flag is set.
        /// </summary>
        public bool IsPrintUIStopWatch = false;
        public bool IsPrintSceneStopWatch = false;

        private readonly string _watchLogName = "watchLog";
        private readonly string _watchLogPath ;

        /// <summary>
        /// Lines gathered by PrintWatch and GetObjAtlas and written to watchLog.txt by
        /// outPutStopWatchLog.
        /// </summary>
        private readonly List<string> _watchLogList ;

        /// <summary>
        /// Parallel to _playCombatFpsTime: entry i of each list belongs to the same sample.
        /// </summary>
        private readonly List<float> _playCombatFpsData;
        private readonly List<float> _playCombatFpsTime;
        public  Hashtable _atlasObjList;
        private readonly Hashtable DrawCallList;
    

        /// <summary>
        /// The untyped watch used by the parameterless StartWatch, StopWatch, ResetWatch and
        /// PrintWatch(string).
        /// </summary>
        private readonly Stopwatch _stopwatch;

        private readonly Dictionary<StopWatchType, Stopwatch> _stopwatchDict ;
        /// <summary>
        /// Keyed by the watch type name combined with a sub-step name; a watch is created on its
        /// first start and removed once it is printed.
        /// </summary>
        private readonly Dictionary<string, Stopwatch> _singleStepStopWatches;

        /// <summary>
        /// Time.time captured when PlayCombatStatus is set to true; FPS samples store their time
        /// relative to it.
        /// </summary>
        public static float _oldTime;

        public LogManager()
        {
               
            // Sends every Unity log message to OutPutLog until OnDestroy removes the handler.
            Application.logMessageReceived += OutPutLog;
            

            _PlayCombatStatus = false;
            _logStorePath = Application.persistentDataPath + "/log/";
            // This is the same folder as _logStorePath. CompressAllLogFiles moves the whole folder
            // away, so report files written here are removed as well, although only *.log files
            // are merged into the archive.
            _watchLogPath = Application.persistentDataPath+ "/log/"; 
            _logZipStorePath = Application.persistentDataPath + "/logzip/";
            _watchLogList = new List<string>();
            _stopwatch = new Stopwatch();
            _atlasObjList =new Hashtable();
            _playCombatFpsData = new List<float>();
            _playCombatFpsTime = new List<float>();
            DrawCallList = new Hashtable();
            _lastUInameStr = string.Empty;
            // AssetBuildPipeLine has no entry here, so the typed watch methods skip it.
            _stopwatchDict = new Dictionary<StopWatchType, Stopwatch>
            {
                {StopWatchType.UI, new Stopwatch()},
                {StopWatchType.PreloadScene, new Stopwatch()},
                {StopWatchType.PreloadSceneSingleDetail, new Stopwatch()},
                {StopWatchType.Monitoring,new Stopwatch()}
            };
            _singleStepStopWatches = new Dictionary<string, Stopwatch>();

            // Listed in LogType order (Error, Assert, Warning, Log, Exception) so that
            // _logFilePath[(int)type] picks the right file in OutPutLog.
            _logFilePath = new[]
            {
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Error.ToString()), "log"),
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Assert.ToString()), "log"),
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Warning.ToString()), "log"),
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Log.ToString()), "log"),
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Exception.ToString()), "log")
            };
        }

        /// <summary>
        /// Replaces any earlier delegate; passing null turns the console forwarding off.
        /// </summary>
        public void SetAddLogInConsoleDelegate(AddLogInConsoleDelegate dele)
        {
            _addLogInConsoleDelegate = dele;
        }

       
        /// <summary>
        /// Removing the handler stops file mirroring. After the dictionary is cleared, the typed
        /// watch methods find no stopwatch and return early.
        /// </summary>
        public void OnDestroy()
        {
            Application.logMessageReceived -= OutPutLog;
            _stopwatchDict.Clear();
            _watchLogList.Clear();
           
            
        }

        #region generator log
        public static void Log(params object[] contents)
        {
            lock (s_LogLock)
            {
                // Returns only when both release logging is off and this is not a development
                // build.
                if (!Instance.DebugLogInReleaseBuild && !Debug.isDebugBuild)
                    return;

                // The prefix letter marks the level (D, I, W, E), followed by the day of month,
                // 24-hour time and milliseconds, then the joined contents.
                var linkedContent = string.Concat("D/[ClientLog]:", DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture), ":", StringUtils.LinkText(contents));
                Instance._Log(linkedContent);
            }
        }

        public static void LogFormat(string format, params object[] contents)
        {
            // With no arguments the format string is logged as it is, so LogFormat("{0}") writes
            // "{0}" literally instead of having string.Format throw a FormatException.
            Log(contents.Length == 0 ? format : string.Format(format, contents));
        }

        public static void LogInfo(params object[] contents)
        {
            lock (s_LogLock)
            {
                // Unlike Log, this is not gated by DebugLogInReleaseBuild, so info lines appear in
                // every build while IsShowLog is true.
                var linkedContent = string.Concat("I/[ClientLog]:", DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture), ":", StringUtils.LinkText(contents));
                Instance._Log(linkedContent);
            }
        }

        public static void LogInfoFormat(string format, params object[] contents)
        {
            LogInfo(contents.Length == 0 ? format : string.Format(format, contents));
        }

        public static void LogDataInfo(DaDianDefine daDianDefine)
        {
            lock (s_LogLock)
            {

                // Rejects numeric values cast into DaDianDefine that match no member.
                if (TypeUtils.IsEnumDefined<DaDianDefine>(daDianDefine) == false)
                {
                    LogError("not found DaDianDefineName");
                    return;
                }
                // The channel row supplies the English channel name that ends the record; without
                // it the record is not written at all.
                var channelInfo = ManagerMediator.DataManager.GetTableData<TableTemplateChannel>(ManagerMediator.ConfigManager.ChannelConfig.ChannelID);
                if (channelInfo==null)
                {
                    LogError("未找到目标渠道数据  渠道Id:"+ ManagerMediator.ConfigManager.ChannelConfig.ChannelID);
                    return;
                }
                // Builds a pipe-separated record: tag with start time, enum number, enum name,
                // device id, last account, OS, device model, channel name. There is no level
                // prefix or DateTime timestamp, unlike the other log methods.
                var linkedContent = StringUtils.LinkText("[DataLog]",ManagerMediator.SystemTimeManager.StartTime,"|",
                    (int)daDianDefine, "|", daDianDefine.ToString(), "|", PlatformDevice.Instance.Udid, "|",
                    ManagerMediator.GameRecord.System.LastAccount, "|", PlatformDevice.Instance.OperatingSystem, "|",
                    PlatformDevice.Instance.DeviceModel,"|",channelInfo.ChannelEnglishName);
                Instance._Log(linkedContent);
            }
        }

        public static void LogWarning(params object[] contents)
        {
            lock (s_LogLock)
            {
                var linkedContent = string.Concat("W/[ClientLog]:", DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture), ":", StringUtils.LinkText(contents));
                Instance._LogWarning(linkedContent);
            }
        }

        public static void LogWarningFormat(string format, params object[] contents)
        {
            LogWarning(contents.Length == 0 ? format : string.Format(format, contents));
        }

        public static void LogError(params object[] contents)
        {
            lock (s_LogLock)
            {
                var linkedContent = string.Concat("E/[ClientLog]:", DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture), ":", StringUtils.LinkText(contents));
                Instance._LogError(linkedContent);
            }
        }

        public static void LogErrorFormat(string format, params object[] contents)
        {
            LogError(contents.Length == 0 ? format : string.Format(format, contents));
        }

        public static void LogException(params object[] contents)
        {
            lock (s_LogLock)
            {
                // Uses the invariant full date-time pattern instead of the "dd HH:mm:ss fff" stamp
                // the other levels use.
                var linkedContent = string.Concat("FAULT_[ClientLog]:", DateTime.Now.ToString(CultureInfo.InvariantCulture), ":", StringUtils.LinkText(contents));
                Instance._LogException(linkedContent);
            }
        }

        public static void LogExceptionFormat(string format, params object[] contents)
        {
            LogException(contents.Length == 0 ? format : string.Format(format, contents));
        }

    #endregion

    #region generator watch time

        public void StartWatch()
        {
            // The untyped watch runs when either print flag is on.
            if (!IsPrintUIStopWatch&&!IsPrintSceneStopWatch)
            {
                return;
            }
            _stopwatch.Reset();
            _stopwatch.Start();
        }

        public void StartWatch(StopWatchType stopWatchType)
        {
            // UI timing needs IsPrintUIStopWatch.
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.UI)
            {
                return;
            }
            // The two preload-scene types need IsPrintSceneStopWatch.
            if (!IsPrintSceneStopWatch)
            {
                if (stopWatchType == StopWatchType.PreloadScene|| stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                {
                    return;
                }
                
            }

            // Monitoring also depends on the UI flag.
            if (!IsPrintUIStopWatch&& stopWatchType == StopWatchType.Monitoring)
            {
                return;
            }

            Stopwatch stopwatch;
            if (!_stopwatchDict.TryGetValue(stopWatchType, out stopwatch))
            {
                return;
            }
            // Monitoring is only resumed, so its time accumulates across start/stop pairs; the
            // other types restart from zero on every start.
            if (stopWatchType==StopWatchType.Monitoring)
            {
                stopwatch.Start();
            }
            else
            {
                stopwatch.Reset();
                stopwatch.Start();
            }
         
        }

        public void StartSingleStepWatch(StopWatchType stopWatchType, string subType)
        {
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.UI)
            {
                return;
            }
            if (!IsPrintSceneStopWatch)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                {
                    return;
                }

            }
            if (!IsPrintUIStopWatch&& stopWatchType == StopWatchType.Monitoring)
            {
                return;
            }


            // The single-step key is the type name joined with subType by StringUtils.LinkText;
            // PrintSingleStepWatch must build the same key to find this watch.
            var key = StringUtils.LinkText(stopWatchType.ToString(), subType);
            Stopwatch stopwatch;
            if (!_singleStepStopWatches.TryGetValue(key, out stopwatch))
            {
                stopwatch = new Stopwatch();
                _singleStepStopWatches.Add(key, stopwatch);
            }

            if (stopWatchType == StopWatchType.Monitoring)
            {
                stopwatch.Start();
            }
            else
            {
                stopwatch.Reset();
                stopwatch.Start();
            }
        }

        /// <summary>
        /// Unlike the start, print and reset methods, this has no Monitoring check, so a Monitoring
        /// watch is stopped whatever IsPrintUIStopWatch is.
        /// </summary>
        public void StopWatch(StopWatchType stopWatchType)
        {
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.UI)
            {
                return;
            }
            if (!IsPrintSceneStopWatch)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                {
                    return;
                }

            }
            Stopwatch stopwatch;
            if (!_stopwatchDict.TryGetValue(stopWatchType, out stopwatch))
            {
                return;
            }
            stopwatch.Stop();
            
        }

        /// <summary>
        /// Stops every typed watch and then empties the dictionary, so later typed
        /// Start/Stop/Print/Reset calls find nothing and PrintWatch returns -1.
        /// </summary>
        public void StopAllWatch()
        {
            var iter = _stopwatchDict.GetEnumerator();
            while (iter.MoveNext())
            {
                var entry = iter.Current;
                if (entry.Value != null)
                {
                    entry.Value.Stop();
                }
            }
            _stopwatchDict.Clear();
        }

        public void StopWatch()
        {
            if (!IsPrintUIStopWatch && !IsPrintSceneStopWatch)
            {
                return;
            }
            _stopwatch.Stop();
        }

        public void ResetWatch()
        {
            if (!IsPrintUIStopWatch && !IsPrintSceneStopWatch)
            {
                return;
            }
            _stopwatch.Reset();
        }

        /// <summary>
        /// Works as a lap timer: it logs the elapsed milliseconds and restarts from zero, so
        /// consecutive calls measure consecutive intervals.
        /// </summary>
        public void PrintWatch(string watchName)
        {
            if (!IsPrintUIStopWatch && !IsPrintSceneStopWatch)
            {
                return;
            }
            LogWarning(watchName, "运行时间：", _stopwatch.ElapsedMilliseconds, "毫秒");
            _stopwatch.Reset();
            _stopwatch.Start();
        }

        /// <summary>
        /// Returns the elapsed milliseconds, or -1 when the type is disabled or has no stopwatch.
        /// When watchName carries one of four step tags, it also stores the time in that UI's
        /// report entry.
        /// </summary>
        public long PrintWatch(StopWatchType stopWatchType, string watchName)
        {
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.UI)
            {
                return -1;
            }
            if (!IsPrintSceneStopWatch)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                {
                    return -1;
                }

            }

            if (!IsPrintUIStopWatch && stopWatchType ==StopWatchType.Monitoring)
            {
                return -1;
            }
            Stopwatch stopwatch;
            if (!_stopwatchDict.TryGetValue(stopWatchType, out stopwatch))
            {
                return -1;
            }
            string tempStr = string.Empty;

            // Captured before the switch restarts the watch, so the value returned and stored in
            // the report is the lap that just ended.
            long elapsedTime = stopwatch.ElapsedMilliseconds;

            // tempStr is still empty at this point, so logName holds only the tag and timestamp;
            // the message text is added when the line is appended to _watchLogList.
            string logName = StringUtils.LinkText("D/[StopWatchLog]:", DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture), ":", StringUtils.LinkText(tempStr));

            // Preload and UI types restart their watch after logging, so each print measures time
            // since the previous one; Monitoring keeps running.
            switch (stopWatchType)
            {
                case StopWatchType.UI:
                case StopWatchType.PreloadScene:
                case StopWatchType.PreloadSceneSingleDetail:
                    tempStr = string.Format("{0}_类型,{1}运行时间：{2}毫秒", stopWatchType, watchName, stopwatch.ElapsedMilliseconds);
                    LogWarning(tempStr);
                    stopwatch.Reset();
                    stopwatch.Start();
                    break;
                case StopWatchType.Monitoring:
                    tempStr = string.Format("{0}_类型,{1}运行时间：{2}毫秒", stopWatchType, watchName, stopwatch.ElapsedMilliseconds);
                    LogWarning(tempStr);
                    break;
            }

            if (!string.IsNullOrEmpty(tempStr))
                _watchLogList.Add(logName + tempStr);


            // Names without a step tag are only logged, not recorded in the per-UI report.
            if (watchName.Contains("CreateUIView:") == false && watchName.Contains("GetUIInject:") == false
                && watchName.Contains("instantiate:") == false && watchName.Contains("InitAfterShow:") == false)
            {
                return elapsedTime;
            }


            int type = 0;
            string tempName = string.Empty;

            // When several tags appear, the last matching check wins. "CreateUIView:Foo" gives
            // type 1 with tempName "Foo", which is then parsed as a UIDefine.Name.
            if (watchName.Contains("CreateUIView:"))
            {
                type = 1;
                tempName = watchName.Replace("CreateUIView:", "");
            }
            if (watchName.Contains("GetUIInject:"))
            {
                type = 2;
                tempName = watchName.Replace("GetUIInject:", "");
            }

            if (watchName.Contains("instantiate:"))
            {
                type = 3;
                tempName = watchName.Replace("instantiate:", "");
            }

            if (watchName.Contains("InitAfterShow:"))
            {
                type = 4;
                tempName = watchName.Replace("InitAfterShow:", "");
            }


            if (type == 0)
            {
                return elapsedTime;
            }

            // Names that do not parse fall back to the enum's invalid value, which then normally
            // fails the NameDefineDict lookup below.
            UIDefine.Name uiName = StringUtils.ToEnum(tempName, TypeUtils.GetEnumInvalid<UIDefine.Name>());

            KeyValuePair<Type, GameObject> pairValue;
            if (!UIDefine.NameDefineDict.TryGetValue(uiName, out pairValue))
            {
                LogError(uiName, "没有定义类型");

                return elapsedTime;
            }

            StopWatchPrefabPerReport pref = null;
            if (_reports.TryGetValue(uiName.ToString(), out pref))
            {
                // Updates only the field for this step. The InitAfterShow step (type 4) marks the
                // entry complete and remembers the UI name.
                switch (type)
                {
                    case 1:
                        pref.CreateUIviewTime = elapsedTime;
                        break;
                    case 2:
                        pref.UiInjectTime = elapsedTime;
                        break;
                    case 3:
                        pref.InstantiateTime = elapsedTime;
                        break;
                    case 4:
                        pref.InitAfterShowTime = elapsedTime;
                        pref.IsFull = true;

                        _lastUInameStr = uiName.ToString();


                        break;
                }
            }
            else
            {//无的时候新建
                // A new entry starts incomplete even when its first step is InitAfterShow; only an
                // update of an existing entry sets IsFull.
                StopWatchPrefabPerReport perReport = new StopWatchPrefabPerReport() { IsFull = false };
                switch (type)
                {
                    case 1:
                        perReport.CreateUIviewTime = elapsedTime;
                        break;
                    case 2:
                        perReport.UiInjectTime = elapsedTime;
                        break;
                    case 3:
                        perReport.InstantiateTime = elapsedTime;
                        break;
                    case 4:
                        perReport.InitAfterShowTime = elapsedTime;
                        break;
                }
                _reports.Add(uiName.ToString(), perReport);


            }

            return elapsedTime;
        }

        /// <summary>
        /// Logs the step's time and drops the watch, so the next StartSingleStepWatch with the same
        /// key starts a fresh one. Unknown keys are ignored.
        /// </summary>
        public void PrintSingleStepWatch(StopWatchType stopWatchType, string subType)
        {
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.UI)
            {
                return;
            }
            if (!IsPrintSceneStopWatch)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail )
                {
                    return;
                }

            }


            if (!IsPrintUIStopWatch&& stopWatchType == StopWatchType.Monitoring)
            {
                return;
            }

            var key = StringUtils.LinkText(stopWatchType.ToString(), subType);
            Stopwatch stopwatch;
            if (!_singleStepStopWatches.TryGetValue(key, out stopwatch))
            {
                return;
            }

            LogWarning(subType, "运行时间：", stopwatch.ElapsedMilliseconds, "毫秒");
            _singleStepStopWatches.Remove(key);
        }

        public void ResetWatch(StopWatchType stopWatchType)
        {
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.UI)
            {
                return;
            }
            if (!IsPrintSceneStopWatch)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                {
                    return;
                }

            }

            if (!IsPrintUIStopWatch &&stopWatchType ==StopWatchType.Monitoring)
            {
                return;
            }
            Stopwatch stopwatch;
            if (!_stopwatchDict.TryGetValue(stopWatchType, out stopwatch))
            {
                return;
            }
            // Leaves the watch stopped at zero; it counts again only after the next StartWatch for
            // this type.
            stopwatch.Reset();
            stopwatch.Stop();
        }
        #endregion

        #region log files

        /// <summary>
        /// Returns full paths of archived logs, or null when the archive folder is missing or
        /// listing it raised an IOException.
        /// </summary>
        public string[] GetLogZipFiles()
        {
            try
            {
                return !Directory.Exists(_logZipStorePath) ? null : Directory.GetFiles(_logZipStorePath);
            }
            catch (IOException e)
            {
                LogException(e);
            }
            return null;
        }

        /// <summary>
        /// Deletes the archive folder with the files directly inside it; IO failures are logged,
        /// not thrown.
        /// </summary>
        public void DeleteLogZipFiles()
        {
            try
            {
                DirectoryDelete(_logZipStorePath);
            }
            catch (IOException e)
            {
                LogException(e);
            }
        }

        /// <summary>
        /// A coroutine: moves the log folder to a temporary directory, merges its .log files into
        /// one, LZMA-compresses it, moves the archive into the logzip folder and cleans up.
        /// </summary>
        public IEnumerator CompressAllLogFiles()
        {
            // MoveLogDirectory rethrows IO errors, so a failed move ends the coroutine with an
            // exception before anything is merged.
            var tempDir = MoveLogDirectory();
            var tempFilePath = MergeAllLogFileIntoOne(tempDir);
            // MergeAllLogFileIntoOne returns an empty string when no log folder was moved, and
            // File.Exists("") is false, so nothing is archived then.
            if (!File.Exists(tempFilePath))
            {
                yield break;
            }

            // "<cache>/<guid>.log" becomes "<cache>/<guid>.log.lzma", so each archive carries a
            // unique name.
            var lzmaFilePath = Path.ChangeExtension(tempFilePath, "log.lzma");
            if (string.IsNullOrEmpty(lzmaFilePath))
            {
                yield break;
            }

            // Waits for compression to finish before the merged source is deleted.
            yield return LZMAFile.CompressAsync(tempFilePath, lzmaFilePath, null);
            try
            {
                FileDelete(tempFilePath);
                FileMove(lzmaFilePath, Path.Combine(_logZipStorePath, Path.GetFileName(lzmaFilePath)));
                DirectoryDelete(tempDir);
                // The log folder is now empty, so rotation numbering can restart at _0 for each
                // severity.
                for (var index = 0; index < _logFileCount.Length; index++)
                {
                    _logFileCount[index] = 0;
                }
            }
            catch (IOException e)
            {
                LogException(e);
            }
        }

        /// <summary>
        /// Each level helper first checks IsShowLog, then writes to the Unity console, which raises
        /// logMessageReceived, then forwards the same text to the in-game console.
        /// </summary>
        private void _Log(object message)
        {
            if (!IsShowLog)
                return;
            Debug.Log(message);
            AddLogInConsole(LogType.Log, message);
        }

        private void _LogWarning(object message)
        {
            if (!IsShowLog)
                return;
            Debug.LogWarning(message);
            AddLogInConsole(LogType.Warning, message);

        }

        private void _LogError(object message)
        {
            if (!IsShowLog)
                return;
            Debug.LogError(message);
            AddLogInConsole(LogType.Error, message);
        }

        /// <summary>
        /// Wrapping the text in an Exception makes Unity report it as LogType.Exception, so it
        /// lands in Exception.log.
        /// </summary>
        private void _LogException(string message)
        {
            if (!IsShowLog)
                return;
            Debug.LogException(new Exception(message));
            AddLogInConsole(LogType.Exception, message);
        }

        #endregion

        #region helper

        /// <summary>
        /// Called by Unity for each log message. It appends the timestamped message and stack trace
        /// to the file for its severity, then rotates that file once it exceeds 1 MiB.
        /// </summary>
        private void OutPutLog(string condition, string stackTrace, LogType type)
        {
            try
            {
                var timeOfCreation = DateTime.Now.ToString(CultureInfo.InvariantCulture);
                var log = string.Format("{0} [{1}] {2}\n{3}\n", timeOfCreation, type.ToString(), condition, stackTrace);
                // Guards the (int)type index into the five-entry path and counter arrays.
                if ((int)type > (int)LogType.Exception)
                    return;
                DirectoryCreate(_logStorePath);
                FileAppendText(_logFilePath[(int)type], log);
                var tempFileInfo = new FileInfo(_logFilePath[(int)type]);
                // 1048576 bytes is 1 MiB; the size is checked after the append, so a file can end
                // slightly over it before rotating.
                if (tempFileInfo.Length > 1048576)
                {
                    // Skips suffixes already taken. With the Error counter at 0 and Error_0.log
                    // present, it advances to 1.
                    while (File.Exists(Path.ChangeExtension(string.Format("{0}_{1}", Path.ChangeExtension(_logFilePath[(int)type], null), _logFileCount[(int)type]), "log")))
                        _logFileCount[(int)type]++;
                    // Path.ChangeExtension(path, null) strips ".log", so Error.log is renamed to
                    // Error_1.log and the counter becomes 2; the next append recreates Error.log.
                    FileMove(_logFilePath[(int)type], Path.ChangeExtension(string.Format("{0}_{1}", Path.ChangeExtension(_logFilePath[(int)type], null), _logFileCount[(int)type]++), "log"));
                }
            }
            catch (IOException e)
            {
                // 写日志失败时不再经日志回调写回文件，避免无限递归
                Application.logMessageReceived -= OutPutLog;
                LogException(e);
                // The handler is added back so later messages are written to file again.
                Application.logMessageReceived += OutPutLog;
            }
        }

        /// <summary>
        /// Does nothing until a console delegate has been set.
        /// </summary>
        private void AddLogInConsole(LogType type, object linkedContent)
        {
            if (_addLogInConsoleDelegate == null)
                return;
            ConsoleLogData consoleLogData;
            consoleLogData.Type = type;
            consoleLogData.ConsoleLog = linkedContent;
            _addLogInConsoleDelegate(consoleLogData);
        }

        /// <summary>
        /// Moves logs into a new GUID-named folder under temporaryCachePath, so new messages can
        /// start a fresh log folder while the old files are archived.
        /// </summary>
        private string MoveLogDirectory()
        {
            try
            {
                var tempDir = Path.Combine(Application.temporaryCachePath, Guid.NewGuid().ToString());
                DirectoryMove(_logStorePath, tempDir);
                return tempDir;
            }
            catch (IOException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Takes the directory that MoveLogDirectory returned; the merged file is written next to
        /// it as "&lt;dir&gt;.log", not inside it.
        /// </summary>
        private string MergeAllLogFileIntoOne(string filePath)
        {
            if (!Directory.Exists(filePath))
                return string.Empty;
            // 按写入时间把移走的日志文件接成一个
            var mergedFilePath = filePath + ".log";
            var files = new DirectoryInfo(filePath).GetFiles("*.log", SearchOption.AllDirectories);
            // Oldest first by last write time, so a rotated file such as Error_0.log comes before
            // the current Error.log.
            Array.Sort(files, (a, b) => a.LastWriteTimeUtc.CompareTo(b.LastWriteTimeUtc));
            foreach (var file in files)
            {
                File.AppendAllText(mergedFilePath, File.ReadAllText(file.FullName));
            }
            return mergedFilePath;
        }

        private void DirectoryCreate(string dirName)
        {
            if (!Directory.Exists(dirName))
            {
                Directory.CreateDirectory(dirName);
            }
        }

        /// <summary>
        /// Copy-then-delete, not a rename. Only files directly in the folder are copied, and an
        /// existing file in the target makes CopyTo throw because overwrite is false.
        /// </summary>
        private void DirectoryMove(string sourceDirName, string destDirName)
        {
            if (!Directory.Exists(sourceDirName))
                return;
            DirectoryCopy(sourceDirName, destDirName);
            DirectoryDelete(sourceDirName);
        }

        private void DirectoryCopy(string sourceDirName, string destDirName)
        {
            if (!Directory.Exists(sourceDirName))
                return;
            var sourceDir = new DirectoryInfo(sourceDirName);
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }
            var sourceFiles = sourceDir.GetFiles();
            foreach (var sourceFile in sourceFiles)
            {
                var destFileName = Path.Combine(destDirName, sourceFile.Name);
                sourceFile.CopyTo(destFileName, false);
            }
        }

        /// <summary>
        /// Deletes only top-level files; Directory.Delete without recursion throws an IOException
        /// if any subfolder remains.
        /// </summary>
        private void DirectoryDelete(string dirName)
        {
            if (!Directory.Exists(dirName))
                return;
            var dir = new DirectoryInfo(dirName);
            var files = dir.GetFiles();
            foreach (var file in files)
            {
                file.Delete();
            }
            Directory.Delete(dirName);
        }

        /// <summary>
        /// Overwrites by deleting any existing target first and creates the target folder when
        /// needed. The move holds the source file's lock so it cannot interleave with an append to
        /// it.
        /// </summary>
        private void FileMove(string sourceFileName, string destFileName)
        {
            if (!File.Exists(sourceFileName))
                return;
            if (File.Exists(destFileName))
            {
                FileDelete(destFileName);
            }
            var destDirName = Path.GetDirectoryName(destFileName);
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }
            var logLocker = GetLogLocker(sourceFileName);
            if (logLocker != null)
            {
                lock (logLocker)
                {
                    File.Move(sourceFileName, destFileName);
                }
            }
            else
            {
                File.Move(sourceFileName, destFileName);
            }
        }

        private void FileDelete(string fileName)
        {
            if (!File.Exists(fileName))
                return;
            var logLocker = GetLogLocker(fileName);
            if (logLocker != null)
            {
                lock (logLocker)
                {
                    File.Delete(fileName);
                }
            }
            else
            {
                File.Delete(fileName);
            }
        }

        private void FileAppendText(string fileName, string content)
        {
            var logLocker = GetLogLocker(fileName);
            if (logLocker != null)
            {
                lock (logLocker)
                {
                    File.AppendAllText(fileName, content);
                }
            }
            else
            {
                File.AppendAllText(fileName, content);
            }
        }


        /// <summary>
        /// Returns a lock only for the five current severity files in the log folder. _logStorePath
        /// ends with '/', so GetDirectoryName gives the folder itself, matching the directory of
        /// files inside it.
        /// </summary>
        private object GetLogLocker(string fileName)
        {
            object locker = null;
            if (!string.Equals(Path.GetDirectoryName(fileName), Path.GetDirectoryName(_logStorePath)))
            {
                return null;
            }
            var name = Path.GetFileName(fileName);
            return _logFileLocker.TryGetValue(name, out locker) ? locker : null;
        }

        /// <summary>
        /// Creates an empty file in the temporary cache named by the current local time to the
        /// second and returns it open; the caller must dispose the stream.
        /// </summary>
        private FileStream GetTempFile()
        {
            var tempFileName = Path.ChangeExtension(DateTime.Now.ToString("yyyyMMddHHmmss"), ".log");
            tempFileName = Path.Combine(Application.temporaryCachePath, tempFileName);
            return new FileInfo(tempFileName).Create();
        }

        /// <summary>
        /// Each UI name is analysed only on its first call; later calls for the same name are
        /// ignored.
        /// </summary>
        public void AddatlasObjList(GameObject item,UIDefine.Name name)
        {
            if (!IsPrintUIStopWatch && !IsPrintSceneStopWatch)
            {
                return;
            }
            if (!_atlasObjList.ContainsKey(name.ToString()))
            {
                _atlasObjList.Add(name.ToString(), item.name);
                GetObjAtlas(item,name);
            }
           
        }

        /// <summary>
        /// Collects the distinct atlases used by the active Image components under the object, logs
        /// and stores the result, and fills the atlas fields of the UI's report entry.
        /// </summary>
        public void GetObjAtlas(GameObject t, UIDefine.Name name)
        {
            GameObject go = t;
            var images = go.GetComponentsInChildren<UnityEngine.UI.Image>();
                List<string> atlasNames = new List<string>();
                foreach (var item in images)
                {
                    if (item.sprite!=null&&!string.IsNullOrEmpty(item.sprite.name))
                    {
                        SpriteId sprite = StringUtils.ToEnum<SpriteId>(item.sprite.name, TypeUtils.GetEnumInvalid<SpriteId>());
                        if (sprite != TypeUtils.GetEnumInvalid<SpriteId>())
                        {
                            TableTemplateSprite spriteTable = ManagerMediator.DataManager.GetTableData<TableTemplateSprite>((int)sprite);
                            if (spriteTable == null)
                            {
                                LogError("找不到图集", sprite);

                            }
                            else
                            {
                                // The atlas name is the third '/'-separated segment of the
                                // resource path, so "a/b/c/d" gives "c"; a path with fewer than
                                // three segments throws IndexOutOfRangeException.
                                string atlasName = spriteTable.AtlasResourcePath.Split('/')[2];
                                if (!atlasNames.Contains(atlasName))
                                {
                                    atlasNames.Add(atlasName);
                                }
                            }
                        }
                    }
                }
                // Each name gets a "+++" prefix, so ["x", "y"] becomes "+++x+++y".
                string atlasStr = string.Empty;
                foreach (var str in atlasNames)
                {
                    atlasStr = atlasStr + "+++" + str;
                }
               
                string logContent = "预设体名字:" + go + "图集数量:" + atlasNames.Count + "图集的名字:" + atlasStr;
                _watchLogList.Add(logContent);

                KeyValuePair<Type, GameObject> pairValue;
            // A missing definition is only reported; the report entry is still written below.
            if (!UIDefine.NameDefineDict.TryGetValue(name, out pairValue))
            {
                LogError(name, "没有定义类型");
            }
            
            StopWatchPrefabPerReport pref = null;
            // The report keeps a reference to the same atlasNames list rather than a copy.
            if (_reports.TryGetValue(name.ToString(), out pref))
            {
                    pref.AtlasNameList = atlasNames;
                    pref.AtlasCount = atlasNames.Count;
                    pref.GameObjectName = t.name;
                
            }
            else
            {
                StopWatchPrefabPerReport perReport = new StopWatchPrefabPerReport() {
                    GameObjectName = t.name,
                    AtlasNameList = atlasNames,
                    AtlasCount = atlasNames.Count
                };
                _reports.Add(name.ToString(), perReport);
            }

            LogWarning(logContent);
            
        }

        /// <summary>
        /// Writes the collected watch lines to watchLog.txt, the per-UI reports to watchLog.csv,
        /// and then any combat FPS samples.
        /// </summary>
        public void outPutStopWatchLog()
        {
            try
            {
                FileUtils.WriteAllLines(PathUtils.CombinePath(_watchLogPath, _watchLogName + ".txt"), _watchLogList.ToArray());
                // Reports the output folder through the error channel.
                LogError("watchLogPath == ", _watchLogPath);
            }
            catch (IOException e)
            {
                LogException(e);
            }
            // A separate try block, so a failed text write does not prevent the CSV write; only
            // IOException is caught here.
            try
            {
                StringBuilder fileContent = new StringBuilder();
                fileContent.AppendLine(StopWatchPrefabPerReport.GetFileHead());
                foreach (var pair in _reports)
                {
                    
                    fileContent.AppendLine(pair.Value.GetFileContent());
                }
                FileUtils.WriteAllText(_watchLogPath +_watchLogName+".csv", fileContent.ToString());

            }
            catch (IOException e)
            {
                LogException(e);
            }


            SaveFpsData();
        }

        /// <summary>
        /// Writes DrawCallList.csv with one tab-separated header followed by every stored row; each
        /// value must be a preformatted string because it is cast directly.
        /// </summary>
        public void outPutDrawCallLog()
        {
          
            try
            {
                StringBuilder fileContent = new StringBuilder();
                var fileHeadInfo = "预设体名字\tsetPassCalls\tTotal DrawCall\tBatch\tStatic Batch DC\tStatic Batch\tDynamicBatch DC\tDynamicBatch\tTri\tVer\tAnimationsCout";
           
                fileContent.AppendLine(fileHeadInfo);
                // Hashtable enumeration has no defined order, so row order in the file is
                // arbitrary.
                var iter = DrawCallList.GetEnumerator();
                while (iter.MoveNext())
                {
                    var entry = iter.Entry;
                    fileContent.AppendLine((string)entry.Value);
                }
                FileUtils.WriteAllText(_watchLogPath + "DrawCallList.csv", fileContent.ToString());
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        /// <summary>
        /// Scans every UI prefab under Resources/Prefabs/UIs. It writes which prefabs use each
        /// sprite to SpriteName.csv and lists table sprites used by none of them in
        /// SpriteNotUse.csv.
        /// </summary>
        public void SpriteCollectionAllData()
        {
            // Starts with every valid sprite from the sprite table; ids found on a prefab are
            // removed, so what remains is unused.
            List<SpriteId> unCheckSpriteIds = new List<SpriteId>();//未检查的asset
            //已有表里所有
            int count = ManagerMediator.DataManager.GetTableRowCount<TableTemplateSprite>();
            for (int i = 0; i < count; i++)
            {
                SpriteId spriteId = StringUtils.ToEnum<SpriteId>(ManagerMediator.DataManager.GetTableDataByLine<TableTemplateSprite>(i).SpriteName, TypeUtils.GetEnumInvalid<SpriteId>());
                if (spriteId != TypeUtils.GetEnumInvalid<SpriteId>())
                {
                    unCheckSpriteIds.Add(spriteId);
                }
            }
            Dictionary<string, List<string>> spriteUserDic = new Dictionary<string, List<string>>();

            //获得资源获得资源列表
            List<string> uiPrefabList = PathUtils.GetFilesInDirectory(PathUtils.GetFullPathFromResourcePath("Prefabs/UIs"), "*.prefab",true);
            // An empty or missing prefab folder aborts before either file is written.
            if (uiPrefabList == null||uiPrefabList.Count<=0)
            {
                LogError("一个预设都没找到");
                return;
            }
            foreach (var uiPrefab in uiPrefabList)
            {
                // Resources.Load needs the path relative to a Resources folder without its
                // extension, so the full file path is converted first.
                GameObject gameObj = UnityEngine.Resources.Load(PathUtils.GetPathWithoutExtension(PathUtils.GetResourcePathFromFullPath(uiPrefab))) as GameObject;

                if (gameObj != null)
                {
                   
                    // Passing true includes Images on inactive objects, unlike GetObjAtlas and
                    // AtlasCollectionAllData.
                    var images = gameObj.GetComponentsInChildren<UnityEngine.UI.Image>(true);
                    for (int i = 0; i < images.Length; i++)
                    {
                        if (images[i].sprite != null && !string.IsNullOrEmpty(images[i].sprite.name))
                        {
                            SpriteId spriteId = StringUtils.ToEnum<SpriteId>(images[i].sprite.name, TypeUtils.GetEnumInvalid<SpriteId>());
                            if (spriteId != TypeUtils.GetEnumInvalid<SpriteId>())
                            {
                                List<string> pathList = null;
                                if (spriteUserDic.TryGetValue(spriteId.ToString(), out pathList))
                                {
                                    if (!pathList.Contains(gameObj.name))
                                    {
                                        pathList.Add(gameObj.name);
                                    }
                                }
                                else
                                {
                                    List<string> newList = new List<string>();
                                    newList.Add(gameObj.name);
                                    pathList = newList;
                                    spriteUserDic.Add(spriteId.ToString(), pathList);
                                }
                                // List.Remove deletes one occurrence; the table loop can add an id
                                // more than once if several rows parse to it.
                                if (unCheckSpriteIds.Contains(spriteId))
                                {
                                    unCheckSpriteIds.Remove(spriteId);
                                }
                              
                                
                            }
                        }
                    }
                }
            }
            StringBuilder fileContent = new StringBuilder();
            fileContent.AppendLine("所属图集\t图片名字\t预设体总数\t预设体名字\t");
           
            foreach (var pair in spriteUserDic)
            {
                SpriteId spriteId = StringUtils.ToEnum<SpriteId>(pair.Key, TypeUtils.GetEnumInvalid<SpriteId>());
                TableTemplateSprite spriteTable = ManagerMediator.DataManager.GetTableData<TableTemplateSprite>((int)spriteId);
                if (spriteTable == null)
                {
                    LogError("找不到图集", spriteId);

                }
                else
                {
                    // Row layout: atlas name, sprite name, prefab count, then each prefab name,
                    // all tab-separated.
                    string atlasName = spriteTable.AtlasResourcePath.Split('/')[2];
                    string tempStr = atlasName + "\t" + pair.Key + "\t" + pair.Value.Count;
                    foreach (var path in pair.Value)
                    {
                        tempStr += "\t" + path;
                    }
                    fileContent.AppendLine(tempStr);
                }
                
                
            }

            FileUtils.WriteAllText(_watchLogPath + "SpriteName.csv", fileContent.ToString());
            fileContent = new StringBuilder();
            if (unCheckSpriteIds.Count>0)
            {
               
                string notInStr = (unCheckSpriteIds.Count+"个尚未使用的图片"+"\t");
                foreach (var test in unCheckSpriteIds)
                {
                    notInStr +=("\n"+test.ToString());
                }
                fileContent.AppendLine(notInStr);
                
            }
            // Written even when every sprite was used, so an older SpriteNotUse.csv is replaced by
            // an empty one.
            FileUtils.WriteAllText(_watchLogPath + "SpriteNotUse.csv", fileContent.ToString());
        }

        /// <summary>
        /// Samples are kept only while PlayCombatStatus is true; each stores the FPS value and the
        /// seconds since combat status was last set to true.
        /// </summary>
        public void AddFPSData(float fps)
        {
            if (PlayCombatStatus)
            {
                _playCombatFpsData.Add(fps);
                _playCombatFpsTime.Add(Time.time - _oldTime);
            }
           
        }
        public bool PlayCombatStatus
        {
            get
            {
                return _PlayCombatStatus;
            }
            // Setting true resets the time baseline every time, even if the status was already
            // true.
            set
            {
                _PlayCombatStatus = value;
                if (_PlayCombatStatus)
                {
                    _oldTime = Time.time;
                }

            }

        }
        /// <summary>
        /// Writes nothing when no samples exist; otherwise it overwrites playCombatFpsData.csv.
        /// </summary>
        public void SaveFpsData()
        {
            if (_playCombatFpsData.Count <= 0)
            {
                return;
            }

            StringBuilder fileContent = new StringBuilder();
            fileContent.Append("本帧时间\t帧率\n");
            // Iterates backwards, so the newest sample is the first data row.
            for (int i = _playCombatFpsData.Count - 1; i > -1; i--)
            {
                fileContent.Append(_playCombatFpsTime[i] + "\t" + _playCombatFpsData[i]+"\n");
            }
            
            FileUtils.WriteAllText(_watchLogPath + "playCombatFpsData.csv", fileContent.ToString());
        }
        /// <summary>
        /// Scans the UI prefabs and writes AtlasName.csv, listing for each atlas how many prefabs
        /// use it and their names.
        /// </summary>
        public void AtlasCollectionAllData()
        {
          
            Dictionary<string, List<string>> atlasDic = new Dictionary<string, List<string>>();

            //获得资源获得资源列表
            List<string> uiPrefabList = PathUtils.GetFilesInDirectory(PathUtils.GetFullPathFromResourcePath("Prefabs/UIs"), "*.prefab", true);
            if (uiPrefabList == null || uiPrefabList.Count <= 0)
            {
                LogError("一个预设都没找到");
                return;
            }
            foreach (var uiPrefab in uiPrefabList)
            {
                GameObject gameObj = UnityEngine.Resources.Load(PathUtils.GetPathWithoutExtension(PathUtils.GetResourcePathFromFullPath(uiPrefab))) as GameObject;

                if (gameObj != null)
                {

                    // Without the includeInactive argument, only Images on active objects in the
                    // loaded prefab are counted.
                    var images = gameObj.GetComponentsInChildren<UnityEngine.UI.Image>();
                    for (int i = 0; i < images.Length; i++)
                    {
                        if (images[i].sprite != null && !string.IsNullOrEmpty(images[i].sprite.name))
                        {
                            SpriteId spriteId = StringUtils.ToEnum<SpriteId>(images[i].sprite.name, TypeUtils.GetEnumInvalid<SpriteId>());
                            if (spriteId != TypeUtils.GetEnumInvalid<SpriteId>())
                            {
                                TableTemplateSprite spriteTable = ManagerMediator.DataManager.GetTableData<TableTemplateSprite>((int)spriteId);
                                if (spriteTable == null)
                                {
                                    LogError("找不到图集", spriteId);

                                }
                                else
                                {
                                    string atlasName = spriteTable.AtlasResourcePath.Split('/')[2];
                                    List<string> pathList = null;
                                    if (atlasDic.TryGetValue(atlasName, out pathList))
                                    {
                                        if (!pathList.Contains(gameObj.name))
                                        {
                                            pathList.Add(gameObj.name);
                                        }
                                    }
                                    else
                                    {
                                        List<string> newList = new List<string>();
                                        newList.Add(gameObj.name);
                                        pathList = newList;
                                        atlasDic.Add(atlasName, pathList);
                                    }




                                }

                            }
                        }
                    }
                }
            }
            StringBuilder fileContent = new StringBuilder();
            fileContent.AppendLine("图片名字\t预设体总数\t预设体名字\t");

            foreach (var pair in atlasDic)
            {

                // Row layout: atlas name, number of distinct prefabs, then each prefab name,
                // tab-separated.
                string tempStr = pair.Key + "\t" +  pair.Value.Count;
                foreach (var path in pair.Value)
                {
                    tempStr += "\t" + path;
                }
                fileContent.AppendLine(tempStr);



            }

            // Overwrites any earlier AtlasName.csv in the log folder.
            FileUtils.WriteAllText(_watchLogPath + "AtlasName.csv", fileContent.ToString());
            
        }
        #endregion
    }
}
