// Stand-in for UnityEngine.Random (Unity engine): pseudo-random numbers.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random s_Random = new System.Random();

        // Float range includes max.
        public static float Range(float minInclusive, float maxInclusive)
        {
            lock (s_Random) return minInclusive + (float)s_Random.NextDouble() * (maxInclusive - minInclusive);
        }

        // Int range excludes max (returns min when max <= min).
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive <= minInclusive) return minInclusive;
            lock (s_Random) return s_Random.Next(minInclusive, maxExclusive);
        }

        public static float value
        {
            get { lock (s_Random) return (float)s_Random.NextDouble(); }
        }
    }
}
