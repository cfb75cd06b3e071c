// Stand-in for UnityEngine.SceneManagement (Unity engine): SceneManager and LoadSceneMode; scenes are built by code registered with StandIn.Scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Scenes are built by code actions registered with StandIn.Scenes instead of being read from
    /// scene files. A requested load or unload waits in a list until Process runs it, and the
    /// builder then runs synchronously. A builder that throws is logged, and its scene still counts
    /// as loaded.
    /// </summary>
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public static class SceneManager
    {
        internal sealed class SceneData
        {
            public int handle;
            public string name;
            public bool loaded;
        }

        sealed class Load
        {
            public string name;
            public LoadSceneMode mode;
            public SceneLoadOperation op;
        }

        sealed class Unload
        {
            public int handle;
            public SceneLoadOperation op;
        }

        static readonly List<SceneData> s_Scenes = new List<SceneData>();
        static readonly List<Load> s_Loads = new List<Load>();
        static readonly List<Unload> s_Unloads = new List<Unload>();
        static int s_NextHandle = 1;
        static int s_Active;
        static int s_Building;   // handle of the scene whose builder runs: new objects go there

        static SceneManager() { Reset(); }

        internal static SceneData Get(int handle)
        {
            foreach (var s in s_Scenes)
                if (s.handle == handle) return s;
            return null;
        }

        // Scene that new GameObjects are put in.
        internal static int ActiveHandle { get { return s_Building != 0 ? s_Building : s_Active; } }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        // Loads in the next frame, as Unity does.
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!StandIn.Scenes.Has(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings (StandIn.Scenes.Register).");
                return null;
            }
            var op = new SceneLoadOperation();
            s_Loads.Add(new Load { name = sceneName, mode = mode, op = op });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            SceneData d = null;
            foreach (var sc in s_Scenes)
                if (sc.loaded && string.Equals(sc.name, sceneName, StringComparison.OrdinalIgnoreCase)) d = sc;
            if (d == null) return null;
            var op = new SceneLoadOperation();
            s_Unloads.Add(new Unload { handle = d.handle, op = op });
            return op;
        }

        // Runs the loads and unloads asked for (start of each frame).
        internal static void Process()
        {
            foreach (var u in s_Unloads.ToArray())
            {
                s_Unloads.Remove(u);
                World.DestroyScene(u.handle);
                s_Scenes.RemoveAll(s => s.handle == u.handle);
                if (s_Active == u.handle) s_Active = s_Scenes.Count > 0 ? s_Scenes[0].handle : 0;
                u.op.SetDone();
            }
            foreach (var l in s_Loads.ToArray())
            {
                if (!l.op.allowSceneActivation)
                {
                    l.op.SetProgress(0.9f);
                    continue;
                }
                s_Loads.Remove(l);
                Run(l);
            }
        }

        static void Run(Load l)
        {
            if (l.mode == LoadSceneMode.Single)
            {
                foreach (var s in s_Scenes.ToArray())
                    World.DestroyScene(s.handle);
                s_Scenes.Clear();
            }
            var data = new SceneData { handle = ++s_NextHandle, name = l.name };
            s_Scenes.Add(data);
            if (l.mode == LoadSceneMode.Single || Get(s_Active) == null) s_Active = data.handle;
            int outer = s_Building;
            s_Building = data.handle;
            try
            {
                StandIn.Scenes.Build(l.name);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                s_Building = outer;
            }
            data.loaded = true;
            l.op.SetDone();
        }

        // Player.Reset: one empty active scene.
        internal static void Reset()
        {
            s_Scenes.Clear();
            s_Loads.Clear();
            s_Unloads.Clear();
            s_Building = 0;
            var first = new SceneData { handle = ++s_NextHandle, name = "", loaded = true };
            s_Scenes.Add(first);
            s_Active = first.handle;
        }

        sealed class SceneLoadOperation : AsyncOperation
        {
        }
    }
}

namespace StandIn
{
    // What each scene holds, as code: the app's start registers a builder per scene name.
    public static class Scenes
    {
        static readonly List<KeyValuePair<string, Action>> s_Builders = new List<KeyValuePair<string, Action>>();

        public static void Register(string name, Action build)
        {
            s_Builders.RemoveAll(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase));
            s_Builders.Add(new KeyValuePair<string, Action>(name, build));
        }

        internal static bool Has(string name) { return BuildIndex(name) >= 0; }

        internal static int BuildIndex(string name)
        {
            for (int i = 0; i < s_Builders.Count; i++)
                if (string.Equals(s_Builders[i].Key, name, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        internal static void Build(string name)
        {
            s_Builders[BuildIndex(name)].Value();
        }
    }
}
