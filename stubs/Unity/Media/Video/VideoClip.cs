// Stand-in for UnityEngine.Video.VideoClip / VideoSource / VideoRenderMode (Unity engine): a video asset and the player's settings enums.
namespace UnityEngine.Video
{
    public sealed class VideoClip : Object
    {
        internal byte[] m_Data;

        VideoClip() { }

        internal static VideoClip FromBytes(string name, string path, byte[] data)
        {
            var clip = new VideoClip { name = name, originalPath = path, m_Data = data };
            double length;
            ulong frames;
            float rate;
            // Only MP4/MOV headers are read. A WebM clip, which Unity imports, keeps length,
            // frameCount and frameRate at 0 here.
            if (data != null && Mp4Header.Read(data, out length, out frames, out rate))
            {
                clip.length = length;
                clip.frameCount = frames;
                clip.frameRate = rate;
            }
            return clip;
        }

        public string originalPath { get; private set; }

        public double length { get; private set; }

        public ulong frameCount { get; private set; }

        public double frameRate { get; private set; }
    }

    public enum VideoSource
    {
        VideoClip = 0,
        Url = 1
    }

    public enum VideoRenderMode
    {
        CameraFarPlane = 0,
        CameraNearPlane = 1,
        RenderTexture = 2,
        MaterialOverride = 3,
        APIOnly = 4
    }
}
