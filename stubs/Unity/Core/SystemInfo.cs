// Stand-in for UnityEngine.SystemInfo (Unity engine): the device's model and a stable per-installation id.
using System;
using System.IO;

namespace UnityEngine
{
    public static class SystemInfo
    {
        static string s_Id;

        public static string deviceModel { get { return "StandIn Phone"; } }

        // Kept in a file under persistentDataPath so it stays the same between runs, like a device id.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_Id != null) return s_Id;
                var file = Path.Combine(Application.persistentDataPath, "device-id.txt");
                if (File.Exists(file)) s_Id = File.ReadAllText(file).Trim();
                if (string.IsNullOrEmpty(s_Id))
                {
                    s_Id = Guid.NewGuid().ToString("N");
                    File.WriteAllText(file, s_Id);
                }
                return s_Id;
            }
        }
    }
}
