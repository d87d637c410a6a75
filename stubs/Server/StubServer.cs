// Stand-in for the game's servers, on loopback only: GET returns the file under data/cdn with the request's path
// (404 if there is none); POST commonTool.htm?action=... answers the phone-chip activity from the request and the
// state it keeps per player, after checking the request's md5 sign.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace StubServer
{
    public class Server : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        readonly string _cdnDir;
        public int Port { get; private set; }

        public Server(int port, string cdnDir)
        {
            Port = port;
            _cdnDir = Path.GetFullPath(cdnDir);
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            Task.Run(Loop);
        }

        async Task Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                try { Handle(ctx); }
                catch (Exception e) { Console.Error.WriteLine("server: " + e.Message); ctx.Response.StatusCode = 500; }
                finally { ctx.Response.Close(); }
            }
        }

        // 与游戏约定的签名密钥
        const string Md5Key = "MD5_KEY_PLACEHOLDER";
        public const int BadSign = 1001;

        class Player
        {
            public int SignDay;
            public long SignMs;
            public int DrawCount;
            public int RedPackChip;
            public int PhoneChip;
        }

        readonly Dictionary<string, Player> _players = new Dictionary<string, Player>();

        static string Md5(string s)
        {
            var sb = new StringBuilder();
            foreach (var b in MD5.HashData(Encoding.UTF8.GetBytes(s))) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        static string Str(JsonElement e, string name)
        {
            return e.TryGetProperty(name, out var v) ? (v.ValueKind == JsonValueKind.String ? v.GetString() : v.ToString()) : "";
        }

        // 活动接口：按 action 回答，状态按红包 Id 保存
        object Action(string action, JsonElement req)
        {
            var id = Str(req, "redPackId");
            var sign = Str(req, "gamePackage") + Str(req, "level") + id + Str(req, "timestamp") + Md5Key;
            if (Md5(sign) != Str(req, "sign")) return new { errorCode = BadSign };
            if (!_players.TryGetValue(id, out var player)) _players[id] = player = new Player();
            switch (action)
            {
                case "PHONE_INIT":
                    return new
                    {
                        errorCode = 0, playerId = Math.Abs(id.GetHashCode()), signDay = player.SignDay, signMs = player.SignMs,
                        drawCount = player.DrawCount, redPackChip = player.RedPackChip, phoneChip = player.PhoneChip,
                        serverTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                    };
                default:
                    return null;
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod == "POST" && ctx.Request.Url.AbsolutePath.EndsWith("commonTool.htm"))
            {
                string body;
                using (var reader = new StreamReader(ctx.Request.InputStream)) body = reader.ReadToEnd();
                var answer = Action(ctx.Request.QueryString["action"], JsonDocument.Parse(body).RootElement);
                if (answer == null)
                {
                    ctx.Response.StatusCode = 404;
                    return;
                }
                var json = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
                ctx.Response.OutputStream.Write(json, 0, json.Length);
                return;
            }
            var path = Path.GetFullPath(Path.Combine(_cdnDir, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/')));
            if (ctx.Request.HttpMethod != "GET" || !path.StartsWith(_cdnDir) || !File.Exists(path))
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            var bytes = File.ReadAllBytes(path);
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose() { _listener.Close(); }

        // 用法：StubServer PORT CDN_DIR
        public static void Main(string[] args)
        {
            using (new Server(int.Parse(args[0]), args[1]))
            {
                Console.Error.WriteLine("stub server on 127.0.0.1:" + args[0]);
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
