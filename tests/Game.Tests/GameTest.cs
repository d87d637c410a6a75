/*
 * Base class for every game test. The constructor picks a free loopback port, starts the
 * in-process stub server on it with its own data folder, points the game at that server and boots
 * the game. Restart can be called again inside a test to reboot against the same save folder and
 * server. Tests run one at a time across the assembly because the game keeps its state in static
 * singletons, which ResetStatics wipes before each boot.
 */
using System;
using System.Collections;
using System.Net;
using System.Reflection;
using System.Net.Sockets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // 每个测试一次新的启动：新的存档目录、进程内新的替身服务器，宿主的启动代码，等到主界面打开
    public abstract class GameTest : IDisposable
    {
        /// <summary>
        /// Owned by this test instance and disposed in Dispose.
        /// </summary>
        protected readonly StubServer.Server Server;

        protected GameTest()
        {
            TestEnv.Init();
            // Binding to port 0 lets the OS pick a free port. The listener is stopped at once so
            // the stub server can bind that number.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Server = new StubServer.Server(port, TestEnv.DataDir("cdn"), System.IO.Path.Combine(TestEnv.SaveDir, "server"));
            // Set before Restart, so the boot already sees the stub server's port.
            Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port);
            // Rewarded videos are reported as ready by default. Tests that need the other case
            // switch it off themselves.
            com.bribevex.ChannelSDK.IdiomSDKManager.SetVideoReady(true);
            Restart();
        }

        // 重新启动游戏：同一个存档和服务器
        protected static void Restart()
        {
            // Must run before Start, or the new boot would reuse singletons and table indexes from
            // the previous run.
            ResetStatics();
            Host.Boot.Start();
            // Advances the host by 5 seconds so startup can reach the main screen.
            Host.Boot.Wait(5);
        }

        // 像新进程一样：游戏的单例、表格的静态索引和模型列表重新开始
        static void ResetStatics()
        {
            // Includes non-public statics, because s_Instance and the table index fields are not
            // necessarily public.
            const BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            var singleton = typeof(com.bribevex.Common.Singleton<>);
            // 旧的 LogManager 像引擎销毁时一样退订日志回调
            var log = (com.bribevex.Common.LogManager)typeof(com.bribevex.Common.Singleton<com.bribevex.Common.LogManager>).GetField("s_Instance", statics).GetValue(null);
            if (log != null) log.OnDestroy();
            // s_Instance is nulled on Singleton<T> for every concrete, non-generic class with a
            // public parameterless constructor in the assembly, whether or not that class was ever
            // used as a singleton.
            foreach (var type in singleton.Assembly.GetTypes())
            {
                if (type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && type.GetConstructor(Type.EmptyTypes) != null)
                    singleton.MakeGenericType(type).GetField("s_Instance", statics).SetValue(null, null);
                // Only table template types get their statics reset. Int fields go back to 0, and
                // collection fields are emptied through their own Clear method.
                if (!typeof(com.bribevex.Common.TableTemplateBase).IsAssignableFrom(type)) continue;
                foreach (var field in type.GetFields(statics))
                {
                    if (field.FieldType == typeof(int)) field.SetValue(null, 0);
                    else if (field.GetValue(null) is IEnumerable) field.FieldType.GetMethod("Clear").Invoke(field.GetValue(null), null);
                }
            }
            // Model singletons held in this list are dropped too, so the next boot builds them
            // anew.
            com.bribevex.Common.ContextUtils.AllModelSingletons.Clear();
        }

        public void Dispose()
        {
            // Only the server is torn down. Game state is left in place for the next test's
            // ResetStatics.
            Server.Dispose();
        }
    }
}
