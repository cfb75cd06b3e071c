// Stand-in for UnityEngine.TextAsset (Unity engine): a text or binary file asset.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        [SerializeField] byte[] m_Bytes = new byte[0];

        public TextAsset() { }

        public TextAsset(string text)
        {
            m_Bytes = Encoding.UTF8.GetBytes(text ?? "");
        }

        internal static TextAsset FromBytes(byte[] bytes, string name)
        {
            return new TextAsset { m_Bytes = bytes ?? new byte[0], name = name ?? "" };
        }

        public string text { get { return Networking.DownloadHandler.DecodeText(m_Bytes); } }

        /// <summary>
        /// Returns the stored array itself; Unity returns a new copy on each read.
        /// </summary>
        public byte[] bytes { get { return m_Bytes; } }

        public override string ToString() { return text; }
    }
}
