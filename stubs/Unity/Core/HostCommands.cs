// Stand-in for what a person does to the device (no Unity counterpart): the host command registry and the Core commands wait, gps, compass, key.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace StandIn
{
    [AttributeUsage(AttributeTargets.Method)]
    public class HostCommandAttribute : Attribute
    {
        public HostCommandAttribute(string name) { Name = name; }

        public string Name { get; }
    }

    public static class HostCommands
    {
        static readonly Dictionary<string, MethodInfo> s_Commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        static readonly HashSet<Assembly> s_Scanned = new HashSet<Assembly>();

        // Runs one command line ("click Canvas/A/B", "type Path \"two words\"") and returns the text to print.
        public static string Execute(string line)
        {
            var args = Split(line);
            if (args.Count == 0) return "";
            var name = args[0];
            args.RemoveAt(0);
            Scan();
            if (!s_Commands.ContainsKey(name))
            {
                // The command's assembly may not be loaded yet: load what the program references, then look again.
                LoadReferenced(Assembly.GetEntryAssembly(), new HashSet<string>());
                Scan();
            }
            if (!s_Commands.TryGetValue(name, out var method))
                return "unknown command: " + name + " (known: " + string.Join(", ", Names()) + ")";
            try
            {
                return (string)method.Invoke(null, new object[] { args.ToArray() }) ?? "";
            }
            catch (TargetInvocationException e)
            {
                var inner = e.InnerException ?? e;
                return "error: " + inner.Message;
            }
        }

        static IEnumerable<string> Names()
        {
            var list = new List<string>(s_Commands.Keys);
            list.Sort(StringComparer.Ordinal);
            return list;
        }

        static void Scan()
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (asm.IsDynamic || !s_Scanned.Add(asm) || !SeesEngine(asm)) continue;
                Type[] types;
                try { types = asm.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (var t in types)
                {
                    if (t == null) continue;
                    foreach (var m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        var a = m.GetCustomAttribute<HostCommandAttribute>();
                        if (a == null) continue;
                        var ps = m.GetParameters();
                        if (m.ReturnType != typeof(string) || ps.Length != 1 || ps[0].ParameterType != typeof(string[]))
                            throw new InvalidOperationException("[HostCommand] " + t.FullName + "." + m.Name + " must be static string M(string[] args)");
                        s_Commands[a.Name] = m;
                    }
                }
            }
        }

        static void LoadReferenced(Assembly asm, HashSet<string> seen)
        {
            if (asm == null || !seen.Add(asm.FullName)) return;
            foreach (var r in asm.GetReferencedAssemblies())
            {
                if (r.Name.StartsWith("System") || r.Name.StartsWith("Microsoft") || r.Name == "netstandard" || r.Name == "mscorlib") continue;
                try { LoadReferenced(Assembly.Load(r), seen); }
                catch (Exception) { }   // an assembly that can't be loaded holds no commands we could run
            }
        }

        // Only this assembly and those built on it can hold commands.
        static bool SeesEngine(Assembly asm)
        {
            var engine = typeof(HostCommands).Assembly;
            if (asm == engine) return true;
            foreach (var r in asm.GetReferencedAssemblies())
                if (r.Name == engine.GetName().Name) return true;
            return false;
        }

        // Splits on blanks; "double quotes" keep blanks inside one argument.
        static List<string> Split(string line)
        {
            var result = new List<string>();
            if (line == null) return result;
            var sb = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in line.Trim())
            {
                if (c == '"') { quoted = !quoted; any = true; continue; }
                if (!quoted && char.IsWhiteSpace(c))
                {
                    if (any) { result.Add(sb.ToString()); sb.Clear(); any = false; }
                    continue;
                }
                sb.Append(c);
                any = true;
            }
            if (any) result.Add(sb.ToString());
            return result;
        }

        internal static float ParseFloat(string s)
        {
            return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        // ---- Core commands ----

        // wait SECONDS: run frames in real time for that long.
        [HostCommand("wait")]
        static string Wait(string[] args)
        {
            float seconds = args.Length > 0 ? ParseFloat(args[0]) : 1f;
            Player.Run(seconds, true);
            return "";
        }

        // gps LAT LON: the device is now at that place.
        [HostCommand("gps")]
        static string Gps(string[] args)
        {
            if (args.Length < 2) return "usage: gps LAT LON";
            double lat = double.Parse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture);
            double lon = double.Parse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture);
            Input.location.SetDevice(lat, lon);
            return "gps " + lat.ToString(CultureInfo.InvariantCulture) + " " + lon.ToString(CultureInfo.InvariantCulture)
                + (Input.location.status == LocationServiceStatus.Running ? "" : " (location service not started)");
        }

        // compass DEG: the device now points that way (degrees from north).
        [HostCommand("compass")]
        static string CompassCommand(string[] args)
        {
            if (args.Length < 1) return "usage: compass DEG";
            Input.compass.SetHeading(ParseFloat(args[0]));
            return "compass " + Input.compass.magneticHeading.ToString(CultureInfo.InvariantCulture);
        }

        // key NAME: press and release a key (e.g. Escape, the Android back button) over two frames.
        [HostCommand("key")]
        static string Key(string[] args)
        {
            if (args.Length < 1) return "usage: key NAME";
            if (!Enum.TryParse(args[0], true, out KeyCode code))
                return "unknown key: " + args[0] + " (known: " + string.Join(", ", Enum.GetNames(typeof(KeyCode))) + ")";
            Keys.Enqueue(code);
            Keys.Enqueue();
            while (Keys.Pending > 0) Player.Frame(1f / 60f);
            return "key " + code;
        }
    }
}
