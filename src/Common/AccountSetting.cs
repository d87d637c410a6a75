using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 账号设置：以账号名保存
    /// </summary>
    public class AccountSetting : JsonData
    {
        /// <summary>
        /// Saved under the account name, together with the last channel and the SDK result.
        /// </summary>
        public string LastPassword;

        public string LastChannel;

        /// <summary>
        /// Same SDKData type that OnSDKCallBack stores on LoginModel.
        /// </summary>
        public SDKData SDKData;
    }

    /// <summary>
    /// 服务器 Id => 该服务器上的角色信息
    /// </summary>
    [Serializable]
    public class AccountServerDataSerializableDictionary : SerializableDictionary<int, SystemSetting.AccountServerData>
    {
    }

    /// <summary>
    /// 典故模板 Id => 收集进度
    /// </summary>
    [Serializable]
    public class IdiomDianGuCollectionSerializableDictionary : SerializableDictionary<int, RoleSetting.IdiomDianGuData>
    {
    }

    /// <summary>
    /// 画质
    /// </summary>
    public enum QualityLevel
    {
    }
}
