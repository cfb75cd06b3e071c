// The host example (does the engine's part): runs the app's start, then frames in real time, and runs console commands
// read from standard input or from a script file given as argument. Logs go to standard error, command output to
// standard output.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using FensaBex.Common;
using FensaBex.TaldeTec;
using StandIn;

namespace TaldeTec.Host
{
    public static class Program
    {
        private const float FrameSeconds = 1f / 60f;

        public static int Main(string[] args)
        {
            var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            var lines = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string line;
                while ((line = input.ReadLine()) != null)
                    lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true };
            reader.Start();

            var quit = false;
            UnityEngine.Application.quitting += () => quit = true;
            AppStart.Run();
            while (!quit)
            {
                Player.Run(FrameSeconds, true);
                while (!quit && lines.TryTake(out var line))
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith("#"))
                        continue;
                    Console.WriteLine("> " + line);
                    if (line == "quit")
                        return 0;
                    var output = line.StartsWith("open ") || line == "open" ? Open(line) : HostCommands.Execute(line);
                    if (output.Length > 0)
                        Console.WriteLine(output);
                }
                if (lines.IsCompleted)
                    return 0;
            }
            Console.WriteLine("(the app quit)");
            return 0;
        }

        /// <summary>open GUI [ARGS]: GuiManager.OpenAsync by the screen's class name (a panel that is no screen: created), frames running until it is open.</summary>
        private static string Open(string line)
        {
            var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2)
                return "usage: open GUI [ARGS]";
            if (GuiManager.Instance == null)
                return "open: there is no GuiManager yet (the Main scene isn't loaded)";
            var arguments = words.Skip(2).Select(Argument).ToArray();
            // A panel that is no screen (no BaseGui, e.g. ServiceGui) is created under the Normal layer, as a page creates its panels.
            var type = typeof(AppStart).Assembly.GetTypes().FirstOrDefault(t => t.Name == words[1]);
            var task = type != null && !typeof(BaseGui).IsAssignableFrom(type)
                ? GuiManager.Instance.CreateUIGameObject(words[1], GuiManager.Instance.transform.Find("Normal")).ContinueWith(t => (object)t.Result)
                : GuiManager.Instance.OpenAsync(words[1], arguments).ContinueWith(t => (object)t.Result);
            for (var waited = 0f; !task.IsCompleted && waited < 10f; waited += FrameSeconds)
                Player.Run(FrameSeconds, true);
            if (task.IsFaulted)
                return "open " + words[1] + ": " + task.Exception.GetBaseException().Message;
            if (!task.IsCompleted)
                return "open " + words[1] + ": not loaded after 10 s";
            return task.Result == null ? "open " + words[1] + ": already loading" : "open " + words[1];
        }

        /// <summary>A number, true/false, or else the text itself.</summary>
        private static object Argument(string word)
        {
            if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i))
                return i;
            if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var f))
                return f;
            if (bool.TryParse(word, out var b))
                return b;
            return word;
        }
    }
}
