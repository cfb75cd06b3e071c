// Stand-in for UnityEngine.AudioClip / AudioType (Unity engine): a named clip whose length comes from the file's header (WAV, MP3, OGG); nothing is decoded or heard.
using System;

namespace UnityEngine
{
    public enum AudioType
    {
        UNKNOWN = 0,
        ACC = 1,
        AIFF = 2,
        IT = 10,
        MOD = 12,
        MPEG = 13,
        OGGVORBIS = 14,
        S3M = 17,
        WAV = 20,
        XM = 21,
        XMA = 22,
        VAG = 23,
        AUDIOQUEUE = 24
    }

    public sealed class AudioClip : Object
    {
        float m_Length;
        int m_Samples;
        int m_Channels;
        int m_Frequency;

        AudioClip() { }

        public float length { get { return m_Length; } }

        public int samples { get { return m_Samples; } }

        public int channels { get { return m_Channels; } }

        public int frequency { get { return m_Frequency; } }

        /// <summary>The clip's header was read when it was made; there is nothing more to load.</summary>
        public bool LoadAudioData()
        {
            return true;
        }

        /// <summary>
        /// The stream argument is ignored, since the clip holds no sample data either way; in
        /// Unity, true makes a streamed clip.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            if (channels <= 0 || frequency <= 0) throw new ArgumentException("Number of channels and frequency must be greater than 0");
            return new AudioClip
            {
                name = name,
                m_Samples = lengthSamples,
                m_Channels = channels,
                m_Frequency = frequency,
                m_Length = (float)lengthSamples / frequency
            };
        }

        internal static AudioType TypeFromName(string name)
        {
            string n = (name ?? "").ToLowerInvariant();
            int q = n.IndexOfAny(new[] { '?', '#' });
            if (q >= 0) n = n.Substring(0, q);
            if (n.EndsWith(".wav")) return AudioType.WAV;
            if (n.EndsWith(".mp3")) return AudioType.MPEG;
            if (n.EndsWith(".ogg")) return AudioType.OGGVORBIS;
            return AudioType.UNKNOWN;
        }

        /// <summary>Reads the clip's format and length from the file bytes; null when they are not WAV, MP3 or OGG audio.</summary>
        internal static AudioClip FromBytes(byte[] data, string name, AudioType type)
        {
            if (data == null || data.Length == 0) return null;
            int channels, frequency;
            long samples;
            bool ok;
            // Only WAV, Ogg Vorbis and MP3 bytes yield a clip here; Unity also imports AIFF and
            // tracker modules (IT, MOD, S3M, XM), which give null here.
            if (IsWav(data)) ok = AudioHeaders.ReadWav(data, out channels, out frequency, out samples);
            else if (IsOgg(data)) ok = AudioHeaders.ReadOgg(data, out channels, out frequency, out samples);
            else if (type == AudioType.MPEG || type == AudioType.UNKNOWN) ok = AudioHeaders.ReadMp3(data, out channels, out frequency, out samples);
            else { ok = false; channels = frequency = 0; samples = 0; }
            if (!ok) return null;
            var clip = Create(name ?? "", (int)Math.Min(samples, int.MaxValue), channels, frequency, false);
            clip.m_Length = (float)((double)samples / frequency);
            return clip;
        }

        static bool IsWav(byte[] d)
        {
            return d.Length >= 12 && d[0] == 'R' && d[1] == 'I' && d[2] == 'F' && d[3] == 'F' && d[8] == 'W' && d[9] == 'A' && d[10] == 'V' && d[11] == 'E';
        }

        static bool IsOgg(byte[] d)
        {
            return d.Length >= 4 && d[0] == 'O' && d[1] == 'g' && d[2] == 'g' && d[3] == 'S';
        }
    }
}
