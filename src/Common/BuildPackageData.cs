/*
 * Loads build settings from the JSON file at PathUtils.BuildPackageDataFilePath into this class's
 * public fields. On a missing file or null parse result, GetBuildPackageData logs an error and
 * returns null, so callers must check for null.
 */
using System.IO;
using UnityEngine;

namespace com.bribevex.Common
{
    public class BuildPackageData
    {
        public int PlatformType;
        public int Channel; //渠道
        public string Version; //大版本号

        public bool IsRenewGenerateBasePackage;

        //构建出的当前包类型： 1-全资源包， 2-公共资源包， 3-差异资源包
        public int PackageType;

        /// <summary>
        /// 本地Sdk资源路径
        /// </summary>
        public string SdkPath;

        /// <summary>
        /// 本地工程路径
        /// </summary>
        public string ProjectPath;

        public int PatchType; // 1-ResPatch代表资源包，2-AppPatch代表app包

        public static BuildPackageData GetBuildPackageData()
        {
            // Checking first means a missing file gives a logged null instead of an exception from
            // ReadAllText.
            if (!File.Exists(PathUtils.BuildPackageDataFilePath))
            {
                LogManager.LogError("File not exist : ", PathUtils.BuildPackageDataFilePath);
                return null;
            }

            // JsonUtility matches public fields by name; fields absent from the JSON keep their
            // defaults: 0, null or false.
            var config = JsonUtility.FromJson<BuildPackageData>(File.ReadAllText(PathUtils.BuildPackageDataFilePath));
            if (config == null)
            {
                LogManager.LogError("无法加载", config);
                return null;
            }

            return config;
        }
    }
}
