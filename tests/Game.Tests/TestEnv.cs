/*
 * Gives each test a fresh save location: Init sets GAME_SAVE_DIR to a new, uniquely named folder
 * under the system temp path, and DataDir builds paths under Unity's Application.dataPath.
 */
using System;
using System.IO;

namespace Game.Tests
{
    // 测试用的存档目录：每次 Init 一个新的临时目录
    public static class TestEnv
    {
        public static string SaveDir { get; private set; }

        public static void Init()
        {
            SaveDir = Path.Combine(Path.GetTempPath(), "idiom-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("GAME_SAVE_DIR", SaveDir);
        }

        // 工程的 data 目录
        public static string DataDir(string name)
        {
            return Path.Combine(UnityEngine.Application.dataPath, name);
        }
    }
}
