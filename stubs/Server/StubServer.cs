// Stand-in for the game's servers, on loopback only: GET returns the file under data/cdn with the request's path
// (404 if there is none).
using System;
using System.IO;
using System.Net;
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

        void Handle(HttpListenerContext ctx)
        {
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
