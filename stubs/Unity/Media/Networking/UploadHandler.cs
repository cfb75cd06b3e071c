// Stand-in for UnityEngine.Networking.UploadHandler / UploadHandlerRaw (Unity engine): the request body and its content type.
using System;

namespace UnityEngine.Networking
{
    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;
        string m_ContentType;

        internal UploadHandler() { }

        public byte[] data { get { return m_Data; } }

        public string contentType
        {
            get { return m_ContentType; }
            set { m_ContentType = value; }
        }

        /// <summary>
        /// This stub releases nothing, whereas Unity frees the handler's resources.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            m_Data = data;
        }
    }
}
