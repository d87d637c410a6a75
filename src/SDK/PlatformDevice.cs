/*
 * Reports platform and device details from Unity and the .NET environment, and quits the app. The
 * device id is a random GUID generated on first read and kept in PlayerPrefs, so later reads
 * return the same value until those preferences are cleared.
 */
using System;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 设备信息和退出游戏
    /// </summary>
    public class PlatformDevice : UnitySingletonPersistent<PlatformDevice>
    {
        private const string UdidKey = "PlatformDevice.Udid";

        public string Platform
        {
            get { return Application.platform.ToString(); }
        }

        /// <summary>
        /// 设备唯一标识：第一次生成后保存
        /// </summary>
        public string Udid
        {
            get
            {
                if (!PlayerPrefs.HasKey(UdidKey))
                {
                    // The "N" format gives 32 hex digits without hyphens.
                    PlayerPrefs.SetString(UdidKey, Guid.NewGuid().ToString("N"));
                    // Saving right away keeps the new id even if the app stops before the next
                    // regular save.
                    PlayerPrefs.Save();
                }
                return PlayerPrefs.GetString(UdidKey);
            }
        }

        public string OperatingSystem
        {
            get { return Environment.OSVersion.ToString(); }
        }

        public string DeviceModel
        {
            get { return Environment.MachineName; }
        }

        public void QuitApp()
        {
            LogManager.Log("QuitApp");
            // Application.Quit has no effect in the editor.
            Application.Quit();
        }
    }
}
