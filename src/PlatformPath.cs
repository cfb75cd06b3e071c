/*
 * Maps the running platform to a folder name and builds paths under the streaming assets folder in
 * that platform's subfolder. For example, on Android, "a/b.bundle" becomes
 * "<streamingAssetsPath>/Android/a/b.bundle".
 */
using UnityEngine;
using DG.Tweening;
using FensaBex.Common;
    /// <summary>
    /// 平台转换Path工具
    /// </summary>
public class PlatformPath
{
    /// <summary>
    /// Windows and macOS editor and player builds share one folder name; any other platform gets
    /// "Unknow".
    /// </summary>
    public static string ToString(RuntimePlatform target)
    {
        switch (target)
        {
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                return "Windows";
            case RuntimePlatform.Android:
                return "Android";
            case RuntimePlatform.IPhonePlayer:
                return "iOS";
            case RuntimePlatform.OSXPlayer:
            case RuntimePlatform.OSXEditor:
                return "Mac";
            default:
                return "Unknow";
        }
    }

    public static string StreamingPath(string relPath)
    {
        string platformName = ToString(Application.platform);
        string path = string.Format("{0}/{1}/{2}", Application.streamingAssetsPath, platformName, relPath);
        // Logs every built path at error level.
        Debug.LogError($"streamingpath:{path}");
        return path;
    }
}
