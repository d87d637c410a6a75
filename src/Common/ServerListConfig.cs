/*
 * Holds a deserialized list of servers and server groups, sorts the servers and builds lookup
 * tables from them, and decides which servers and groups are visible. Visibility depends on three
 * inputs: the app's next-version flag, the SDK debug flag and the package name. Init must run once
 * after deserialization, because the Id, Index and group lookups read dictionaries that TouchDict
 * builds. AllShowInfos and AllGroupServerDic reuse one cached list or dictionary and clear and
 * refill it on every read, so a result taken earlier changes when the property is read again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.bribevex.ChannelSDK;
using com.bribevex.nativecode;
using UnityEngine;

namespace com.bribevex.Common
{
    #region  ServerListBean

    [System.Serializable]
    public class ServerListConfig : JsonData
    {
        /// <summary>
        /// State value a server must have to be shown while the app reports the next version.
        /// </summary>
        public static int NextState = 2;
        [UnityEngine.SerializeField]
        private List<ServerInfo> _infos;

        [UnityEngine.SerializeField]
        private List<GroupInfo> _groups;

        /// <summary>
        /// Stays null until TouchDict runs, and TouchDict uses that null as its "not built yet"
        /// check.
        /// </summary>
        private IDictionary<int, ServerInfo> _indexInfoDict;
        /// <summary>
        /// For duplicate Ids only the first server after sorting is kept, meaning the one with the
        /// highest Weight and then the lowest Index.
        /// </summary>
        private IDictionary<int, ServerInfo> _idInfoDict;


        /// <summary>
        /// Built by TouchDict with one empty list per distinct group Id; stays null when _groups is
        /// null.
        /// </summary>
        private Dictionary<int, List<ServerInfo>> _groupServerDic;
        private IDictionary<int, GroupInfo> _idGroupDict;


        private List<ServerInfo> _allShowInfos;
        /// <summary>
        /// Public field that the AllGroupServerDic getter clears and refills on each read.
        /// </summary>
        public Dictionary<int, List<ServerInfo>> AllGroupServerInfoDic;
        public List<ServerInfo> AllShowInfos
        {
            // The visible servers come out in _infos order, which after Init is the
            // weight-then-index sort.
            get
            {
                if (_allShowInfos != null)
                {
                    _allShowInfos.Clear();
                }
                else
                {
                    _allShowInfos = new List<ServerInfo>();
                }
                foreach (ServerInfo info in _infos)
                {
                    if (IsShowServerInfo(info))
                    {
                        _allShowInfos.Add(info);
                    }
                }
                return _allShowInfos;
            }
        }

        /// <summary>
        /// Example: with next version off, debug off and another package, a server with IsShow 0 is
        /// hidden and one with IsShow 1 is shown; with next version on, only State == NextState (2)
        /// counts, whatever IsShow is.
        /// </summary>
        public bool IsShowServerInfo(ServerInfo serverInfo)
        {
            if (serverInfo == null)
            {
                return false;
            }
            bool isNextVersion = ConfigManager.AppInfoConfig.IsNextVersion();
            bool isShow = false;
            bool isDebug = false;
            isDebug = AllSDKManager.IsDebug;
            // For this one package name every non-null server is shown, whatever the version and
            // debug flags are.
            if (!"cn.word.idiom".Equals(NativeCodeGlobalInterface.GetPackageName()))
            {
                if (isNextVersion)
                {
                    isShow = isNextVersion && (serverInfo.State == ServerListConfig.NextState);
                }
                else if (isDebug)
                {
                    isShow = true;
                }
                else
                {
                    isShow = (serverInfo.IsShow == 1);
                }
            }
            else
            {
                //国际第三个游戏是广西，所以这里要判断包名来特殊处理
                isShow = true;
            }

            return isShow;
        }


        /// <summary>
        /// Group Ids with special meaning in IsShowGroupInfo: 1001 is the only group shown in
        /// next-version mode, and normal mode hides both 1001 and 1000.
        /// </summary>
        public static int NextGroupIndex = 1001;
        public static int CsIndex = 1000;
        /// <summary>
        /// Returns null and logs a warning both for an unknown Id and for a known but hidden
        /// server.
        /// </summary>
        public ServerInfo GetServerById(int id)
        {
            if (!ExistId(id))
            {
                LogManager.LogWarning(
                    "GetServerById _idInfoDict  not id , ", id);
                return null;
            }

            return _idInfoDict[id];
        }

        /// <summary>
        /// Because of the sort, the result is the visible server with the highest Weight, or null
        /// when none is visible.
        /// </summary>
        public ServerInfo GetFirstServer()
        {
            List<ServerInfo> list = this.AllShowInfos;

            if ((list != null) && (list.Count > 0))
            {
                return list[0];
            }

            return null;
        }

        public ServerInfo GetShowServerInfo(int serverId)
        {
            // Example: with a hidden or unknown serverId, GetServerById returns null, so the
            // caller gets the top visible server.
            return GetServerById(serverId) ?? GetFirstServer();
        }

        public bool ExistIndex(int index)
        {
            // Like ExistId, this needs Init to have built the dictionary first.
            return (this._indexInfoDict.ContainsKey(index)) && IsShowServerInfo(this._indexInfoDict[index]);
        }

        public bool ExistId(int id)
        {
            return (this._idInfoDict.ContainsKey(id)) && IsShowServerInfo(this._idInfoDict[id]);
        }

        public void Init()
        {
            this.TouchDict();
        }

        private void TouchDict()
        {
            // Returns early if the tables are already built or there is nothing to build, so
            // repeated Init calls neither re-sort nor rebuild.
            if (this._indexInfoDict != null || this._infos == null)
            {
                return;
            }

            // 按权重从大到小、索引从小到大排序
            this._infos.Sort((ServerInfo a, ServerInfo b) =>
            {
                // Example: servers with (Weight, Index) of (5,3), (9,2), (5,1) sort as (9,2),
                // (5,1), (5,3).
                if (a.Weight != b.Weight)
                {
                    return b.Weight.CompareTo(a.Weight);
                }

                return a.Index.CompareTo(b.Index);
            });

            this._indexInfoDict = new Dictionary<int, ServerInfo>();
            this._idInfoDict = new Dictionary<int, ServerInfo>();

            foreach (ServerInfo info in this._infos)
            {
                // A duplicate Index or Id is skipped silently, so the earlier server in sort order
                // wins.
                if (!this._indexInfoDict.ContainsKey(info.Index))
                {
                    _indexInfoDict.Add(info.Index, info);
                }

                if (!this._idInfoDict.ContainsKey(info.Id))
                {
                    _idInfoDict.Add(info.Id, info);
                }
            }

            // If there are no groups, both group dictionaries stay null, and GetGroupInfoById
            // depends on them.
            if (this._groups != null)
            {
                _groupServerDic = new Dictionary<int, List<ServerInfo>>();
                _idGroupDict = new Dictionary<int, GroupInfo>();

                foreach (GroupInfo info in this._groups)
                {
                    if (!_groupServerDic.ContainsKey(info.Id))
                    {
                        _groupServerDic.Add(info.Id, new List<ServerInfo>());
                    }

                    if (!_idGroupDict.ContainsKey(info.Id))
                    {
                        _idGroupDict.Add(info.Id, info);
                    }
                }
            }
        }
        /// <summary>
        /// Returns null with a warning when the group Id is unknown or IsShowGroupInfo hides it.
        /// </summary>
        public GroupInfo GetGroupInfoById(int id)
        {
            if (!this._idGroupDict.ContainsKey(id) || !IsShowGroupInfo(id))
            {
                LogManager.LogWarning(
                    "GetGroupInfoByIndex _idGroupDict  not id , ", id);
                return null;
            }

            return this._idGroupDict[id];
        }

        /// <summary>
        /// Maps each group Id to its visible servers in sorted order, and also collects the Hot ==
        /// 0 servers under TuiJianIndex.
        /// </summary>
        public Dictionary<int, List<ServerInfo>> AllGroupServerDic
        {
            get
            {
                if (AllGroupServerInfoDic != null)
                {
                    AllGroupServerInfoDic.Clear();
                }
                else
                {
                    AllGroupServerInfoDic = new Dictionary<int, List<ServerInfo>>();
                }

                for (int i = 0; i < _groups.Count; i++)
                {
                    GroupInfo group = _groups[i];
                    // The position in _groups decides this, not the group Id, so the first two
                    // serialized groups always get a key even if they would be hidden.
                    if (i < 2)//推荐  最近
                    {
                        // Duplicate group Ids in _groups make Add throw, because there is no
                        // ContainsKey check here.
                        AllGroupServerInfoDic.Add(group.Id, new List<ServerInfo>());
                    }
                    else if (IsShowGroupInfo(group.Id))
                    {
                        AllGroupServerInfoDic.Add(group.Id, new List<ServerInfo>());
                    }
                }


                foreach (ServerInfo info in _infos)
                {
                    if (IsShowServerInfo(info))
                    {
                        // If a visible server's Group has no key yet, because the group is unknown
                        // or hidden, a list is still created for it after the warning.
                        if (AllGroupServerInfoDic.ContainsKey(info.Group))
                        {
                            AllGroupServerInfoDic[info.Group].Add(info);
                        }
                        else
                        {
                            LogManager.LogWarning("_allGroupServerDic not have : " + info.Group);
                            AllGroupServerInfoDic.Add(info.Group, new List<ServerInfo> { info });
                        }

                        // A server can appear twice: once under its own group and once under the
                        // TuiJianIndex key (2001), which is created here if the groups did not
                        // supply it.
                        if (info.Hot == 0)//打开推荐状态
                        {
                            if (!AllGroupServerInfoDic.ContainsKey(TuiJianIndex))
                            {
                                AllGroupServerInfoDic.Add(TuiJianIndex,
                                    new List<ServerListConfig.ServerInfo>());
                            }
                            AllGroupServerInfoDic[TuiJianIndex].Add(info);
                        }
                    }

                }
                return AllGroupServerInfoDic;
            }
        }
        /// <summary>
        /// The argument is a group Id. Example: with normal mode and another package, 1000 and 1001
        /// are hidden and every other Id is shown; -1 is never shown.
        /// </summary>
        public bool IsShowGroupInfo(int index)
        {

            if (index == -1)
            {
                return false;
            }
            bool isNextVersion = ConfigManager.AppInfoConfig.IsNextVersion();
            bool isShow = false;
            bool isDebug = false;
            isDebug = AllSDKManager.IsDebug;
            if (!"cn.word.idiom".Equals(NativeCodeGlobalInterface.GetPackageName()))
            {

                if (isNextVersion)
                {
                    isShow = isNextVersion && index == NextGroupIndex;
                }
                else if (isDebug)
                {
                    isShow = true;
                }
                else
                {
                    isShow = (index != NextGroupIndex) && (index != CsIndex);
                }
            }
            else
            {
                //国际第三个游戏是广西，所以这里要判断包名来特殊处理
                isShow = true;
            }
            return isShow;
        }
        /// <summary>
        /// Key under which AllGroupServerDic gathers the servers with Hot == 0.
        /// </summary>
        public static int TuiJianIndex = 2001;
        public static int ZuiJinIndex = 2000;
        [System.Serializable]
        public class ServerInfo
        {
            public int Index; //索引  列表中的索引  索引只是用来排序  没有具体的数值上的意义
            public string Name;//服务器名称
            public int Id;// 服务器Id  唯一的Id 服务器通过Id来拉取  是分组的重要依据
            public int ToId;//迁移后的serverId
            public string IP;//IP
            public int Port;//端口号
            public int Zone;//zone号
            public int Weight; //权重大小   权重越大  在服务器列表中的排名越靠前
            /// <summary>
            /// The visibility check compares this with NextState (2) only in next-version mode.
            /// </summary>
            public int State; //3 应该是测试服  1正式服
            /// <summary>
            /// A value of 0 puts the server in the TuiJianIndex list as well.
            /// </summary>
            public int Hot; //推荐字段
            /// <summary>
            /// Read only when neither next-version mode, debug mode nor the special package name
            /// applies.
            /// </summary>
            public int IsShow; //是否展示  1 展示 0 不展示
            public string AfficheName;//需要显示的图片名字
            public int Group;//所属于的分组
        }

        [System.Serializable]
        public class GroupInfo
        {
            /// <summary>
            /// Matched against ServerInfo.Group when servers are bucketed by group.
            /// </summary>
            public int Id;
            public string Name;
        }
    }
    #endregion  

}
