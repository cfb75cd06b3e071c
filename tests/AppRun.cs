using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using FensaBex.TaldeTec;
using StandIn;
using TaldeTec.Server;
using uFrame.Kernel;
using Xunit;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TaldeTec.Tests
{
    /// <summary>
    /// Runs the app's own start in the engine stand-in against the server stand-in (in-process, on a free loopback
    /// port), with frames and input driven as the host drives them.
    /// </summary>
    public static class AppRun
    {
        private static readonly StringWriter ServerConsole = new StringWriter();
        private static int _port;

        public static string DataFolder { get; } = Path.Combine(Path.GetTempPath(), "taldetec-tests-" + Environment.ProcessId);

        /// <summary>A fresh server (new store from seed.json) and the app started from its first scene.</summary>
        /// <summary>The app started against a port where no server listens yet; returns the port.</summary>
        public static int StartWithoutServer()
        {
            var port = FreePort();
            Start(false, port);
            return port;
        }

        public static void Start(bool keepSavedData = false)
        {
            Start(keepSavedData, 0);
        }

        private static void Start(bool keepSavedData, int appPort)
        {
            Environment.SetEnvironmentVariable("TALDETEC_DATA", DataFolder);
            if (!keepSavedData && Directory.Exists(DataFolder))
                Directory.Delete(DataFolder, true);
            Directory.CreateDirectory(DataFolder);
            if (_port == 0)
            {
                Console.SetOut(TextWriter.Synchronized(ServerConsole));
                _port = FreePort();
                ServerHost.Start(_port);
            }
            var settings = Path.Combine(Path.GetTempPath(), "taldetec-tests-urls-" + Environment.ProcessId + ".json");
            var port = appPort == 0 ? _port : appPort;
            File.WriteAllText(settings, "{ \"ServerUrl\": \"http://127.0.0.1:" + port + "/api\", \"ResourceServerUrl\": \"http://127.0.0.1:" + port + "/res/\" }");
            File.SetLastWriteTimeUtc(settings, DateTime.UtcNow.AddSeconds(_starts++));
            Environment.SetEnvironmentVariable("TALDETEC_URL_SETTINGS", settings);

            // What the old app's teardown starts runs on the frame loop's context too, not on xunit's.
            var caller = SynchronizationContext.Current;
            if (Frames != null)
                SynchronizationContext.SetSynchronizationContext(Frames);
            Player.Reset();
            uFrameKernel.DestroyKernel();
            // A restart stands for a new process: the app's static event table starts empty (the old app's destroyed
            // views would still take its events, and the first one that throws keeps them from the new app's views).
            ((IDictionary)typeof(MessageBrokerExtensions).GetField("messageBrokers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            AppStart.Run();
            HandBack(caller);
        }

        private static int _starts;

        public const string Number = "LoginByCodeView/Number";
        public const string Code = "LoginByCodeView/Code";

        /// <summary>A fresh start (no saved data) through the intro to the login screen.</summary>
        public static void StartToLoginScreen()
        {
            Start();
            // The first start plays the intro, whose ball takes a tap once its first clip (2 s) has played.
            RunUntil(() => Screen().Contains("ImageEffect/Ball"), "the intro");
            Wait(2.5f);
            Run("click Ball");
            RunUntil(() => Screen().Contains("LoginByCodeView"), "the login screen");
        }

        /// <summary>On the login screen: asks for an SMS code, types it and logs in.</summary>
        public static void LogInByCode(string phoneNumber)
        {
            Run("type " + Number + " " + phoneNumber);
            Run("click LoginByCodeView/GetCode");
            RunUntil(() => SmsCode(phoneNumber) != null, "the SMS code");
            Run("type " + Code + " " + SmsCode(phoneNumber));
            Run("click LoginGui/UI/Login");
        }

        /// <summary>A fresh start, logged in by SMS code, until the main screen shows.</summary>
        public static void StartLoggedIn(string phoneNumber = "13800138000")
        {
            StartToLoginScreen();
            LogInByCode(phoneNumber);
            RunUntil(() => Screen().Contains("MainGui") && !Screen().Contains("LoginGui"), "the main screen");
        }

        /// <summary>Runs frames until the condition holds; fails after the time limit (seconds of wall clock).</summary>
        public static void RunUntil(Func<bool> condition, string what, float limit = 30f)
        {
            var caller = OnFrames();
            var clock = Stopwatch.StartNew();
            try
            {
                while (!condition())
                {
                    if (clock.Elapsed.TotalSeconds > limit)
                        Assert.Fail("not within " + limit + " s: " + what + "\n" + Screen());
                    Player.Run(1f / 60f, true);
                }
            }
            finally
            {
                HandBack(caller);
            }
        }

        public static void Wait(float seconds)
        {
            var caller = OnFrames();
            Player.Run(seconds, true);
            HandBack(caller);
        }

        /// <summary>The frame loop's SynchronizationContext, which running frames puts on the thread.</summary>
        internal static SynchronizationContext Frames;

        /// <summary>Set by <see cref="FrameLoopAttribute"/> while a test body runs.</summary>
        internal static bool InTest;

        /// <summary>
        /// In a test body, what the test calls runs on the frame loop's context, not on xunit's own: xunit waits at
        /// the end of a test for each async void method started on its context, and those that wait for frames would
        /// then never end (the suite would stall).
        /// </summary>
        internal static SynchronizationContext OnFrames()
        {
            if (InTest && Frames != null)
                SynchronizationContext.SetSynchronizationContext(Frames);
            return SynchronizationContext.Current;
        }

        /// <summary>
        /// Puts the caller's SynchronizationContext back after frames ran: a fixture hands its thread back to xunit,
        /// whose own continuations must not be queued for frames that no longer run (the suite would stall).
        /// </summary>
        private static void HandBack(SynchronizationContext caller)
        {
            if (SynchronizationContext.Current == caller)
                return;
            Frames = SynchronizationContext.Current;
            if (!InTest)
                SynchronizationContext.SetSynchronizationContext(caller);
        }

        public static string Screen()
        {
            OnFrames();
            return HostCommands.Execute("screen");
        }

        public static string Run(string command)
        {
            OnFrames();
            var output = HostCommands.Execute(command);
            Wait(0.2f);
            return output;
        }

        /// <summary>The last SMS code the server's gateway stand-in printed for the number.</summary>
        public static string SmsCode(string phoneNumber)
        {
            var codes = Regex.Matches(ServerConsole.ToString(), "SMS to " + phoneNumber + ": verification code (\\d+)");
            return codes.Count == 0 ? null : codes[codes.Count - 1].Groups[1].Value;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// A test body runs on the frame loop's SynchronizationContext, as the app's code does, and hands its thread back
    /// to xunit without it.
    /// </summary>
    public sealed class FrameLoopAttribute : BeforeAfterTestAttribute
    {
        public override void Before(MethodInfo methodUnderTest)
        {
            AppRun.InTest = true;
            if (AppRun.Frames != null)
                SynchronizationContext.SetSynchronizationContext(AppRun.Frames);
        }

        public override void After(MethodInfo methodUnderTest)
        {
            AppRun.InTest = false;
            SynchronizationContext.SetSynchronizationContext(null);
        }
    }
}
