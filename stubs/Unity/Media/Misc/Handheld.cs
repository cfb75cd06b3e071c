// Stand-in for UnityEngine.Handheld (Unity engine): the phone's vibrator; a vibration is logged.
namespace UnityEngine
{
    public static class Handheld
    {
        /// <summary>How many times the device has vibrated (what a person would have felt).</summary>
        public static int vibrationCount { get; private set; }

        public static void Vibrate()
        {
            vibrationCount++;
            Debug.Log("[device] vibrate");
        }
    }
}
