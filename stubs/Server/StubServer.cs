// Stand-in for the game's servers, on loopback only: GET returns the file under data/cdn with the request's path
// (404 if there is none); POST commonTool.htm?action=... answers the phone-chip activity from the request and the
// state it keeps per player (in players.json under the store folder, so it survives a restart), after checking the
// request's md5 sign; a POSTed log file (multipart form) is stored under the store folder's logs/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace StubServer
{
    public class Server : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        readonly string _cdnDir;
        readonly string _storeDir;
        public int Port { get; private set; }

        public Server(int port, string cdnDir, string storeDir)
        {
            Port = port;
            _cdnDir = Path.GetFullPath(cdnDir);
            _storeDir = Path.GetFullPath(storeDir);
            Directory.CreateDirectory(_storeDir);
            if (File.Exists(PlayersFile)) _players = JsonSerializer.Deserialize<Dictionary<string, Player>>(File.ReadAllText(PlayersFile));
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
        public const int SignedToday = 1002;
        public const int ChipNotEnough = 1004;
        // 兑换一部手机要的碎片
        public const int PhoneChipExchange = 100;
        // 转盘 8 格（pos 1-8）：单数是手机碎片，双数是红包碎片，数量如下
        static readonly int[] DrawNums = { 1, 1, 2, 2, 3, 3, 5, 5 };

        public class Player
        {
            public int SignDay { get; set; }
            public long SignMs { get; set; }
            public int DrawCount { get; set; }
            public long DrawMs { get; set; }
            public int RedPackChip { get; set; }
            public int PhoneChip { get; set; }
            public string OrderId { get; set; }
            public string UserName { get; set; }
            public string PhoneNumber { get; set; }
            public string Address { get; set; }
        }

        readonly Dictionary<string, Player> _players = new Dictionary<string, Player>();
        readonly Random _random = new Random();
        string PlayersFile { get { return Path.Combine(_storeDir, "players.json"); } }

        public Player GetPlayer(string redPackId)
        {
            lock (_players) return _players.TryGetValue(redPackId, out var player) ? player : null;
        }

        static bool IsToday(long ms)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(ms).ToLocalTime().Date == DateTime.Now.Date;
        }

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
            var sign = action == "PHONE_ADDRESS"
                ? Str(req, "address") + Str(req, "gamePackage") + Str(req, "phoneNumber") + id + Str(req, "timestamp") + Str(req, "userName") + Md5Key
                : Str(req, "gamePackage") + Str(req, "level") + id + Str(req, "timestamp") + Md5Key;
            if (Md5(sign) != Str(req, "sign")) return new { errorCode = BadSign };
            if (!_players.TryGetValue(id, out var player)) _players[id] = player = new Player();
            var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            if (!IsToday(player.DrawMs)) player.DrawCount = 0;
            switch (action)
            {
                case "PHONE_INIT":
                    return new
                    {
                        errorCode = 0, playerId = Math.Abs(id.GetHashCode()), signDay = player.SignDay, signMs = player.SignMs,
                        drawCount = player.DrawCount, redPackChip = player.RedPackChip, phoneChip = player.PhoneChip,
                        serverTime = now, orderId = player.OrderId, userName = player.UserName,
                        phoneNumber = player.PhoneNumber, address = player.Address,
                    };
                case "PHONE_SIGN":
                    if (IsToday(player.SignMs)) return new { errorCode = SignedToday };
                    player.SignDay = player.SignDay % 7 + 1;
                    player.SignMs = now;
                    player.PhoneChip += 1;
                    return new { errorCode = 0, playerId = Math.Abs(id.GetHashCode()), rewardNum = 1, signDay = player.SignDay, signMs = now };
                case "PHONE_DRAW":
                    var pos = _random.Next(1, DrawNums.Length + 1);
                    var num = DrawNums[pos - 1];
                    if (pos % 2 == 1) player.PhoneChip += num;
                    else player.RedPackChip += num;
                    player.DrawCount++;
                    player.DrawMs = now;
                    return new { errorCode = 0, playerId = Math.Abs(id.GetHashCode()), rewardType = pos % 2 == 1 ? "PHONE_CHIP" : "REDPACK", rewardNum = num, pos };
                case "PHONE_ADDRESS":
                    if (player.PhoneChip < PhoneChipExchange) return new { errorCode = ChipNotEnough };
                    player.PhoneChip -= PhoneChipExchange;
                    player.OrderId = Guid.NewGuid().ToString("N").Substring(0, 12);
                    player.UserName = Str(req, "userName");
                    player.PhoneNumber = Str(req, "phoneNumber");
                    player.Address = Str(req, "address");
                    return new { errorCode = 0, orderId = player.OrderId, phoneChip = player.PhoneChip, userName = player.UserName, phoneNumber = player.PhoneNumber, address = player.Address };
                default:
                    return null;
            }
        }

        // 日志上传：multipart 表单里的文件存到 STORE_DIR/logs 下
        void StoreUpload(HttpListenerRequest request)
        {
            byte[] body;
            using (var ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            var boundary = "\r\n--" + request.ContentType.Split("boundary=")[1].Trim('"');
            var text = Encoding.Latin1.GetString(body);
            var name = Regex.Match(text, "filename=\"?([^\";\r\n]+)").Groups[1].Value;
            var start = text.IndexOf("\r\n\r\n", text.IndexOf("filename=")) + 4;
            var end = text.IndexOf(boundary, start);
            var dir = Path.Combine(_storeDir, "logs");
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, Path.GetFileName(name)), body[start..end]);
        }

        void Handle(HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod == "POST" && (ctx.Request.ContentType ?? "").StartsWith("multipart/form-data"))
            {
                StoreUpload(ctx.Request);
                return;
            }
            if (ctx.Request.HttpMethod == "POST" && ctx.Request.Url.AbsolutePath.EndsWith("commonTool.htm"))
            {
                string body;
                using (var reader = new StreamReader(ctx.Request.InputStream)) body = reader.ReadToEnd();
                object answer;
                lock (_players)
                {
                    answer = Action(ctx.Request.QueryString["action"], JsonDocument.Parse(body).RootElement);
                    File.WriteAllText(PlayersFile, JsonSerializer.Serialize(_players));
                }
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

        // 用法：StubServer PORT CDN_DIR STORE_DIR
        public static void Main(string[] args)
        {
            using (new Server(int.Parse(args[0]), args[1], args[2]))
            {
                Console.Error.WriteLine("stub server on 127.0.0.1:" + args[0]);
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
