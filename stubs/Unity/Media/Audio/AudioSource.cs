// Stand-in for UnityEngine.AudioSource (Unity engine): playback as plain state on the frame clock; isPlaying turns false once the clip's length has passed (unless looping). Play and Pause are reported in the log.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] float m_Pitch = 1f;
        [SerializeField] bool m_Mute;
        [SerializeField] bool m_Loop;
        [SerializeField] bool m_PlayOnAwake = true;
        bool m_Playing;           // Play was called and the clip has not ended or been stopped
        bool m_Paused;
        float m_Position;         // seconds into the clip when not advancing
        float m_StartClock;       // Time.unscaledTime when the position last started advancing
        float m_OneShotEnd = -1f; // Time.unscaledTime when the last PlayOneShot ends

        public AudioClip clip
        {
            get { return m_Clip; }
            set
            {
                if (ReferenceEquals(m_Clip, value)) return;
                m_Clip = value;
                m_Playing = false;
                m_Paused = false;
                m_Position = 0f;
            }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set
            {
                Advance();
                m_Pitch = value;
            }
        }

        public bool mute { get { return m_Mute; } set { m_Mute = value; } }

        public bool loop { get { return m_Loop; } set { m_Loop = value; } }

        public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }


        static float Now { get { return Time.unscaledTime; } }

        float ClipLength { get { return m_Clip == null ? 0f : m_Clip.length; } }

        // Brings m_Position up to now and ends playback when a non-looping clip has run out.
        void Advance()
        {
            if (m_Playing && !isActiveAndEnabled)
            {
                // Unity stops a source whose object or component is switched off.
                m_Playing = false;
                m_Paused = false;
                m_Position = 0f;
                return;
            }
            if (!m_Playing || m_Paused) return;
            float now = Now;
            float position = m_Position + (now - m_StartClock) * System.Math.Max(0f, m_Pitch);
            m_StartClock = now;
            float length = ClipLength;
            if (length <= 0f)
            {
                m_Playing = false;
                m_Position = 0f;
                return;
            }
            if (position >= length)
            {
                if (loop) position %= length;
                else
                {
                    m_Playing = false;
                    position = 0f;
                }
            }
            m_Position = position;
        }

        public bool isPlaying
        {
            get
            {
                Advance();
                bool oneShot = m_OneShotEnd >= 0f && Now < m_OneShotEnd && isActiveAndEnabled;
                return (m_Playing && !m_Paused) || oneShot;
            }
        }

        /// <summary>Seconds into the clip.</summary>
        public float time
        {
            get
            {
                Advance();
                return m_Position;
            }
            set
            {
                Advance();
                float length = ClipLength;
                m_Position = Mathf.Clamp(value, 0f, length > 0f ? length : 0f);
                m_StartClock = Now;
            }
        }

        /// <summary>Starts the clip from the current position (0 after Stop or the end; a playing clip restarts).</summary>
        public void Play()
        {
            Advance();
            if (m_Clip == null) return;
            if (m_Playing && !m_Paused) m_Position = 0f;
            m_Playing = true;
            m_Paused = false;
            m_StartClock = Now;
            Debug.Log("AudioSource " + gameObject.name + ": plays " + m_Clip.name + " at volume " + m_Volume);
        }

        public void Pause()
        {
            Advance();
            if (m_Playing) m_Paused = true;
            if (m_Clip != null) Debug.Log("AudioSource " + gameObject.name + ": pauses " + m_Clip.name);
        }

        public void Stop()
        {
            m_Playing = false;
            m_Paused = false;
            m_Position = 0f;
            m_OneShotEnd = -1f;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) return;
            float end = Now + clip.length;
            if (end > m_OneShotEnd) m_OneShotEnd = end;
        }

        /// <summary>Plays the clip on a temporary "One shot audio" object that is destroyed when the clip ends.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            PlayClipAtPoint(clip, position, 1f);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            if (clip == null) return;
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            var source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.Play();
            Destroy(go, clip.length);
        }
    }

    public sealed class AudioListener : Behaviour
    {
        static float s_Volume = 1f;

        public static float volume
        {
            get { return s_Volume; }
            set { s_Volume = Mathf.Clamp01(value); }
        }

        public static bool pause { get; set; }
    }
}
