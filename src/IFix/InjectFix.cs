/*
 * Loads a hot-fix patch from a fixed path when that file exists. IsInjected is set only after the
 * patch manager has read the stream; with no file, nothing changes.
 */
using System.IO;
using com.bribevex.Common;

namespace IFix
{
    /// <summary>
    /// 热修复：有补丁文件时加载
    /// </summary>
    public class InjectFix
    {
        public bool IsInjected { get; private set; }

        public void Inject()
        {
            if (!File.Exists(PathUtils.InjectFixCodePath))
            {
                return;
            }

            // The using block closes the file even if loading throws, and IsInjected then stays
            // false.
            using (var stream = File.OpenRead(PathUtils.InjectFixCodePath))
            {
                Core.PatchManager.Load(stream);
            }
            IsInjected = true;
            LogManager.LogInfo("InjectFix loaded ", PathUtils.InjectFixCodePath);
        }
    }
}
