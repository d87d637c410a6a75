/*
 * Loads JSON configs from Resources/Configs, one file per config class and named after it. Init
 * fills the instance configs, then calls ServerListConfig.Init, which works on the list just
 * loaded. Load never returns null: a missing file logs an error, and a failed or mismatched parse
 * falls back to a new default instance, so callers see default fields. Init does not set the
 * static AppInfoConfig.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// Json 配置：Resources/Configs 下与配置类同名的文件
    /// </summary>
    public class ConfigManager
    {
        public static AppInfoConfig AppInfoConfig { get; set; }

        public IdiomConstantsConfig IdiomConstantsConfig { get; private set; }

        public GameConstantsConfig GameConstantsConfig { get; private set; }

        public ClientConfig ClientConfig { get; private set; }

        public ChannelConfig ChannelConfig { get; private set; }

        public ServerListConfig ServerListConfig { get; private set; }

        public void Init()
        {
            IdiomConstantsConfig = Load<IdiomConstantsConfig>();
            GameConstantsConfig = Load<GameConstantsConfig>();
            ClientConfig = Load<ClientConfig>();
            ChannelConfig = Load<ChannelConfig>();
            ServerListConfig = Load<ServerListConfig>();
            ServerListConfig.Init();
        }

        public static T Load<T>() where T : JsonData, new()
        {
            var textAsset = Resources.Load<TextAsset>("Configs/" + typeof(T).Name);
            if (null == textAsset)
            {
                LogManager.LogError("config[", typeof(T).Name, "] not found");
                return new T();
            }

            return JsonUtil.ImportFromJsonContent(textAsset.text, typeof(T)) as T ?? new T();
        }
    }
}
