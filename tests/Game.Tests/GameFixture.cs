using System;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Game.Tests
{
    // 一次启动：进程内的替身服务器、宿主的启动代码，等到主界面打开
    public sealed class GameFixture : IDisposable
    {
        public readonly StubServer.Server Server;

        public GameFixture()
        {
            TestEnv.Init();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Server = new StubServer.Server(port, TestEnv.DataDir("cdn"), System.IO.Path.Combine(TestEnv.SaveDir, "server"));
            Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port);
            Host.Boot.Start();
            Host.Boot.Wait(5);
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
