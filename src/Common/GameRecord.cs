/*
 * Keeps the game's locally stored settings in three layers: device-wide system settings,
 * per-account settings and per-role settings. Each layer is serialized to JSON and written through
 * PlayerPrefsSystem, a singleton wrapper over Unity's PlayerPrefs. System settings live under a
 * fixed key, the account record under the string held in SystemSetting.LastAccount, and the role
 * record under the decimal text of the role id. Each layer is loaded lazily by its property and
 * saved by its own method, and Save writes all three in system, account, role order. LastAccount
 * must be set before the account is saved, and RoleId must be set before the role can be loaded or
 * saved.
 */
using System;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Common
{
    public class GameRecord
    {
        #region 系统设置

        const string _systemSettingKey = "SystemSetting";
        private SystemSetting _system;
        /// <summary>
        /// Lazily loads on first read; LoadSystem replaces a missing or empty record with a new
        /// SystemSetting, so after loading this is not null.
        /// </summary>
        public SystemSetting System
        {
            get
            {
                if (_system == null)
                {
                    LoadSystem();
                }
                return _system;
            }
        }

        #endregion

        #region 账号设置
        AccountSetting _account;
        public AccountSetting Account
        {
            get
            {
                // Loads the record keyed by the current LastAccount; the _system check keeps this
                // getter from triggering a system load itself.
                if (_account == null && _system != null)
                {
                    LoadAccount(System.LastAccount);
                }

                return _account;
            }
        }
        #endregion

        #region 角色设置

        /// <summary>
        /// -1 means no role is selected; LoadRole and SaveRole both stay away from storage while it
        /// holds -1.
        /// </summary>
        private long _roleId = -1;
        RoleSetting _role;
        public RoleSetting Role
        {
            get
            {
                // With no role id set, LoadRole logs an error and leaves a fresh RoleSetting here,
                // so callers get an empty role rather than null.
                if (_role == null)
                    LoadRole();
                return _role;
            }
        }

        public long RoleId
        {
            get
            {
                return _roleId;
            }
            set
            {
                _roleId = value;
                // Reloads at once from the new id's record and replaces the cached role, so
                // unsaved changes to the previous role are dropped unless SaveRole runs first.
                LoadRole();
            }
        }

        #endregion

        public GameRecord()
        {


            // Only system settings are read up front; account and role load on first access.
            Load();
        }

        private void Load()
        {
            // 自定义加载部分
            LoadSystem();
        }

        public void SaveAccountInfo(string account, string password)
        {
            // Keeps the current account's channel and SDK data; reading Account here first loads
            // the stored account record if none is cached.
            SaveAccountInfo(account, password, Account.LastChannel, Account.SDKData);
        }

        public void SaveAccountInfo(string account, string password, string channelID, SDKData sDKData)
        {
            // An empty account name returns before anything is changed or saved.
            if (string.IsNullOrEmpty(account))
            {
                return;
            }

            if (_system == null)
            {
                LoadSystem();
            }

            // LastAccount is updated first because SaveAccount uses it as the storage key, and the
            // cached account is dropped so the new account's record is loaded below.
            if (System.LastAccount != account)
            {
                this.System.LastAccount = account;
                _account = null;
                if (_role != null)
                {
                    // Reloads from storage with the unchanged RoleId, discarding in-memory role
                    // edits.
                    LoadRole();
                }
                UIRedPointManager.Instance.Clear();
            }

            if (_account == null)
            {
                LoadAccount(account);
            }

            // The new credentials overwrite the loaded record; Save then persists system, account
            // and role together.
            _account.LastPassword = password;
            _account.LastChannel = channelID;
            _account.SDKData = sDKData;


            Save();
        }

        public void Save()
        {
            // System is written first, and each save method skips its layer when it has nothing
            // valid to write.
            SaveSystem();
            SaveAccount();
            SaveRole();
        }

        //System
        public void LoadSystem()
        {
            var json = Load(_systemSettingKey);
            // A missing key reads back as an empty string, which falls through to a new default
            // SystemSetting.
            _system = string.IsNullOrEmpty(json) ? null : JsonUtil.ImportFromJsonContent(json, typeof(SystemSetting)) as SystemSetting;
            _system = _system ?? new SystemSetting();
        }

        public void SaveSystem()
        {
            if (_system == null)
            {
                return;
            }

            Save(_systemSettingKey, JsonUtil.ToJson(_system));
        }
        //User
        public void LoadAccount(string account)
        {
            // Any account string works as a key, including one never stored, which yields a new
            // empty AccountSetting.
            var json = Load(account);
            _account = string.IsNullOrEmpty(json) ? null : JsonUtil.ImportFromJsonContent(json, typeof(AccountSetting)) as AccountSetting;
            _account = _account ?? new AccountSetting();
        }

        public void SaveAccount()
        {
            // Skipped when there is no account object or no LastAccount to use as its key.
            if (_account == null || _system == null || string.IsNullOrEmpty(_system.LastAccount))
            {
                return;
            }
            Save(_system.LastAccount, JsonUtil.ToJson(_account));
        }

        private void LoadRole()
        {
            if (_role == null)
            {
                _role = new RoleSetting();
            }

            // When the id is -1, the fresh RoleSetting created above stays in place after the
            // error is logged.
            if (_roleId == -1)
            {
                LogManager.LogError("LoadRole _roleId is invalid!");
                return;
            }

            // The role id's decimal text is the key, e.g. role 10025 is stored under "10025".
            var json = Load(_roleId.ToString());
            if (!string.IsNullOrEmpty(json))
                _role = JsonUtil.ImportFromJsonContent(json, typeof(RoleSetting)) as RoleSetting;
            else
            {
                _role = new RoleSetting();
            }
        }

        public void SaveRole()
        {
            if (_roleId == -1)
            {
                // Save calls this on every account save, which can happen before RoleId is set, so
                // this is logged rather than raised as an error.
                LogManager.Log("SaveRole _roleId is invalid!（可能调用时机太早）");
                return;
            }

            if (_role == null)
            {
                return;
            }

            Save(_roleId.ToString(), JsonUtil.ToJson(_role));
        }

        string Load(string key)
        {
            // GetString defaults to an empty string, so an absent key reads as empty rather than
            // null.
            return PlayerPrefsSystem.Instance.GetString(key);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sKey">Key</param>
        /// <param name="sValue">数据</param>
        void Save(string sKey, string sValue)
        {
            // SetString saves immediately by default, so each layer written by Save triggers its
            // own PlayerPrefs.Save.
            PlayerPrefsSystem.Instance.SetString(sKey, sValue);
        }

        /// <summary>
        /// 如果服务器列表中含有当前玩家登录对应的服务器Id，更新对应的用户信息
        /// 没有的话新加一条记录
        /// </summary>
        /// <param name="lastServerId"></param>
        /// <param name="playerName"></param>
        /// <param name="playerLevel"></param>
        public void SetSystemSettingPlayerInfo(int lastServerId, string playerName = "", string playerLevel = "")
        {
            // Upserts the role name and level shown for a server; because the defaults are empty
            // strings, calling SetSystemSettingPlayerInfo(3) on an existing entry blanks its name
            // and level.
            if (ManagerMediator.GameRecord.System.AccountServerInfoList.ContainsKey(lastServerId))
            {
                ManagerMediator.GameRecord.System.AccountServerInfoList[lastServerId].RoleName = playerName;
                ManagerMediator.GameRecord.System.AccountServerInfoList[lastServerId].RoleLevel = playerLevel;
            }
            else
            {
                ManagerMediator.GameRecord.System.AccountServerInfoList.Add(lastServerId, new SystemSetting.AccountServerData(playerName, playerLevel));
            }
            // Persists only the system layer, right away.
            SaveSystem();
        }
    }

    /// <summary>
    /// Singleton over Unity PlayerPrefs; its typed setters write to disk at once unless told not
    /// to, and its array helpers spread an array over one key per index.
    /// </summary>
    public class PlayerPrefsSystem : Singleton<PlayerPrefsSystem>
    {
        public void Clear()
        {
            PlayerPrefs.DeleteAll();
        }

        public void Save()
        {
            PlayerPrefs.Save();
        }
        
        public void DeletePref(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }

        public bool HasPref(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public void SetInt(string key, int value, bool isSaveImmediately = true)
        {
            this.SetValue<int>(key, value, isSaveImmediately);
        }

        /// <summary>
        /// A missing key reads as -1 unless another default is given.
        /// </summary>
        public int GetInt(string key, int defaultValue = -1)
        {
            return this.GetValue<int>(key, defaultValue);
        }

        public void SetFloat(string key, float value, bool isSaveImmediately = true)
        {
            this.SetValue<float>(key, value, isSaveImmediately);
        }

        public float GetFloat(string key, float defaultValue = 0.0f)
        {
            return this.GetValue<float>(key, defaultValue);
        }

        public void SetString(string key, string value, bool isSaveImmediately = true)
        {
            this.SetValue<string>(key, value, isSaveImmediately);
        }

        public string GetString(string key, string defaultValue = "")
        {
            return (string)this.GetValue<string>(key, defaultValue);
        }

        public void SetValueList(string key, int[] value, bool isSaveImmediately = true)
        {
            this.SetValueArray<int>(key, value, isSaveImmediately);
        }

        public int[] GetValueList(string key, int count, int defaultValue = -1)
        {
            return this.GetValueArray<int>(key, count, defaultValue);
        }

        public void SetValueList(string key, float[] value, bool isSaveImmediately = true)
        {
            this.SetValueArray<float>(key, value, isSaveImmediately);
        }

        public float[] GetValueList(string key, int count, float defaultValue = 0.0f)
        {
            return this.GetValueArray<float>(key, count, defaultValue);
        }

        public void SetValueList(string key, string[] value, bool isSaveImmediately = true)
        {
            this.SetValueArray<string>(key, value, isSaveImmediately);
        }

        public string[] GetValueList(string key, int count, string defaultValue = "")
        {
            return this.GetValueArray<string>(key, count, defaultValue);
        }

        void SetValue<T>(string key, T value, bool isSaveImmediately = true)
        {
            // The runtime type of value chooses the PlayerPrefs setter, so value must not be null;
            // a type other than int, float or string writes nothing but still saves when asked.
            Type type = value.GetType();
            if (typeof(int) == type)
            {
                PlayerPrefs.SetInt(key, (int)(object)value);
            }
            else if (typeof(float) == type)
            {
                PlayerPrefs.SetFloat(key, (float)(object)value);
            }
            else if (typeof(string) == type)
            {
                PlayerPrefs.SetString(key, (string)(object)value);
            }

            if (isSaveImmediately)
            {
                this.Save();
            }
        }

        T GetValue<T>(string key, T defaultValue)
        {
            object result = defaultValue;
            // The default's runtime type chooses the PlayerPrefs getter, and any other type
            // returns the default unchanged.
            Type type = defaultValue.GetType();
            if (typeof(int) == type)
            {
                result = PlayerPrefs.GetInt(key, (int)(object)defaultValue);
            }
            else if (typeof(float) == type)
            {
                result = PlayerPrefs.GetFloat(key, (float)(object)defaultValue);
            }
            else if (typeof(string) == type)
            {
                result = PlayerPrefs.GetString(key, (string)(object)defaultValue);
            }

            return (T)result;
        }

        void SetValueArray<T>(string key, T[] value, bool isSaveImmediately = true)
        {
            if (value == null)
            {
                return;
            }
            for (int i = 0; i < value.Length; ++i)
            {
                // Elements go to key plus index, e.g. "scores" with three items writes "scores0",
                // "scores1" and "scores2"; each write defers saving so the whole array costs one
                // Save, and a shorter later array leaves higher-index keys in place.
                this.SetValue(key + i.ToString(), value[i], false);
            }

            if (isSaveImmediately)
            {
                this.Save();
            }
        }

        T[] GetValueArray<T>(string key, int count, T defaultValue)
        {
            // Length is not stored, so the caller supplies count; zero or negative returns null,
            // and indexes never written come back as defaultValue.
            if (count <= 0)
            {
                return null;
            }
            T[] result = new T[count];
            for (int i = 0; i < count; ++i)
            {
                result[i] = this.GetValue(key + i.ToString(), defaultValue);
            }
            return result;
        }
    }
}
