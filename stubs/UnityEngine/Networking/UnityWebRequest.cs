// Stand-in for UnityEngine.Networking's UnityWebRequest, its async operation and download handlers (the Unity
// engine can't be had here): real HTTP through .NET's HttpClient, and file:// URLs or plain paths read from disk.
// The transfer runs in the background (isDone turns true on its own, even while the caller spins); the download
// handler gets the length header, the data in chunks and the completion on that transfer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal readonly byte[] m_buffer;
        volatile bool m_done;
        internal DownloadHandler(byte[] buffer) { m_buffer = buffer; }

        public bool isDone { get => m_done; internal set => m_done = value; }
        public byte[] data => GetData();
        public string text => GetText();

        protected virtual byte[] GetData() => null;
        protected virtual string GetText()
        {
            var d = GetData();
            return d == null ? null : new StreamReader(new MemoryStream(d), Encoding.UTF8, true).ReadToEnd();
        }
        protected virtual bool ReceiveData(byte[] data, int dataLength) => true;
        protected virtual void ReceiveContentLengthHeader(ulong contentLength) { }
        protected virtual void CompleteContent() { }
        protected virtual float GetProgress() => 0f;
        public virtual void Dispose() { }

        internal bool Receive(byte[] d, int n) => ReceiveData(d, n);
        internal void Length(ulong n) => ReceiveContentLengthHeader(n);
        internal void Complete() { CompleteContent(); isDone = true; }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        readonly MemoryStream m_data = new MemoryStream();
        public DownloadHandlerBuffer() : base(null) { }
        protected override bool ReceiveData(byte[] data, int dataLength) { lock (m_data) m_data.Write(data, 0, dataLength); return true; }
        protected override byte[] GetData() { lock (m_data) return m_data.ToArray(); }
    }

    public abstract class DownloadHandlerScript : DownloadHandler
    {
        protected DownloadHandlerScript() : base(null) { }
        protected DownloadHandlerScript(byte[] preallocatedBuffer) : base(preallocatedBuffer) { }
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }
        public UnityWebRequest webRequest { get; }
        public override bool isDone => webRequest.isDone;
        public override float progress => webRequest.downloadProgress;
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET", kHttpVerbHEAD = "HEAD", kHttpVerbPOST = "POST";
        static readonly HttpClient s_client = new HttpClient();

        readonly Dictionary<string, string> m_request = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> m_response = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
        internal HttpContent m_content;
        Task m_task;
        long m_expected = -1, m_received;

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public static UnityWebRequest Head(string url) => new UnityWebRequest(url, kHttpVerbHEAD);

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => responseCode >= 400;
        public bool isDone => m_task != null && m_task.IsCompleted;
        public float downloadProgress => isDone ? 1f : m_expected > 0 ? (float)Interlocked.Read(ref m_received) / m_expected : 0f;

        public void SetRequestHeader(string name, string value) => m_request[name] = value;
        public string GetResponseHeader(string name) { lock (m_response) return m_response.TryGetValue(name, out var v) ? v : null; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call starts nothing and returns a new operation over the same transfer,
            // unlike Unity, which throws InvalidOperationException when a request is sent again.
            m_task ??= Task.Run(Run);
            return new UnityWebRequestAsyncOperation(this);
        }

        async Task Run()
        {
            var h = downloadHandler;
            try
            {
                bool file = url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) || !url.Contains("://");
                if (file)
                {
                    string path = url.Contains("://") ? new Uri(url).LocalPath : url;
                    if (!File.Exists(path)) { Fail("Cannot connect to destination host"); return; }
                    await Receive(File.OpenRead(path), new FileInfo(path).Length, h);
                }
                else
                {
                    var req = new HttpRequestMessage(new HttpMethod(method), url) { Content = m_content };
                    foreach (var p in m_request)
                        if (!req.Headers.TryAddWithoutValidation(p.Key, p.Value)) (req.Content ??= new ByteArrayContent(Array.Empty<byte>())).Headers.TryAddWithoutValidation(p.Key, p.Value);
                    using var resp = await s_client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, m_cancel.Token);
                    responseCode = (long)resp.StatusCode;
                    lock (m_response)
                        foreach (var p in resp.Headers.Concat(resp.Content.Headers)) m_response[p.Key] = string.Join(", ", p.Value);
                    if (isHttpError) error = "HTTP/1.1 " + responseCode + " " + resp.ReasonPhrase;
                    await Receive(await resp.Content.ReadAsStreamAsync(m_cancel.Token), resp.Content.Headers.ContentLength ?? -1, h);
                }
                h?.Complete();
            }
            catch (Exception e) { Fail(e is OperationCanceledException ? "Request aborted" : e.Message); }
        }

        async Task Receive(Stream s, long length, DownloadHandler h)
        {
            using (s)
            {
                m_expected = length;
                if (length >= 0)
                {
                    lock (m_response) m_response["Content-Length"] = length.ToString();
                    h?.Length((ulong)length);
                }
                if (method == kHttpVerbHEAD || h == null) return;
                var buf = h.m_buffer ?? new byte[65536];
                for (int n; (n = await s.ReadAsync(buf, 0, buf.Length, m_cancel.Token)) > 0;)
                {
                    Interlocked.Add(ref m_received, n);
                    if (!h.Receive(buf, n)) throw new IOException("The download handler stopped the transfer");
                }
            }
        }

        void Fail(string message)
        {
            isNetworkError = true;
            error = message;
        }

        public void Dispose()
        {
            m_cancel.Cancel();
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
        }
    }
}
