// Stand-in for UnityEngine.Networking.DownloadHandler / DownloadHandlerBuffer (Unity engine): holds the bytes a request received.
using System;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        byte[] m_Data;
        volatile bool m_IsDone;

        internal DownloadHandler() { }

        public bool isDone { get { return m_IsDone; } }

        public byte[] data { get { return GetData(); } }

        public string text { get { return GetText(); } }

        protected virtual byte[] GetData() { return m_Data; }

        protected virtual string GetText()
        {
            byte[] d = GetData();
            if (d == null) return null;
            return DecodeText(d);
        }

        // Called from the transport (any thread) once the whole body is in, before the request reports done.
        internal virtual void Receive(byte[] body)
        {
            m_Data = body;
            m_IsDone = true;
        }

        internal static string DecodeText(byte[] d)
        {
            int start = d.Length >= 3 && d[0] == 0xEF && d[1] == 0xBB && d[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(d, start, d.Length - start);
        }

        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public DownloadHandlerBuffer() { }

        public static string GetContent(UnityWebRequest www)
        {
            return www.downloadHandler == null ? null : www.downloadHandler.text;
        }
    }
}
