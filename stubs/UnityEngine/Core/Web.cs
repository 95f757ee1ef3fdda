// Stand-in for the Unity engine: WWW, WWWForm and UnityWebRequest over real HTTP (System.Net.Http), with the host-name mapping.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Web requests go out over real HTTP through one shared HttpClient on a pool thread, after Map
    /// may redirect the host to a loopback address. A WWW starts its request in its constructor,
    /// while a UnityWebRequest starts only at Send.
    /// </summary>
    public sealed class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        private readonly List<Tuple<string, byte[], string, string>> files = new List<Tuple<string, byte[], string, string>>();

        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());

        public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null) =>
            files.Add(Tuple.Create(fieldName, contents, fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));

        // url-encoded, or multipart when there is binary data, as Unity sends it
        internal HttpContent ToContent()
        {
            if (files.Count == 0) return new FormUrlEncodedContent(fields);
            var m = new MultipartFormDataContent();
            foreach (var f in fields) m.Add(new StringContent(f.Value), f.Key);
            foreach (var f in files)
            {
                var c = new ByteArrayContent(f.Item2);
                c.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.Item4);
                m.Add(c, f.Item1, f.Item3);
            }
            return m;
        }
    }

    internal static class Http
    {
        /// <summary>
        /// Requests fail with "Request timeout" after 60 seconds, whereas Unity's requests have no
        /// timeout by default.
        /// </summary>
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

        // the host's mapping sends a host name to a loopback address:port (plain http)
        internal static string Map(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out var u) || u.IsFile) return url;
            string target;
            lock (EngineLoop.HostMap)
                if (!EngineLoop.HostMap.TryGetValue(u.Host + ":" + u.Port, out target) && !EngineLoop.HostMap.TryGetValue(u.Host, out target))
                    return url;
            return "http://" + target + u.PathAndQuery;
        }

        internal sealed class Result
        {
            public byte[] data;
            public string error;
            public long code;
            public Dictionary<string, string> headers = new Dictionary<string, string>();
        }

        internal static Task<Result> Send(string url, HttpMethod method, HttpContent content)
        {
            return Task.Run(async () =>
            {
                var r = new Result();
                try
                {
                    url = Map(url);
                    if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                    {
                        // Unity takes file:///path with any number of slashes before an absolute path
                        r.data = File.ReadAllBytes("/" + Uri.UnescapeDataString(url.Substring(5)).TrimStart('/'));
                        r.code = 200;
                        return r;
                    }
                    using (var req = new HttpRequestMessage(method, url) { Content = content })
                    using (var resp = await client.SendAsync(req))
                    {
                        r.code = (long)resp.StatusCode;
                        r.data = await resp.Content.ReadAsByteArrayAsync();
                        foreach (var h in resp.Headers) r.headers[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                        foreach (var h in resp.Content.Headers) r.headers[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                        if (!resp.IsSuccessStatusCode) r.error = r.code + " " + resp.ReasonPhrase;
                    }
                }
                catch (Exception e)
                {
                    r.error = e is TaskCanceledException ? "Request timeout" : e.InnerException?.Message ?? e.Message;
                }
                return r;
            });
        }
    }

    public class WWW : IDisposable
    {
        private readonly Task<Http.Result> task;
        private AssetBundle bundle;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, WWWForm form) : this(url, form?.ToContent(), null) { }

        public WWW(string url, byte[] postData) : this(url, postData == null ? null : new ByteArrayContent(postData), null) { }

        private WWW(string url, HttpContent content, object unused)
        {
            this.url = url;
            task = Http.Send(url, content == null ? HttpMethod.Get : HttpMethod.Post, content);
        }

        public string url { get; }
        public bool isDone => task.IsCompleted;
        /// <summary>
        /// Progress jumps from 0 to 1 at completion, unlike Unity, which reports partial progress
        /// during the download.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        private Http.Result Result => isDone ? task.Result : null;
        public string error => Result?.error;
        public byte[] bytes => Result?.data ?? new byte[0];
        public string text => Result?.data == null ? "" : Assets.Text(Result.data);
        public Dictionary<string, string> responseHeaders => Result?.headers ?? new Dictionary<string, string>();
        public Texture2D texture => Result?.data == null ? null : Assets.Texture(Result.data, "");
        public AssetBundle assetBundle => bundle ?? (Result?.data == null ? null : bundle = AssetBundle.LoadFromMemory(Result.data, System.IO.Path.GetFileName(new Uri(url).AbsolutePath)));

        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);

        /// <summary>
        /// Dispose releases nothing and cancels no running request in this stub, unlike Unity,
        /// which aborts it.
        /// </summary>
        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] bytes;
        public byte[] data => bytes;
        public string text => bytes == null ? null : Assets.Text(bytes);
        public bool isDone { get; internal set; }
        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture => bytes == null ? null : Assets.Texture(bytes, "");
        public static Texture2D GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerTexture)?.texture;
    }

    public class UnityWebRequest : IDisposable
    {
        private HttpContent content;
        private Task<Http.Result> task;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
            downloadHandler = new DownloadHandlerBuffer();
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET");

        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, "POST") { content = formData.ToContent() };

        public static UnityWebRequest GetTexture(string uri) => new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerTexture() };

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool isDone => task != null && task.IsCompleted;
        private Http.Result Result => isDone ? task.Result : null;
        public bool isError => Result != null && Result.code == 0;
        public string error => Result?.error;
        public long responseCode => Result?.code ?? -1;

        public AsyncOperation Send()
        {
            task = Http.Send(url, new HttpMethod(method), content);
            task.ContinueWith(t => { if (downloadHandler != null) { downloadHandler.bytes = t.Result.data; downloadHandler.isDone = true; } });
            return new AsyncOperation { doneWhen = () => isDone && (downloadHandler == null || downloadHandler.isDone) };
        }

        public string GetResponseHeader(string name) => Result != null && Result.headers.TryGetValue(name.ToUpperInvariant(), out var v) ? v : null;

        public void Dispose() { }
    }
}
