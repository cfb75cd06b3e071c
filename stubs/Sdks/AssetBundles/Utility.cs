// Stand-in for AssetBundles.Utility (Unity's "AssetBundle Manager" sample): the name of the platform folder that holds the bundles.
using UnityEngine;

namespace AssetBundles
{
    public class Utility
    {
        /// <summary>"Android", "iOS", "Windows" or "OSX": the folder under AssetBundles/ and the name of the manifest bundle in it.</summary>
        public static string GetPlatformName()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return "Android";
                case RuntimePlatform.IPhonePlayer:
                    return "iOS";
                case RuntimePlatform.WindowsPlayer:
                case RuntimePlatform.WindowsEditor:
                    return "Windows";
                case RuntimePlatform.OSXPlayer:
                case RuntimePlatform.OSXEditor:
                    return "OSX";
                default:
                    return Application.platform.ToString();
            }
        }
    }
}
