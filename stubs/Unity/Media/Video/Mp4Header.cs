// Part of the UnityEngine.Video.VideoPlayer stand-in (Unity engine): reads length, frame count and frame rate from an MP4/MOV file's moov box.
using System;
using System.Text;

namespace UnityEngine.Video
{
    internal static class Mp4Header
    {
        /// <summary>False when the bytes hold no moov/mvhd box.</summary>
        internal static bool Read(byte[] d, out double length, out ulong frameCount, out float frameRate)
        {
            length = 0; frameCount = 0; frameRate = 0;
            int moovStart, moovEnd;
            if (!FindBox(d, 0, d.Length, "moov", out moovStart, out moovEnd)) return false;
            int s, e;
            if (!FindBox(d, moovStart, moovEnd, "mvhd", out s, out e)) return false;
            ulong timescale, duration;
            if (!ReadTimes(d, s, e, out timescale, out duration) || timescale == 0) return false;
            length = (double)duration / timescale;

            // The video track: trak > mdia with hdlr 'vide'; frames = sample count in stbl/stts.
            int pos = moovStart;
            while (FindBox(d, pos, moovEnd, "trak", out s, out e))
            {
                pos = e;
                int mdiaS, mdiaE;
                if (!FindBox(d, s, e, "mdia", out mdiaS, out mdiaE)) continue;
                int hS, hE;
                if (!FindBox(d, mdiaS, mdiaE, "hdlr", out hS, out hE) || hS + 12 > hE) continue;
                if (Encoding.ASCII.GetString(d, hS + 8, 4) != "vide") continue;
                int mS, mE, minfS, minfE, stblS, stblE, sttsS, sttsE;
                ulong trackScale, trackDuration;
                if (!FindBox(d, mdiaS, mdiaE, "mdhd", out mS, out mE) || !ReadTimes(d, mS, mE, out trackScale, out trackDuration)) continue;
                if (!FindBox(d, mdiaS, mdiaE, "minf", out minfS, out minfE) || !FindBox(d, minfS, minfE, "stbl", out stblS, out stblE)) continue;
                if (!FindBox(d, stblS, stblE, "stts", out sttsS, out sttsE) || sttsS + 8 > sttsE) continue;
                uint entries = BigEndian32(d, sttsS + 4);
                ulong count = 0;
                for (uint i = 0; i < entries && sttsS + 8 + i * 8 + 8 <= sttsE; i++)
                    count += BigEndian32(d, (int)(sttsS + 8 + i * 8));
                frameCount = count;
                double trackLength = trackScale == 0 ? 0 : (double)trackDuration / trackScale;
                if (trackLength > 0 && count > 0) frameRate = (float)(count / trackLength);
                break;
            }
            if (frameCount == 0 && length > 0)
            {
                // No video track described: count frames at a standard 30 per second.
                frameRate = 30f;
                frameCount = (ulong)Math.Round(length * 30.0);
            }
            return true;
        }

        // The box's body (after its 8- or 16-byte header) within [start, end).
        static bool FindBox(byte[] d, int start, int end, string type, out int bodyStart, out int bodyEnd)
        {
            bodyStart = bodyEnd = 0;
            int pos = start;
            while (pos + 8 <= end)
            {
                ulong size = BigEndian32(d, pos);
                string t = Encoding.ASCII.GetString(d, pos + 4, 4);
                int header = 8;
                if (size == 1)
                {
                    if (pos + 16 > end) return false;
                    size = ((ulong)BigEndian32(d, pos + 8) << 32) | BigEndian32(d, pos + 12);
                    header = 16;
                }
                else if (size == 0) size = (ulong)(end - pos);
                if (size < (ulong)header || (ulong)pos + size > (ulong)end) return false;
                if (t == type)
                {
                    bodyStart = pos + header;
                    bodyEnd = (int)((ulong)pos + size);
                    return true;
                }
                pos = (int)((ulong)pos + size);
            }
            return false;
        }

        // mvhd/mdhd: version, flags, creation, modification, timescale, duration.
        static bool ReadTimes(byte[] d, int s, int e, out ulong timescale, out ulong duration)
        {
            timescale = duration = 0;
            if (s + 4 > e) return false;
            if (d[s] == 1)
            {
                if (s + 32 > e) return false;
                timescale = BigEndian32(d, s + 20);
                duration = ((ulong)BigEndian32(d, s + 24) << 32) | BigEndian32(d, s + 28);
            }
            else
            {
                if (s + 20 > e) return false;
                timescale = BigEndian32(d, s + 12);
                duration = BigEndian32(d, s + 16);
            }
            return true;
        }

        static uint BigEndian32(byte[] d, int o)
        {
            return (uint)(d[o] << 24 | d[o + 1] << 16 | d[o + 2] << 8 | d[o + 3]);
        }
    }
}
