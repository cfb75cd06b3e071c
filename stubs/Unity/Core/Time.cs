// Stand-in for UnityEngine.Time (Unity engine): frame times advanced by StandIn.Player.Frame.
using System.Diagnostics;

namespace UnityEngine
{
    /// <summary>
    /// Time values move only when Advance is called once a frame, and realtimeSinceStartup counts
    /// from this class's first use rather than from process start.
    /// </summary>
    public static class Time
    {
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        internal static float s_Time, s_UnscaledTime, s_DeltaTime, s_UnscaledDeltaTime;
        internal static int s_FrameCount;
        internal static bool s_InFixedStep;   // FixedUpdate runs: deltaTime is the fixed step
        static float s_TimeScale = 1f;
        /// <summary>
        /// Fixed here, while Unity exposes this cap as the settable Time.maximumDeltaTime.
        /// </summary>
        const float MaximumDeltaTime = 1f / 3f;   // a long stall counts as at most this much game time

        public static float time { get { return s_Time; } }
        public static float deltaTime { get { return s_InFixedStep ? fixedDeltaTime : s_DeltaTime; } }
        public static float unscaledTime { get { return s_UnscaledTime; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get { return s_FrameCount; } }
        public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        // One frame has passed (StandIn.Player.Frame).
        internal static void Advance(float unscaledDelta)
        {
            if (unscaledDelta > MaximumDeltaTime) unscaledDelta = MaximumDeltaTime;
            s_FrameCount++;
            s_UnscaledDeltaTime = unscaledDelta;
            s_UnscaledTime += unscaledDelta;
            s_DeltaTime = unscaledDelta * s_TimeScale;
            s_Time += s_DeltaTime;
        }

        internal static void Reset()
        {
            s_Time = s_UnscaledTime = s_DeltaTime = s_UnscaledDeltaTime = 0f;
            s_FrameCount = 0;
            s_TimeScale = 1f;
        }
    }
}
