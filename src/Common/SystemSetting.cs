/*
 * Device-wide settings that GameRecord saves under one fixed key: audio, quality, the last
 * account, role summaries per server, and a most-recent-first list of chosen servers from which
 * the current server is resolved against the server list config.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Common
{
    public class SystemSetting : JsonData
    {
        /// <summary>
        /// 进游戏过
        /// </summary>
        public bool EnteredGame;

        /// <summary>
        /// 上次登录的服务器
        /// </summary>
        [SerializeField]
        int _lastServerId;

        public const int MaxServerCount = 12;

        /// <summary>
        /// 上次选的服务区
        /// </summary>
        public List<int> ServerIds;

        public int LastServerId
        {
            get
            {
                // Walks ServerIds from the most recent entry and keeps the first id the server
                // list config still has; e.g. [7, 3] with 7 gone yields 3. If none match, the
                // previous value stays, and 0 falls back to the first configured server, or -1
                // when there is none.
                if (ServerIds != null)
                {
                    foreach (var id in ServerIds)
                    {
                        if (ManagerMediator.ConfigManager.ServerListConfig.ExistId(id))
                        {
                            _lastServerId = id;
                            break;
                        }
                    }
                }

                if (_lastServerId == 0)
                {
                    _lastServerId = GetDefaultServerID();
                }

                return _lastServerId;
            }
        }

        public void SetServerIds(int id)
        {
            if (ServerIds == null)
            {
                ServerIds = new List<int>();
            }

            // Keeps the list unique and capped at MaxServerCount: a known id moves to the front,
            // and with 12 ids stored a new one first evicts the entry ContainerUtils.Last returns.
            if (ServerIds.Contains(id))
            {
                ServerIds.Remove(id);
            }
            else if (ServerIds.Count >= MaxServerCount)
            {
                var last = ContainerUtils.Last(ServerIds);
                ServerIds.Remove(last);
            }

            ServerIds.Insert(0, id);
            UIRedPointManager.Instance.Clear();
        }

        /// <summary>
        /// 画质
        /// </summary>
        public QualityLevel QualityLevel;

        public bool IsMusicOn;      // 音乐开关
        public bool IsSoundEffectOn = true;  // 音效开关

        public string Name;

        public string IdCard;

        public int TodayOnlineTime;

        public long StopTime;

        public long EndTime;

        public int GetDefaultServerID()
        {
            var firstServerConfigInfo = ManagerMediator.ConfigManager.ServerListConfig.GetFirstServer();
            if (firstServerConfigInfo == null)
            {
                // -1 signals that the server list config has no servers.
                return -1;
            }
            return firstServerConfigInfo.Id;
        }

        /// <summary>
        /// 上次登录账户
        /// </summary>
        public string LastAccount = string.Empty;
        /// <summary>
        /// 上上次的服务器
        /// </summary>
        public int PreLastServerId = -1;
        /// <summary>
        /// 本机器所有账号服务器的角色信息
        /// </summary>
        public AccountServerDataSerializableDictionary AccountServerInfoList = new AccountServerDataSerializableDictionary();

        /// <summary>
        /// 是否上传日志到服务器，帐号切换不应该改变这个设置
        /// </summary>
        public bool IsUploadLogFiles = true;

        [Serializable]
        public class AccountServerData
        {
            public string RoleName;
            public string RoleLevel;
            /// <summary>
            /// The second argument becomes RoleLevel, kept as a string.
            /// </summary>
            public AccountServerData(string roleName, string value)
            {
                this.RoleName = roleName;
                this.RoleLevel = value;
            }
        }
    }
}
