// Stand-in for UnityEngine.Hash128 (Unity engine): a 128-bit hash written as 32 hex digits.
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct Hash128 : IComparable<Hash128>, IEquatable<Hash128>
    {
        ulong m_Hi;
        ulong m_Lo;

        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3)
        {
            m_Hi = ((ulong)u32_0 << 32) | u32_1;
            m_Lo = ((ulong)u32_2 << 32) | u32_3;
        }

        public Hash128(ulong u64_0, ulong u64_1)
        {
            m_Hi = u64_0;
            m_Lo = u64_1;
        }

        public bool isValid { get { return m_Hi != 0 || m_Lo != 0; } }

        /// <summary>32 hex digits (fewer are zero-padded on the right); anything else gives the zero (invalid) hash.</summary>
        public static Hash128 Parse(string hashString)
        {
            if (string.IsNullOrEmpty(hashString)) return new Hash128();
            string s = hashString.Trim();
            if (s.Length > 32) s = s.Substring(0, 32);
            s = s.PadRight(32, '0');
            ulong hi, lo;
            if (!ulong.TryParse(s.Substring(0, 16), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hi) ||
                !ulong.TryParse(s.Substring(16, 16), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out lo))
                return new Hash128();
            return new Hash128(hi, lo);
        }

        /// <summary>The hash of a string: its MD5.</summary>
        public static Hash128 Compute(string data)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                // Unity's Hash128.Compute uses its own non-cryptographic hash rather than MD5, so
                // a hash made here does not match the one Unity gives for the same string.
                byte[] h = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(data ?? ""));
                return Parse(BitConverter.ToString(h).Replace("-", ""));
            }
        }

        public override string ToString()
        {
            return m_Hi.ToString("x16", CultureInfo.InvariantCulture) + m_Lo.ToString("x16", CultureInfo.InvariantCulture);
        }

        public bool Equals(Hash128 other) { return m_Hi == other.m_Hi && m_Lo == other.m_Lo; }

        public override bool Equals(object obj) { return obj is Hash128 h && Equals(h); }

        public override int GetHashCode() { return m_Hi.GetHashCode() ^ (m_Lo.GetHashCode() * 397); }

        public int CompareTo(Hash128 rhs)
        {
            int c = m_Hi.CompareTo(rhs.m_Hi);
            return c != 0 ? c : m_Lo.CompareTo(rhs.m_Lo);
        }

        public static bool operator ==(Hash128 a, Hash128 b) { return a.Equals(b); }

        public static bool operator !=(Hash128 a, Hash128 b) { return !a.Equals(b); }

        public static bool operator <(Hash128 a, Hash128 b) { return a.CompareTo(b) < 0; }

        public static bool operator >(Hash128 a, Hash128 b) { return a.CompareTo(b) > 0; }
    }
}
