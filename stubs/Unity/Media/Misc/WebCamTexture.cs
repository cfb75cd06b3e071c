// Stand-in for UnityEngine.WebCamTexture / WebCamDevice (Unity engine): the phone's back and front cameras; a playing camera texture is a blank 640x480 image.
namespace UnityEngine
{
    public struct WebCamDevice
    {
        internal string m_Name;
        internal bool m_FrontFacing;

        public string name { get { return m_Name; } }

        public bool isFrontFacing { get { return m_FrontFacing; } }
    }

    public sealed class WebCamTexture : Texture
    {
        /// <summary>
        /// These two cameras are always the only devices, whereas Unity lists the cameras the
        /// device actually has.
        /// </summary>
        static readonly WebCamDevice[] s_Devices =
        {
            new WebCamDevice { m_Name = "Camera 0", m_FrontFacing = false },
            new WebCamDevice { m_Name = "Camera 1", m_FrontFacing = true }
        };

        bool m_Playing;

        public WebCamTexture() : this("", 640, 480) { }

        public WebCamTexture(string deviceName) : this(deviceName, 640, 480) { }

        public WebCamTexture(int requestedWidth, int requestedHeight) : this("", requestedWidth, requestedHeight) { }

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
        {
            this.deviceName = string.IsNullOrEmpty(deviceName) ? s_Devices[0].name : deviceName;
            this.requestedWidth = requestedWidth;
            this.requestedHeight = requestedHeight;
            Allocate(16, 16, new Color32(0, 0, 0, 255)); // Unity reports 16x16 until the camera starts
        }

        public static WebCamDevice[] devices { get { return (WebCamDevice[])s_Devices.Clone(); } }

        public string deviceName { get; set; }

        public int requestedWidth { get; set; }

        public int requestedHeight { get; set; }

        public bool isPlaying { get { return m_Playing; } }

        public int videoRotationAngle { get { return 0; } }

        public bool videoVerticallyMirrored { get { return false; } }

        /// <summary>
        /// This is true on every frame while the camera plays, whereas in Unity it is true only on
        /// frames when a new camera image arrived.
        /// </summary>
        public bool didUpdateThisFrame { get { return m_Playing; } }

        public void Play()
        {
            if (m_Playing) return;
            m_Playing = true;
            // The image stays black at the requested size, whereas Unity fills it from the camera.
            Allocate(requestedWidth > 0 ? requestedWidth : 640, requestedHeight > 0 ? requestedHeight : 480, new Color32(0, 0, 0, 255));
            Debug.Log("[device] camera " + deviceName + " on");
        }

        public void Pause()
        {
            m_Playing = false;
        }

        public void Stop()
        {
            if (!m_Playing) return;
            m_Playing = false;
            Debug.Log("[device] camera " + deviceName + " off");
        }

        public Color32[] GetPixels32()
        {
            return (Color32[])m_Pixels.Clone();
        }

        internal override void OnDestroyedByEngine()
        {
            Stop();
            base.OnDestroyedByEngine();
        }
    }
}
