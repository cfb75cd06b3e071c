// Part of the AudioClip stand-in (Unity engine): reads channel count, sample rate and sample count from WAV, OGG Vorbis and MP3 bytes.
using System;

namespace UnityEngine
{
    internal static class AudioHeaders
    {
        internal static bool ReadWav(byte[] d, out int channels, out int frequency, out long samples)
        {
            channels = 0; frequency = 0; samples = 0;
            int blockAlign = 0;
            long dataBytes = -1;
            int pos = 12;
            while (pos + 8 <= d.Length)
            {
                string id = System.Text.Encoding.ASCII.GetString(d, pos, 4);
                long size = BitConverter.ToUInt32(d, pos + 4);
                int body = pos + 8;
                if (id == "fmt " && body + 16 <= d.Length)
                {
                    channels = BitConverter.ToUInt16(d, body + 2);
                    frequency = (int)BitConverter.ToUInt32(d, body + 4);
                    blockAlign = BitConverter.ToUInt16(d, body + 12);
                }
                else if (id == "data")
                {
                    dataBytes = Math.Min(size, d.Length - body);
                    break;
                }
                pos = body + (int)size + (int)(size & 1);
            }
            if (channels <= 0 || frequency <= 0 || blockAlign <= 0 || dataBytes < 0) return false;
            samples = dataBytes / blockAlign;
            return true;
        }

        internal static bool ReadOgg(byte[] d, out int channels, out int frequency, out long samples)
        {
            channels = 0; frequency = 0; samples = 0;
            // The first page holds the Vorbis identification header: 0x01 "vorbis", version, channels, rate.
            for (int i = 0; i + 16 < d.Length && i < 512; i++)
            {
                if (d[i] == 1 && d[i + 1] == 'v' && d[i + 2] == 'o' && d[i + 3] == 'r' && d[i + 4] == 'b' && d[i + 5] == 'i' && d[i + 6] == 's')
                {
                    channels = d[i + 11];
                    frequency = (int)BitConverter.ToUInt32(d, i + 12);
                    break;
                }
            }
            if (channels <= 0 || frequency <= 0) return false;
            // The granule position of the last page is the total sample count.
            for (int i = d.Length - 14; i >= 0; i--)
            {
                if (d[i] == 'O' && d[i + 1] == 'g' && d[i + 2] == 'g' && d[i + 3] == 'S')
                {
                    long granule = BitConverter.ToInt64(d, i + 6);
                    if (granule >= 0)
                    {
                        samples = granule;
                        return true;
                    }
                }
            }
            return false;
        }

        static readonly int[] s_Mpeg1Layer3 = { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 0 };
        static readonly int[] s_Mpeg2Layer3 = { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160, 0 };
        static readonly int[] s_Mpeg1Rates = { 44100, 48000, 32000, 0 };

        /// <summary>Walks the MPEG audio frames (after any ID3v2 tag) and counts their samples.</summary>
        internal static bool ReadMp3(byte[] d, out int channels, out int frequency, out long samples)
        {
            channels = 0; frequency = 0; samples = 0;
            int pos = 0;
            if (d.Length > 10 && d[0] == 'I' && d[1] == 'D' && d[2] == '3')
                pos = 10 + ((d[6] & 0x7F) << 21 | (d[7] & 0x7F) << 14 | (d[8] & 0x7F) << 7 | (d[9] & 0x7F));
            int frames = 0;
            while (pos + 4 <= d.Length)
            {
                if (d[pos] != 0xFF || (d[pos + 1] & 0xE0) != 0xE0)
                {
                    if (frames > 0) break; // trailing tag or garbage
                    pos++;
                    continue;
                }
                int version = (d[pos + 1] >> 3) & 3;      // 3 = MPEG1, 2 = MPEG2, 0 = MPEG2.5
                int layer = (d[pos + 1] >> 1) & 3;        // 1 = Layer III
                int bitrateIndex = (d[pos + 2] >> 4) & 15;
                int rateIndex = (d[pos + 2] >> 2) & 3;
                int padding = (d[pos + 2] >> 1) & 1;
                int mode = (d[pos + 3] >> 6) & 3;
                if (version == 1 || layer != 1 || bitrateIndex == 0 || bitrateIndex == 15 || rateIndex == 3)
                {
                    if (frames > 0) break;
                    pos++;
                    continue;
                }
                bool mpeg1 = version == 3;
                int rate = s_Mpeg1Rates[rateIndex] / (mpeg1 ? 1 : (version == 2 ? 2 : 4));
                int bitrate = (mpeg1 ? s_Mpeg1Layer3 : s_Mpeg2Layer3)[bitrateIndex] * 1000;
                int samplesPerFrame = mpeg1 ? 1152 : 576;
                int frameLength = samplesPerFrame / 8 * bitrate / rate + padding;
                if (frameLength <= 4) break;
                if (frames == 0)
                {
                    frequency = rate;
                    channels = mode == 3 ? 1 : 2;
                }
                frames++;
                samples += samplesPerFrame;
                pos += frameLength;
            }
            return frames > 0;
        }
    }
}
