// Stands in for UnityEngine.WWW: fetches an http(s):// URL with HttpClient or reads a file:// URL, in the
// background; a coroutine can yield it and resumes once isDone. error is null on success, else the
// HTTP status ("404 Not Found") or the failure's message.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool done;
        volatile string failure;
        byte[] data;
        long received, total = -1;

        public WWW(string url)
        {
            this.url = url;
            Task.Run(() => Fetch(url));
        }

        public string url { get; }
        public bool isDone { get { return done; } }
        public override bool keepWaiting { get { return !done; } }
        public string error { get { return done ? failure : null; } }
        public byte[] bytes { get { return done && data != null ? data : new byte[0]; } }
        public string text { get { return TextAsset.Decode(bytes); } }
        public int bytesDownloaded { get { return (int)Interlocked.Read(ref received); } }
        public int size { get { return bytesDownloaded; } }
        public float progress
        {
            get
            {
                if (done) return 1f;
                long t = Interlocked.Read(ref total);
                return t > 0 ? (float)Interlocked.Read(ref received) / t : 0f;
            }
        }

        public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }

        public void Dispose() { cancel.Cancel(); }

        async Task Fetch(string address)
        {
            try
            {
                if (address.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    string path = Uri.UnescapeDataString(address.Substring("file://".Length));
                    data = await File.ReadAllBytesAsync(path, cancel.Token);
                    Interlocked.Exchange(ref received, data.Length);
                }
                else if (address.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || address.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    using (HttpResponseMessage resp = await http.GetAsync(address, HttpCompletionOption.ResponseHeadersRead, cancel.Token))
                    {
                        Interlocked.Exchange(ref total, resp.Content.Headers.ContentLength ?? -1);
                        using (Stream s = await resp.Content.ReadAsStreamAsync(cancel.Token))
                        using (var ms = new MemoryStream())
                        {
                            var buf = new byte[16384];
                            int n;
                            while ((n = await s.ReadAsync(buf, 0, buf.Length, cancel.Token)) > 0)
                            {
                                ms.Write(buf, 0, n);
                                Interlocked.Add(ref received, n);
                            }
                            data = ms.ToArray();
                        }
                        if (!resp.IsSuccessStatusCode) failure = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
                else failure = "<url> malformed";
            }
            catch (OperationCanceledException) { failure = "Request aborted"; }
            catch (Exception e) { failure = e is FileNotFoundException || e is DirectoryNotFoundException ? "Couldn't open file " + address : e.Message; }
            done = true;
        }
    }
}

// UnityEngine.Networking is imported by some scripts, which use nothing from it (downloads go through WWW).
namespace UnityEngine.Networking { internal static class NamespaceMarker { } }
