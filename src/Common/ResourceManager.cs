/*
 * Startup coroutine that downloads the app info from the CDN base URL in ClientConfig, writes it
 * to AppInfoFilePath on success or logs the error, then loads whatever saved file exists into
 * ConfigManager.AppInfoConfig and calls Init on it.
 */
using System.Collections;
using System.IO;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 启动时的资源：从 CDN 下载应用信息，保存到 archive 目录；下载失败时使用上次保存的
    /// </summary>
    public class ResourceManager : Singleton<ResourceManager>
    {
        public IEnumerator InitAsync()
        {
            var clientConfig = ConfigManager.Load<ClientConfig>();
            var www = new WWW(PathUtils.CombinePath(clientConfig.CDNServerBaseURL, PathUtils.AppInfoName));
            yield return www;

            if (string.IsNullOrEmpty(www.error))
            {
                FileUtils.WriteAllText(PathUtils.AppInfoFilePath, www.text);
            }
            else
            {
                LogManager.LogError("download ", PathUtils.AppInfoName, " failed: ", www.error);
            }
            www.Dispose();

            var json = File.Exists(PathUtils.AppInfoFilePath) ? File.ReadAllText(PathUtils.AppInfoFilePath) : null;
            // Falls back to a fresh AppInfoConfig when the import gives null or another type, so
            // Init always has an object to work on.
            ConfigManager.AppInfoConfig = JsonUtil.ImportFromJsonContent(json, typeof(AppInfoConfig)) as AppInfoConfig ?? new AppInfoConfig();
            ConfigManager.AppInfoConfig.Init();
        }
    }
}
