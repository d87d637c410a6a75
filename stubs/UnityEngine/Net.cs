// Stand-in for the Unity engine: WWW and WWWForm over real HTTP. The setting GAME_SERVER
// (for example http://127.0.0.1:8765) points every request at this machine: scheme, host and port replaced,
// path and query kept, the original host sent in the header X-Original-Host. Without it a request fails.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Net
    {
        static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

        // 把请求地址改到本机的 GAME_SERVER
        public static Uri Redirect(string url, out string originalHost)
        {
            var uri = new Uri(url);
            originalHost = uri.Host;
            var server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (string.IsNullOrEmpty(server)) return null;
            var target = new Uri(server);
            return new UriBuilder(uri) { Scheme = target.Scheme, Host = target.Host, Port = target.Port }.Uri;
        }

        internal static Task<HttpResponseMessage> Send(string url, HttpContent body)
        {
            var uri = Redirect(url, out var host);
            if (uri == null) return Task.FromException<HttpResponseMessage>(new InvalidOperationException("GAME_SERVER is not set"));
            var req = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, uri) { Content = body };
            req.Headers.Add("X-Original-Host", host);
            return Client.SendAsync(req);
        }

        static readonly List<Action> Finished = new List<Action>();
        static int s_Pending;
        internal static void Complete(Action a)
        {
            lock (Finished)
            {
                Finished.Add(a);
                s_Pending--;
                System.Threading.Monitor.PulseAll(Finished);
            }
        }

        // 在主线程上结束已完成的请求：先等进行中的请求完成（最多 10 秒），游戏时间里网络没有延迟
        internal static void Poll()
        {
            lock (Finished)
            {
                var until = DateTime.UtcNow.AddSeconds(10);
                while (s_Pending > 0 && DateTime.UtcNow < until) System.Threading.Monitor.Wait(Finished, 100);
            }
            Action[] list;
            lock (Finished)
            {
                list = Finished.ToArray();
                Finished.Clear();
            }
            foreach (var a in list) a();
        }

        internal static void Run(string url, HttpContent body, Action<byte[], string> done)
        {
            lock (Finished) s_Pending++;
            Send(url, body).ContinueWith(t =>
            {
                byte[] bytes = null;
                string error = null;
                if (t.IsFaulted) error = t.Exception.GetBaseException().Message;
                else
                {
                    bytes = t.Result.Content.ReadAsByteArrayAsync().Result;
                    if (!t.Result.IsSuccessStatusCode) error = (int)t.Result.StatusCode + " " + t.Result.ReasonPhrase;
                }
                Complete(() => done(bytes, error));
            });
        }
    }

    public class WWWForm
    {
        internal readonly MultipartFormDataContent Content = new MultipartFormDataContent();
        public void AddField(string fieldName, string value) { Content.Add(new StringContent(value ?? ""), fieldName); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            var part = new ByteArrayContent(contents);
            // The mimeType argument is ignored and every part is sent as application/octet-stream,
            // unlike Unity, which uses the given type.
            part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
            Content.Add(part, fieldName, fileName);
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        public string url { get; private set; }
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        public string text { get { return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes); } }
        public override bool keepWaiting { get { return !isDone; } }

        public WWW(string url) : this(url, (HttpContent)null) { }
        public WWW(string url, WWWForm form) : this(url, form.Content) { }
        public WWW(string url, byte[] postData) : this(url, new ByteArrayContent(postData)) { }
        WWW(string url, HttpContent body)
        {
            this.url = url;
            // The result appears only after Net.Poll runs this callback; unlike Unity, nothing
            // updates it in the background.
            Net.Run(url, body, (b, e) => { bytes = b; error = e; isDone = true; });
        }
        /// <summary>
        /// Does nothing, unlike Unity, where Dispose aborts a download that is still in progress.
        /// </summary>
        public void Dispose() { }
    }
}

