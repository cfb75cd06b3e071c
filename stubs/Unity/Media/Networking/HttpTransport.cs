// Stand-in for the Unity engine's HTTP stack (used by UnityWebRequest and WWW): one shared HttpClient, file reads for file:// and local paths.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// <summary>
    /// Runs one HTTP exchange off the main thread. The caller polls <see cref="Exchange.IsDone"/>
    /// from the frame loop (coroutines) and reads the result once it is set.
    /// </summary>
    internal static class HttpTransport
    {
        /// <summary>
        /// Cookies are never stored or sent, whereas Unity keeps a cookie cache across requests.
        /// </summary>
        static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseCookies = false, AllowAutoRedirect = true })
        {
            Timeout = Timeout.InfiniteTimeSpan
        };

        internal sealed class Exchange
        {
            public string Method = "GET";
            public string Url;
            public byte[] Body;
            public string ContentType;
            public readonly List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();
            public int TimeoutSeconds;
            /// <summary>Runs on the worker thread once the result is set, before IsDone turns true.</summary>
            public Action Finished;
            /// <summary>Posted to the main thread (next frame) after IsDone turned true.</summary>
            public Action FinishedOnMainThread;

            // Written by the worker, read by the main thread.
            volatile bool m_Done;
            public long ResponseCode;
            public byte[] Data;
            public string Error;
            public bool NetworkError;
            public bool Aborted;
            public Dictionary<string, string> ResponseHeaders;
            long m_Received;
            long m_Expected = -1;
            long m_Sent;
            readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();

            public bool IsDone { get { return m_Done; } }
            public long BytesReceived { get { return Interlocked.Read(ref m_Received); } }
            public long BytesExpected { get { return Interlocked.Read(ref m_Expected); } }
            public long BytesSent { get { return Interlocked.Read(ref m_Sent); } }

            public float DownloadProgress
            {
                get
                {
                    if (m_Done) return 1f;
                    long expected = BytesExpected;
                    if (expected <= 0) return BytesReceived > 0 ? 0.5f : 0f;
                    return Mathf.Clamp01((float)BytesReceived / expected);
                }
            }

            public void Start()
            {
                Task.Run(RunAsync);
            }

            public void Abort()
            {
                if (m_Done) return;
                Aborted = true;
                try { m_Cancel.Cancel(); } catch (ObjectDisposedException) { }
            }

            async Task RunAsync()
            {
                try
                {
                    if (TryLocalPath(Url, out string path))
                        ReadFile(path);
                    else
                        await SendAsync();
                }
                catch (Exception e)
                {
                    NetworkError = true;
                    ResponseCode = 0;
                    if (Aborted) Error = "Request aborted";
                    else if (e is OperationCanceledException) Error = "Request timeout";
                    else Error = DescribeError(e);
                }
                finally
                {
                    try { Finished?.Invoke(); }
                    catch (Exception e) { Debug.LogException(e); }
                    m_Done = true;
                    if (FinishedOnMainThread != null) StandIn.Player.Post(FinishedOnMainThread);
                }
            }

            void ReadFile(string path)
            {
                if (!File.Exists(path))
                {
                    NetworkError = true;
                    Error = "Cannot connect to destination host";
                    ResponseCode = 0;
                    return;
                }
                byte[] data = File.ReadAllBytes(path);
                Interlocked.Exchange(ref m_Expected, data.LongLength);
                Interlocked.Exchange(ref m_Received, data.LongLength);
                Data = data;
                ResponseCode = 0; // file reads carry no HTTP status, as in Unity
                ResponseHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            }

            async Task SendAsync()
            {
                using var message = new HttpRequestMessage(new HttpMethod(Method.ToUpperInvariant()), Url);
                if (Body != null)
                {
                    message.Content = new ByteArrayContent(Body);
                    Interlocked.Exchange(ref m_Sent, Body.LongLength);
                }
                foreach (var h in Headers)
                {
                    if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        if (message.Content == null) message.Content = new ByteArrayContent(new byte[0]);
                        message.Content.Headers.Remove("Content-Type");
                        message.Content.Headers.TryAddWithoutValidation("Content-Type", h.Value);
                        continue;
                    }
                    if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value) && message.Content != null)
                        message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
                if (message.Content != null && ContentType != null && message.Content.Headers.ContentType == null)
                    message.Content.Headers.TryAddWithoutValidation("Content-Type", ContentType);

                using (var cts = CancellationTokenSource.CreateLinkedTokenSource(m_Cancel.Token))
                {
                    if (TimeoutSeconds > 0) cts.CancelAfter(TimeSpan.FromSeconds(TimeoutSeconds));
                    using (var response = await s_Client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, cts.Token).ConfigureAwait(false))
                    {
                        var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        foreach (var h in response.Headers) headers[h.Key] = string.Join(", ", h.Value);
                        foreach (var h in response.Content.Headers) headers[h.Key] = string.Join(", ", h.Value);
                        ResponseHeaders = headers;
                        if (response.Content.Headers.ContentLength.HasValue)
                            Interlocked.Exchange(ref m_Expected, response.Content.Headers.ContentLength.Value);

                        var buffer = new MemoryStream();
                        using (var stream = await response.Content.ReadAsStreamAsync(cts.Token).ConfigureAwait(false))
                        {
                            var chunk = new byte[16384];
                            int n;
                            while ((n = await stream.ReadAsync(chunk, 0, chunk.Length, cts.Token).ConfigureAwait(false)) > 0)
                            {
                                buffer.Write(chunk, 0, n);
                                Interlocked.Add(ref m_Received, n);
                            }
                        }
                        Data = buffer.ToArray();
                        ResponseCode = (long)response.StatusCode;
                        if (ResponseCode >= 400)
                            Error = "HTTP/1.1 " + ResponseCode + " " + response.ReasonPhrase;
                    }
                }
            }
        }

        /// <summary>file:// URLs and absolute paths are read from disk.</summary>
        internal static bool TryLocalPath(string url, out string path)
        {
            path = null;
            if (string.IsNullOrEmpty(url)) return false;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                path = Uri.UnescapeDataString(url.Substring("file://".Length));
                return true;
            }
            // Only the part after !/ is opened, as a plain file path, so nothing is read from
            // inside the archive as Unity does on Android.
            if (url.StartsWith("jar:file://", StringComparison.OrdinalIgnoreCase))
            {
                path = Uri.UnescapeDataString(url.Substring("jar:file://".Length));
                int bang = path.IndexOf("!/", StringComparison.Ordinal);
                if (bang >= 0) path = path.Substring(bang + 2);
                return true;
            }
            if (url.StartsWith("/") || (url.Length > 2 && url[1] == ':' && (url[2] == '\\' || url[2] == '/')))
            {
                path = url;
                return true;
            }
            return false;
        }

        static string DescribeError(Exception e)
        {
            while (e.InnerException != null && (e is HttpRequestException || e is AggregateException))
                e = e.InnerException;
            if (e is System.Net.Sockets.SocketException se)
            {
                switch (se.SocketErrorCode)
                {
                    case System.Net.Sockets.SocketError.HostNotFound:
                    case System.Net.Sockets.SocketError.NoData:
                        return "Cannot resolve destination host";
                    default:
                        return "Cannot connect to destination host";
                }
            }
            if (e is UriFormatException || e is InvalidOperationException) return "Malformed URL";
            return "Unknown Error: " + e.Message;
        }
    }
}
