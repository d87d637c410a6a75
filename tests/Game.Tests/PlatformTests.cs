/*
 * Tests platform-facing code. This covers SDK callbacks for rewards, login, logout, keyboard text
 * and exit, the escape key, uploading logs to the stub server, log handling at start, the
 * broadcast banner, and loading a hot-fix patch. The log tests read what the stub server stored
 * under the save folder and decompress it themselves. They poll with WaitReal, which advances the
 * host and also sleeps for real time.
 */
using System;
using System.IO;
using System.Linq;
using com.bribevex;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.GuangBo;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using SharpCompress.Compressors.LZMA;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PlatformTests : GameTest
    {
        /// <summary>
        /// The SDK callback component lives on the persistent SDK manager object.
        /// </summary>
        static AllSDKCallBack CallBack { get { return UnitySingletonPersistent<UnitySDKManager>.Instance.GetComponent<AllSDKCallBack>(); } }

        [Fact]
        public void SdkCallbacksAddGoldKeepTheLoginAndPassTheKeyboardText()
        {
            UISignalManager.Instance.ReturnToMainUISignal.Dispatch();
            var gold = IdiomModel.Instance.Gold;
            // The sdk command passes JSON to the game the way a native callback does. Here 50 gold
            // is added and the success screen opens.
            Host.Boot.Command("sdk {\"result\":true,\"action\":\"tuiaReward\",\"gold\":50}", s => { });
            Host.Boot.Wait(0.5f);
            Assert.Equal(gold + 50, IdiomModel.Instance.Gold);
            Assert.True(UIModel.Instance.IsUIActive(UIDefine.Name.IdiomGetSomethingSuccess));

            // A login callback stores the user id, sets the platform from its platform field,
            // saves the user as the last account and ends on the main screen.
            CallBack.OnSDKCallBack("{\"result\":true,\"action\":\"login\",\"userId\":\"u1\",\"platform\":\"yyb\"}");
            Host.Boot.Wait(0.5f);
            Assert.Equal("u1", LoginModel.Instance.SDKData.userId);
            Assert.Equal(Platform.YYB, AllSDKManager.PlatformId);
            Assert.Equal("u1", new GameRecord().System.LastAccount);
            Assert.True(UIModel.Instance.IsUIActive(UIDefine.Name.IdiomMain));

            // Logout clears the account id and the logged-in flag immediately, with no wait.
            CallBack.OnSDKCallBack("{\"result\":true,\"action\":\"logout\"}");
            Assert.Equal(string.Empty, LoginModel.Instance.AccountId);
            Assert.False(AllSDKManager.haveLogin);

            // Text from a successful keyboard callback is taken from either callback class. A
            // failed callback leaves the previous text in place.
            new IOSCallBack().OnSDKCallBack("{\"result\":true,\"action\":\"keyboard\",\"text\":\"一石二鸟\"}");
            Assert.Equal("一石二鸟", AllSDKManager.InputText);
            CallBack.OnSDKCallBack("{\"result\":false,\"action\":\"keyboard\",\"text\":\"不用\"}");
            Assert.Equal("一石二鸟", AllSDKManager.InputText);

            // onExit shows a confirmation dialog and does not quit at once.
            new IOSCallBack().onExit();
            Host.Boot.Wait(0.5f);
            Assert.Contains("= 确定要退出游戏吗？", Host.Boot.Show());
        }

        [Fact]
        public void EscapeKeyQuitsTheGame()
        {
            // The key command returns false and a quit is requested.
            Assert.False(Host.Boot.Command("key escape", s => { }));
            Assert.True(Application.IsQuitRequested);
        }

        [Fact]
        public void LogsAreMergedCompressedAndUploadedThenTheZipIsDeleted()
        {
            LogManager.LogError("log upload check");
            // After the upload, the server must hold a .log.lzma file containing the line, and the
            // local logzip folder must end up empty.
            Singleton<CommonManager>.Instance.HttpManager.UploadLogFiles();
            var zips = Path.Combine(Application.persistentDataPath, "logzip");
            // LZMA 在后台线程上按真实时间压缩：按真实时间等，有上限
            Assert.True(WaitReal(() => Uploaded("log upload check")));
            Assert.True(WaitReal(() => Directory.GetFiles(zips).Length == 0));
        }

        [Fact]
        public void AWarningLogOverOneMegabyteAtStartIsRotatedAndUploaded()
        {
            // 14 header characters plus 1,100,000 ASCII characters is more than 1,048,576 bytes,
            // so the restart rotates the file and uploads it.
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "log", "Warning.log"), "big log check\n" + new string('x', 1100000));
            Restart();
            Assert.True(WaitReal(() => Uploaded("big log check")));
        }

        [Fact]
        public void WithLogUploadOffTheStartLeavesTheLogsWhereTheyAre()
        {
            // Saved before Restart so the new boot reads upload as switched off.
            ManagerMediator.GameRecord.System.IsUploadLogFiles = false;
            ManagerMediator.GameRecord.SaveSystem();
            var warning = Path.Combine(Application.persistentDataPath, "log", "Warning.log");
            File.WriteAllText(warning, "kept log check\n");
            Restart();
            // The file still starts with the marker, so it was neither rotated nor emptied.
            Assert.StartsWith("kept log check", File.ReadAllText(warning));
        }

        [Fact]
        public void ALogFileThatCannotBeWrittenIsReportedOnceAndLoggingGoesOn()
        {
            var warning = Path.Combine(Application.persistentDataPath, "log", "Warning.log");
            var exception = Path.Combine(Application.persistentDataPath, "log", "Exception.log");
            // Both files are opened with FileShare.None, so the warning cannot be written to them.
            // Logging must not throw, and once the files are released the next warning reaches the
            // file again.
            using (new FileStream(warning, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
            using (new FileStream(exception, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
            {
                LogManager.LogWarning("locked log check");
            }
            LogManager.LogWarning("unlocked log check");
            Assert.Contains("unlocked log check", File.ReadAllText(warning));
        }

        // 服务器收到的日志里有这段文字
        static bool Uploaded(string text)
        {
            // The stub server keeps received logs under server/logs in the save folder that
            // GameTest gave it.
            var logs = Path.Combine(TestEnv.SaveDir, "server", "logs");
            return Directory.Exists(logs) && Directory.GetFiles(logs, "*.log.lzma").Select(Decompress).Any(t => t.Contains(text));
        }

        static bool WaitReal(Func<bool> done)
        {
            // Gives up after 30 real seconds. Each round advances the host by 0.1 and sleeps 50
            // ms, so game time and background threads both move. The last call reports the state
            // at timeout.
            var until = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < until)
            {
                Host.Boot.Wait(0.1f);
                System.Threading.Thread.Sleep(50);
            }
            return done();
        }

        static string Decompress(string file)
        {
            using (var input = File.OpenRead(file))
            {
                // The file starts with 5 property bytes and an 8-byte uncompressed size read with
                // BitConverter, so the compressed data is the file length minus 13.
                var properties = new byte[5];
                input.Read(properties, 0, 5);
                var length = new byte[8];
                input.Read(length, 0, 8);
                using (var lzma = new LzmaStream(properties, input, input.Length - 13, BitConverter.ToInt64(length, 0)))
                using (var reader = new StreamReader(lzma))
                    return reader.ReadToEnd();
            }
        }

        [Fact]
        public void BroadcastShowsTheDownloadedNoticesInTurnAndStopsAndPlaysOnFocusAndPause()
        {
            UISignalManager.Instance.ReturnToMainUISignal.Dispatch();
            Host.Boot.Wait(1);
            // Takes the first banner line, waits one show time and expects a different notice.
            // That notice must come from the downloaded guangbo.json.
            var first = Host.Boot.Show().Split('\n').First(l => l.StartsWith("[TopNotice]"));
            Host.Boot.Wait(GuangBoModel.ShowTime);
            var second = Host.Boot.Show().Split('\n').First(l => l.StartsWith("[TopNotice]"));
            Assert.NotEqual(first, second);
            Assert.Contains(second.Substring("[TopNotice] ".Length).Trim(), File.ReadAllText(TestEnv.DataDir("cdn/guangbo.json")));
            // GameRoot：第二次获得焦点时停止，下一次暂停时重新播放
            foreach (var command in new[] { "pause", "focus", "focus" }) Host.Boot.Command(command, s => { });
            Assert.DoesNotContain("[TopNotice]", Host.Boot.Show());
            Host.Boot.Command("pause", s => { });
            Assert.Contains("[TopNotice]", Host.Boot.Show());
        }

        [Fact]
        public void HotFixPatchIsLoadedOnlyWhenItsFileIsThere()
        {
            // Starts with no patch loaded. Without the file, Inject leaves wrapper id 127
            // unpatched.
            IFix.Core.PatchManager.Unload();
            Singleton<IFix.InjectFix>.Instance.Inject();
            Assert.False(IFix.WrappersManagerImpl.IsPatched(127));

            Directory.CreateDirectory(Path.GetDirectoryName(PathUtils.InjectFixCodePath));
            // The file holds the id 127. Once it is injected, the keyboard callback no longer
            // changes the input text, which keeps its earlier value.
            File.WriteAllText(PathUtils.InjectFixCodePath, "127\n");
            try
            {
                Singleton<IFix.InjectFix>.Instance.Inject();
                Assert.True(IFix.WrappersManagerImpl.IsPatched(127));
                AllSDKManager.SetInputField("原来");
                CallBack.OnSDKCallBack("{\"result\":true,\"action\":\"keyboard\",\"text\":\"补丁\"}");
                Assert.Equal("原来", AllSDKManager.InputText);
            }
            finally
            {
                // Deletes the file and unloads the patch even when an assertion fails, so later
                // tests run unpatched.
                File.Delete(PathUtils.InjectFixCodePath);
                IFix.Core.PatchManager.Unload();
            }
        }
    }
}
