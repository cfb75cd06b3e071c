// Stand-in for UnityEngine.Networking.UnityWebRequest (Unity engine): real HTTP through the shared HttpClient, finished off the main thread, observed from the frame loop.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbCREATE = "CREATE";
        public const string kHttpVerbDELETE = "DELETE";

        string m_Url;
        string m_Method = kHttpVerbGET;
        readonly List<KeyValuePair<string, string>> m_Headers = new List<KeyValuePair<string, string>>();
        HttpTransport.Exchange m_Exchange;
        UnityWebRequestAsyncOperation m_Operation;
        bool m_Disposed;

        public UnityWebRequest() { }

        public UnityWebRequest(string url) { this.url = url; }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        // ---- factories ----
        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        }

        public static UnityWebRequest Delete(string uri)
        {
            // As in Unity: no download or upload handler is attached.
            return new UnityWebRequest(uri, kHttpVerbDELETE);
        }

        public static UnityWebRequest Put(string uri, string bodyData)
        {
            return Put(uri, Encoding.UTF8.GetBytes(bodyData ?? ""));
        }

        public static UnityWebRequest Put(string uri, byte[] bodyData)
        {
            return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData));
        }

        /// <summary>Sends postData URL-encoded as application/x-www-form-urlencoded.</summary>
        public static UnityWebRequest Post(string uri, string postData)
        {
            var request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), null);
            if (!string.IsNullOrEmpty(postData))
            {
                var upload = new UploadHandlerRaw(Encoding.UTF8.GetBytes(Uri.EscapeDataString(postData)));
                upload.contentType = "application/x-www-form-urlencoded";
                request.uploadHandler = upload;
            }
            return request;
        }

        // ---- properties ----
        public string url
        {
            get { return m_Url; }
            set
            {
                CheckNotSent();
                m_Url = value;
            }
        }

        public string method
        {
            get { return m_Method; }
            set
            {
                CheckNotSent();
                string upper = (value ?? kHttpVerbGET).ToUpperInvariant();
                switch (upper)
                {
                    case kHttpVerbGET:
                    case kHttpVerbPOST:
                    case kHttpVerbPUT:
                    case kHttpVerbHEAD:
                    case kHttpVerbDELETE:
                    case kHttpVerbCREATE:
                        m_Method = upper;
                        break;
                    default:
                        m_Method = value;
                        break;
                }
            }
        }

        public DownloadHandler downloadHandler { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public bool disposeDownloadHandlerOnDispose { get; set; } = true;

        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        /// <summary>Seconds before the request is aborted; 0 means no timeout.</summary>
        public int timeout { get; set; }

        public bool isDone { get { return m_Exchange != null && m_Exchange.IsDone; } }

        public bool isNetworkError { get { return isDone && m_Exchange.NetworkError; } }

        public bool isHttpError { get { return isDone && !m_Exchange.NetworkError && m_Exchange.ResponseCode >= 400; } }

        public string error
        {
            get { return isDone ? m_Exchange.Error : null; }
        }

        /// <summary>-1 until the response is in; 0 when no HTTP response came (network error, file read).</summary>
        public long responseCode
        {
            get { return isDone ? m_Exchange.ResponseCode : -1; }
        }

        public float downloadProgress
        {
            get { return m_Exchange == null ? -1f : m_Exchange.DownloadProgress; }
        }

        public ulong downloadedBytes { get { return m_Exchange == null ? 0UL : (ulong)m_Exchange.BytesReceived; } }


        // ---- headers ----
        public void SetRequestHeader(string name, string value)
        {
            CheckNotSent();
            // Only the name is checked here. Unity also throws on a null value and on header names
            // that callers may not set, such as Content-Length.
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("Cannot set a Request Header with a null or empty name");
            for (int i = 0; i < m_Headers.Count; i++)
            {
                if (string.Equals(m_Headers[i].Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    m_Headers[i] = new KeyValuePair<string, string>(name, value);
                    return;
                }
            }
            m_Headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public string GetResponseHeader(string name)
        {
            if (!isDone || m_Exchange.ResponseHeaders == null) return null;
            string value;
            return m_Exchange.ResponseHeaders.TryGetValue(name, out value) ? value : null;
        }

        public Dictionary<string, string> GetResponseHeaders()
        {
            if (!isDone || m_Exchange.ResponseHeaders == null) return null;
            return new Dictionary<string, string>(m_Exchange.ResponseHeaders);
        }

        // ---- sending ----
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Disposed) throw new ObjectDisposedException("UnityWebRequest");
            if (m_Exchange != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its request cannot be sent again");
            var exchange = new HttpTransport.Exchange
            {
                Method = m_Method,
                Url = m_Url,
                TimeoutSeconds = timeout,
                Body = uploadHandler == null ? null : uploadHandler.data,
                ContentType = uploadHandler == null ? null : uploadHandler.contentType
            };
            exchange.Headers.AddRange(m_Headers);
            var handler = downloadHandler;
            m_Operation = new UnityWebRequestAsyncOperation(this);
            var operation = m_Operation;
            exchange.Finished = () =>
            {
                if (handler != null) handler.Receive(exchange.NetworkError ? null : exchange.Data);
            };
            exchange.FinishedOnMainThread = operation.Complete;
            m_Exchange = exchange;
            exchange.Start();
            return operation;
        }

        public void Abort()
        {
            if (m_Exchange != null) m_Exchange.Abort();
        }

        public void Dispose()
        {
            if (m_Disposed) return;
            m_Disposed = true;
            if (m_Exchange != null && !m_Exchange.IsDone) m_Exchange.Abort();
            if (disposeDownloadHandlerOnDispose && downloadHandler != null) downloadHandler.Dispose();
            if (disposeUploadHandlerOnDispose && uploadHandler != null) uploadHandler.Dispose();
        }

        void CheckNotSent()
        {
            if (m_Exchange != null) throw new InvalidOperationException("UnityWebRequest has already been sent and its properties cannot be changed");
        }
    }
}
