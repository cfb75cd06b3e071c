// Stand-in for BuglyAgent (Tencent Bugly crash reporting for Unity): keeps the app id and user id, and writes a crash report for each exception nothing caught to standard error and to <persistentDataPath>/bugly/crash.log.
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

public sealed class BuglyAgent
{
    private static bool s_DebugMode;
    private static string s_AppId;
    private static string s_UserId = "";
    private static bool s_HandlerEnabled;

    /// <summary>With debug mode on, every call of the agent is logged too.</summary>
    public static void ConfigDebugMode(bool enable)
    {
        s_DebugMode = enable;
    }

    public static void InitWithAppId(string appId)
    {
        s_AppId = appId;
        Debug.Log("Bugly: initialised with app id " + appId);
    }

    /// <summary>From now on exceptions that escape to the process or to an unobserved task are reported.</summary>
    public static void EnableExceptionHandler()
    {
        if (s_HandlerEnabled)
            return;
        s_HandlerEnabled = true;
        AppDomain.CurrentDomain.UnhandledException += (sender, e) => Report(e.ExceptionObject as Exception, "unhandled");
        TaskScheduler.UnobservedTaskException += (sender, e) => Report(e.Exception, "unobserved task");
        if (s_DebugMode)
            Debug.Log("Bugly: exception handler enabled");
    }

    /// <summary>The user the next crash reports are filed under.</summary>
    public static void SetUserId(string userId)
    {
        s_UserId = userId ?? "";
        if (s_DebugMode)
            Debug.Log("Bugly: user id " + s_UserId);
    }

    private static void Report(Exception exception, string kind)
    {
        if (exception == null)
            return;
        string report = string.Format("[Bugly] {0:u} app {1} user {2} {3} exception:{4}{5}{4}",
            DateTime.UtcNow, s_AppId, s_UserId, kind, Environment.NewLine, exception);
        Console.Error.Write(report);
        try
        {
            string folder = Path.Combine(Application.persistentDataPath, "bugly");
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, "crash.log"), report);
        }
        catch (IOException)
        {
        }
    }
}
