// Stand-in for UnityEngine.Screen (Unity engine): a 750x1334 portrait phone screen.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 750; } }
        public static int height { get { return 1334; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
