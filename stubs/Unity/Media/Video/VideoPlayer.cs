// Stand-in for UnityEngine.Video.VideoPlayer (Unity engine): prepares by fetching the video (URL or clip) and reading its MP4 header; playback is plain state advanced each frame, firing prepareCompleted/started/loopPointReached/errorReceived as Unity does. Nothing is decoded or shown.
using System;
using System.Collections.Generic;
using UnityEngine.Networking;

namespace UnityEngine.Video
{
    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);

        public event EventHandler prepareCompleted;
        public event EventHandler started;
        public event EventHandler loopPointReached;
        public event ErrorEventHandler errorReceived;

        static readonly List<VideoPlayer> s_Active = new List<VideoPlayer>();
        static bool s_Hooked;

        [SerializeField] VideoSource m_Source = VideoSource.VideoClip;
        [SerializeField] string m_Url;
        [SerializeField] VideoClip m_Clip;
        [SerializeField] RenderTexture m_TargetTexture;
        [SerializeField] bool m_PlayOnAwake = true;
        [SerializeField] bool m_Looping;
        [SerializeField] float m_PlaybackSpeed = 1f;
        [SerializeField] VideoRenderMode m_RenderMode = VideoRenderMode.CameraFarPlane;
        HttpTransport.Exchange m_Fetch;
        bool m_Preparing;
        bool m_Prepared;
        bool m_PlayRequested;
        bool m_Paused;
        bool m_StartedFired;
        double m_Time;
        double m_Length;
        ulong m_FrameCount;
        float m_FrameRate;
        readonly Dictionary<ushort, float> m_Volumes = new Dictionary<ushort, float>();

        // ---- source ----
        public VideoSource source
        {
            get { return m_Source; }
            set
            {
                if (m_Source == value) return;
                Stop();
                m_Source = value;
            }
        }

        /// <summary>Setting a url switches the source to Url and drops what was prepared.</summary>
        public string url
        {
            get { return m_Url; }
            set
            {
                if (m_Url == value && m_Source == VideoSource.Url) return;
                Stop();
                m_Url = value;
                m_Source = VideoSource.Url;
            }
        }

        public VideoClip clip
        {
            get { return m_Clip; }
            set
            {
                if (ReferenceEquals(m_Clip, value) && m_Source == VideoSource.VideoClip) return;
                Stop();
                m_Clip = value;
                m_Source = VideoSource.VideoClip;
            }
        }

        // ---- settings ----
        public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }

        public bool isLooping { get { return m_Looping; } set { m_Looping = value; } }

        public float playbackSpeed { get { return m_PlaybackSpeed; } set { m_PlaybackSpeed = value; } }

        public VideoRenderMode renderMode { get { return m_RenderMode; } set { m_RenderMode = value; } }


        /// <summary>In RenderTexture mode with none assigned, a 1280x720 texture stands in for the prefab's render-texture asset.</summary>
        public RenderTexture targetTexture
        {
            get
            {
                if (m_TargetTexture == null && renderMode == VideoRenderMode.RenderTexture)
                    m_TargetTexture = new RenderTexture(1280, 720, 0) { name = "VideoTexture" };
                return m_TargetTexture;
            }
            set { m_TargetTexture = value; }
        }

        public void SetDirectAudioVolume(ushort trackIndex, float volume) { m_Volumes[trackIndex] = Mathf.Clamp01(volume); }

        public float GetDirectAudioVolume(ushort trackIndex)
        {
            float v;
            return m_Volumes.TryGetValue(trackIndex, out v) ? v : 1f;
        }

        // ---- state ----
        public bool isPrepared { get { return m_Prepared; } }

        public bool isPlaying { get { return m_PlayRequested && !m_Paused; } }

        public bool isPaused { get { return m_PlayRequested && m_Paused; } }

        public double length { get { return m_Prepared ? m_Length : 0.0; } }

        public ulong frameCount { get { return m_Prepared ? m_FrameCount : 0UL; } }

        public float frameRate { get { return m_Prepared ? m_FrameRate : 0f; } }

        public double time
        {
            get { return m_Time; }
            set
            {
                m_Time = Math.Max(0.0, m_Prepared ? Math.Min(value, m_Length) : value);
            }
        }

        /// <summary>-1 until prepared.</summary>
        public long frame
        {
            get
            {
                if (!m_Prepared || m_FrameRate <= 0f) return -1;
                long f = (long)Math.Floor(m_Time * m_FrameRate);
                return m_FrameCount == 0 ? f : Math.Min(f, (long)m_FrameCount - 1);
            }
            set
            {
                if (!m_Prepared || m_FrameRate <= 0f) return;
                time = value / (double)m_FrameRate;
            }
        }

        // ---- control ----
        public void Prepare()
        {
            if (m_Prepared || m_Preparing) return;
            m_Preparing = true;
            if (m_Source == VideoSource.Url)
            {
                if (string.IsNullOrEmpty(m_Url))
                {
                    m_Preparing = false;
                    Raise(errorReceived, "No url set");
                    return;
                }
                // The whole file is downloaded before prepareCompleted can fire. Unity's player
                // streams from a URL.
                m_Fetch = new HttpTransport.Exchange { Url = m_Url };
                m_Fetch.Start();
            }
            Activate();
        }

        public void Play()
        {
            m_PlayRequested = true;
            m_Paused = false;
            if (!m_Prepared) Prepare();
            Activate();
        }

        public void Pause()
        {
            m_PlayRequested = true;
            m_Paused = true;
            if (!m_Prepared) Prepare();
        }

        public void Stop()
        {
            if (m_Fetch != null && !m_Fetch.IsDone) m_Fetch.Abort();
            m_Fetch = null;
            m_Preparing = false;
            m_Prepared = false;
            m_PlayRequested = false;
            m_Paused = false;
            m_StartedFired = false;
            m_Time = 0;
            lock (s_Active) s_Active.Remove(this);
        }

        // ---- the frame tick ----
        void Activate()
        {
            lock (s_Active)
            {
                if (!s_Active.Contains(this)) s_Active.Add(this);
                if (!s_Hooked)
                {
                    s_Hooked = true;
                    StandIn.Player.FrameUpdate += TickAll;
                }
            }
        }

        static void TickAll()
        {
            VideoPlayer[] players;
            lock (s_Active) players = s_Active.ToArray();
            foreach (var p in players) p.Tick();
        }

        void Tick()
        {
            if (!this || !isActiveAndEnabled)
            {
                // Unity stops a player whose object or component is switched off.
                if (this) Stop();
                else lock (s_Active) s_Active.Remove(this);
                return;
            }
            if (m_Preparing) TryFinishPrepare();
            if (m_Prepared && m_PlayRequested && !m_Paused)
            {
                if (!m_StartedFired)
                {
                    m_StartedFired = true;
                    Raise(started);
                }
                else
                {
                    m_Time += Time.unscaledDeltaTime * Math.Max(0f, playbackSpeed);
                }
                if (m_Time >= m_Length)
                {
                    if (isLooping && m_Length > 0)
                    {
                        m_Time %= m_Length;
                        Raise(loopPointReached);
                    }
                    else
                    {
                        m_Time = m_Length;
                        m_PlayRequested = false;
                        Raise(loopPointReached);
                    }
                }
            }
            if (!m_Preparing && !(m_PlayRequested && !m_Paused))
                lock (s_Active) s_Active.Remove(this);
        }

        void TryFinishPrepare()
        {
            byte[] data;
            string what;
            if (m_Source == VideoSource.Url)
            {
                if (m_Fetch == null || !m_Fetch.IsDone) return;
                var fetch = m_Fetch;
                m_Fetch = null;
                if (fetch.NetworkError || fetch.ResponseCode >= 400 || fetch.Data == null)
                {
                    Fail("Can't play movie [" + m_Url + "]: " + (fetch.Error ?? "no data"));
                    return;
                }
                data = fetch.Data;
                what = m_Url;
            }
            else
            {
                if (m_Clip == null)
                {
                    Fail("No video clip set");
                    return;
                }
                data = m_Clip.m_Data;
                what = m_Clip.name;
            }
            double len;
            ulong frames;
            float rate;
            // Any format other than MP4/MOV fails here, including WebM, which Unity's player can
            // play.
            if (data == null || !Mp4Header.Read(data, out len, out frames, out rate))
            {
                Fail("Can't play movie [" + what + "]: not a readable MP4/MOV file");
                return;
            }
            m_Length = len;
            m_FrameCount = frames;
            m_FrameRate = rate;
            m_Preparing = false;
            m_Prepared = true;
            Raise(prepareCompleted);
        }

        void Fail(string message)
        {
            m_Preparing = false;
            m_PlayRequested = false;
            Debug.LogError(message);
            Raise(errorReceived, message);
        }

        void Raise(EventHandler handler)
        {
            if (handler == null) return;
            try { handler(this); }
            catch (Exception e) { Debug.LogException(e); }
        }

        void Raise(ErrorEventHandler handler, string message)
        {
            if (handler == null) return;
            try { handler(this, message); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal override void OnDestroyedByEngine()
        {
            Stop();
            base.OnDestroyedByEngine();
        }
    }
}
