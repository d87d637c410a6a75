/*
 * Maps the running app's package name to a per-package AppInfo record and exposes typed getters
 * over it. Init builds a static dictionary from the serialized _appMap list, keyed by BundleID.
 * The per-package getters read the package name from NativeCodeGlobalInterface, trim it and look
 * it up. Most of them fall back to a freshly built default record through GetAppOrDefault, while
 * GetAppVersion and IsForceUpdate handle an unlisted package on their own. Init has to run before
 * any lookup, because ExistBundleID reads the dictionary without building it.
 */
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.nativecode;

namespace com.bribevex.Common
{
    /// <summary>
    /// 应用信息配置
    /// </summary>
    [System.Serializable]
    public class AppInfoConfig : JsonData
    {
        /// <summary>
        /// 应用项
        /// </summary>
        [System.Serializable]
        public class AppInfo
        {
            /// <summary>
            /// Every setting is kept as a string, including numbers and flags; getters convert
            /// them, with StringUtils.ToInt for counts and times and a comparison with "1" or "0"
            /// for flags.
            /// </summary>
            public string BundleID;
            public string FValue;
            public string ForceUpdate;
            public string ID;
            public string Version;
            public string DebugVersion;
            public string NextVersion;
            public string NextVersions;
            public string DownloadUrl;
            public string DownloadInfo;
            public string IsQuick;
            public string List;
            public string ShowRate;
            public string TiliTime;
            public string RedTime;
            public string MaxTiLiCount;
            public string Turn;
            public string IOSScore;

            /// <summary>
            /// Fills the record with the fallback values that GetAppOrDefault hands out for
            /// packages missing from _appMap.
            /// </summary>
            public void initDefaultData()
            {
                BundleID = "cn.word.idiom";
                FValue = "1";
                ForceUpdate = "0";
                ID = "5692";
                Version = "1.0.0";
                DebugVersion = "1.0.0";
                NextVersion = "1.0.1";
                // These are empty strings rather than null, so the Trim calls in
                // GetAppNextVersions and the other getters also work on a default record.
                NextVersions = "";
                DownloadUrl = "";
                DownloadInfo = "";
                IsQuick = "0";
                List = "";
                ShowRate = "3";
                TiliTime = "120";
                RedTime = "60";
                MaxTiLiCount = "10";
                Turn = "0";
                IOSScore = "0";
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            TouchDict();
        }

        /// <summary>
        /// 检查加载字典
        /// </summary>
        void TouchDict()
        {
            // The dictionary is built only once. Because it is static, once any instance has built
            // it, later Init calls on this or any other instance return here. A null _appMap
            // leaves it unbuilt.
            if (_bundleIDInfoDict != null || _appMap == null)
            {
                return;
            }

            // Capacity is the list size. A record whose BundleID was already added is skipped, so
            // with two records for one package the first in the list wins.
            _bundleIDInfoDict = new Dictionary<string, AppInfo>(_appMap.Count);
            foreach (AppInfo info in _appMap)
            {
                if (!ExistBundleID(info.BundleID))
                {
                    _bundleIDInfoDict.Add(info.BundleID, info);
                }
            }
        }

        #region 属性

        [SerializeField]
        private List<AppInfo> _appMap;
        /// <summary>
        /// This is static, so every AppInfoConfig instance shares the lookup built by whichever
        /// instance ran Init first.
        /// </summary>
        private static IDictionary<string, AppInfo> _bundleIDInfoDict;
        public string CDNServerBaseURL;
        public string DownloadServerBaseURL;
        public string DownloadServerTrueURL;
        public string ServerBaseURL;

        /// <summary>
        /// Reads _bundleIDInfoDict directly, so it depends on Init having built it.
        /// </summary>
        public bool ExistBundleID(string bundleID)
        {
            return _bundleIDInfoDict.ContainsKey(bundleID);
        }

        /// <summary>
        /// For an unknown package this logs an error and returns null. Callers that need a usable
        /// record go through GetAppOrDefault instead.
        /// </summary>
        public AppInfo GetAppByBundleID(string bundleID)
        {
            if (!ExistBundleID(bundleID))
            {
                LogManager.LogError("bundleID is not found, ", bundleID);
                return null;
            }

            return _bundleIDInfoDict[bundleID];
        }

        AppInfo GetAppOrDefault(string bundleID)
        {
            // The lookup logs its error first, so each getter call for an unlisted package logs
            // once before falling back.
            var app = GetAppByBundleID(bundleID);
            if (app == null)
            {
                // 不在列表里的包用默认的应用信息
                app = new AppInfo();
                // A new default record is built on every call; it is neither cached nor added to
                // the dictionary.
                app.initDefaultData();
            }
            return app;
        }

        public string GetAppFValue()
        {
            var bundleID = NativeCodeGlobalInterface.GetPackageName();
            // Both the package name before the lookup and the returned value are trimmed.
            return (GetAppOrDefault(bundleID.Trim())).FValue.Trim();
        }

        public int GetAppVersion()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            AppInfo app = (GetAppByBundleID(bundleID.Trim()));
            // Unlike most getters this does not fall back to the default "1.0.0"; for an unlisted
            // package it passes null to Version.GetVersionNum.
            if (app == null) return Version.GetVersionNum(null);
            else return Version.GetVersionNum(app.Version);
        }

        public string GetAppDownloadUrl()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            return (GetAppOrDefault(bundleID.Trim())).DownloadUrl;
        }

        public string GetAppDownloadInfo()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            return (GetAppOrDefault(bundleID.Trim())).DownloadInfo;
        }

        public string GetAppServerList()
        {
            return "serverlist";
        }

        public int GetAppAdRate()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + bundleID);
            AppInfo app = (GetAppOrDefault(bundleID.Trim()));
            Debug.Log(app);
            Debug.Log(app.ShowRate);
            // For an unlisted package this converts the default "3". TiliTime, MaxTiLiCount and
            // RedTime below follow the same path, with defaults "120", "10" and "60".
            return StringUtils.ToInt(app.ShowRate);
        }

        public int GetAppTiliTime()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + bundleID);
            AppInfo app = (GetAppOrDefault(bundleID.Trim()));
            Debug.Log(app);
            Debug.Log(app.TiliTime);
            return StringUtils.ToInt(app.TiliTime);
        }

        public int GetAppMaxTiliCount()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + bundleID);
            AppInfo app = (GetAppOrDefault(bundleID.Trim()));
            Debug.Log(app);
            Debug.Log(app.MaxTiLiCount);
            return StringUtils.ToInt(app.MaxTiLiCount);
        }

        public int GetAppRedTime()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + bundleID);
            AppInfo app = (GetAppOrDefault(bundleID.Trim()));
            Debug.Log(app);
            Debug.Log(app.RedTime);
            return StringUtils.ToInt(app.RedTime);
        }

        public string GetAppDebugVersion()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppDebugVersion:packageName:" + bundleID);
            return (GetAppOrDefault(bundleID.Trim())).DebugVersion.Trim();
        }

        public string GetAppNextVersion()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            return (GetAppOrDefault(bundleID.Trim())).NextVersion.Trim();
        }

        public string GetAppNextVersions()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            return (GetAppOrDefault(bundleID.Trim())).NextVersions.Trim();
        }

        public bool GetAppIsTurn()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            // Only the exact value "1" after trimming gives true, so "0", "yes" or "" all give
            // false; IOSScore and IsQuick below work the same way.
            return (GetAppOrDefault(bundleID.Trim())).Turn.Trim() == "1";
        }

        public bool GetAppIsIOSScore()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            return (GetAppOrDefault(bundleID.Trim())).IOSScore.Trim() == "1";
        }

        public bool GetAppIsQuick()
        {
            var bundleID = NativeCodeGlobalInterface.GetPackageName();
            return (GetAppOrDefault(bundleID.Trim())).IsQuick.Trim() == "1";
        }

        public bool IsForceUpdate()
        {
            var bundleID = NativeCodeGlobalInterface.GetPackageName();
            AppInfo app = (GetAppByBundleID(bundleID.Trim()));
            // An unlisted package never forces an update. For a listed one, any value except "0"
            // counts as forced, so "2" gives true.
            if (app == null) return false;
            else return app.ForceUpdate.Trim() != "0";
        }

        public bool IsNextVersion()
        {
            // The next-version values are read through ConfigManager.AppInfoConfig, not through
            // this instance.
            string currVersion = Version.GetAndroidAppVersion();
            string nextVersion = ConfigManager.AppInfoConfig.GetAppNextVersion();
            string nexts = ConfigManager.AppInfoConfig.GetAppNextVersions();

            bool f = false;
            // A match comes either from equality with NextVersion or from NextVersions containing
            // the current version string. For example, current "1.0.3" with NextVersions
            // "1.0.2,1.0.3" gives true.
            if (currVersion.Equals(nextVersion)) f = true;
            else if (nexts.Contains(currVersion)) f = true;

            LogManager.LogWarning("next version : " + nextVersion + ", nexts : " + nexts + ", f : " + f);
            return f;
        }

        /// <summary>
        /// Static. It compares the untrimmed package name against three fixed package IDs and does
        /// not use the dictionary.
        /// </summary>
        public static bool isLBWan()
        {
            var bundleID = NativeCodeGlobalInterface.GetPackageName();
            if ("com.garnerix.youcheng".Equals(bundleID) 
                || "com.garnerix.xuanzang".Equals(bundleID)
                || "com.garnerix.lbw".Equals(bundleID))
                return true;
            return false;
        }

        public bool IsUpdateByBrowser()
        {
            // True when the package is one of those three IDs or its record's IsQuick is "1"; a
            // match on the first check skips the second lookup.
            return isLBWan() || GetAppIsQuick();
        }
        #endregion
    }
}
