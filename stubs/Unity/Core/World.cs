// Stand-in for the Unity engine's object registry and lifecycle: roots per scene, Awake/OnEnable/Start/OnDisable/OnDestroy, destroy queue.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class World
    {
        internal const int DontDestroyOnLoadHandle = -1;

        internal static readonly List<GameObject> s_Roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> s_StartPending = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Running = new List<Coroutine>();
        internal static readonly List<MonoBehaviour> s_Invokers = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();

        // ---- roots and scenes ----
        internal static void AddRoot(GameObject go)
        {
            if (go.m_IsTemplate) return;
            go.m_SceneHandle = SceneManagement.SceneManager.ActiveHandle;
            s_Roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            s_Roots.Remove(go);
        }

        internal static void MarkDontDestroyOnLoad(GameObject root)
        {
            if (root.m_IsTemplate) return;
            root.m_SceneHandle = DontDestroyOnLoadHandle;
        }

        internal static IEnumerable<GameObject> AllGameObjects()
        {
            foreach (var root in s_Roots.ToArray())
                foreach (var go in Hierarchy.Subtree(root))
                    if (!go.m_Destroyed) yield return go;
        }

        // Objects of the type on active GameObjects (FindObjectOfType).
        internal static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (var go in AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type == typeof(GameObject) || type == typeof(Object)) { yield return go; if (type == typeof(GameObject)) continue; }
                foreach (var c in go.m_Components.ToArray())
                {
                    if (c.m_Destroyed || !type.IsInstanceOfType(c)) continue;
                    yield return c;
                }
            }
        }

        // ---- lifecycle ----
        internal static Component CreateComponent(Type type)
        {
            return (Component)Activator.CreateInstance(type, true);
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && c.m_GameObject.activeInHierarchy)
                AwakeAndEnable(mb);
        }

        static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                s_Behaviours.Add(mb);
                Messages.Send(mb, Message.Awake);
                if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) return;
            }
            if (mb.m_Enabled && !mb.m_EnabledCalled)
            {
                mb.m_EnabledCalled = true;
                if (!mb.m_Started && !s_StartPending.Contains(mb)) s_StartPending.Add(mb);
                Messages.Send(mb, Message.OnEnable);
            }
        }

        static void DisableCalls(MonoBehaviour mb)
        {
            if (!mb.m_EnabledCalled) return;
            mb.m_EnabledCalled = false;
            Messages.Send(mb, Message.OnDisable);
        }

        // Objects in the subtree that are active in the hierarchy (all of them when go just became active).
        static List<GameObject> ActiveSubtree(GameObject go)
        {
            var list = new List<GameObject>();
            Collect(go, list);
            return list;
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            if (go.m_Destroyed || !go.m_ActiveSelf) return;
            list.Add(go);
            foreach (var child in go.m_Transform.m_Children.ToArray())
                Collect(child.m_GameObject, list);
        }

        // go became active in the hierarchy.
        internal static void Activate(GameObject go)
        {
            foreach (var g in ActiveSubtree(go))
                foreach (var c in g.m_Components.ToArray())
                {
                    if (!g.activeInHierarchy) break;
                    if (c is MonoBehaviour mb && !mb.m_Destroyed) AwakeAndEnable(mb);
                }
        }

        // go became inactive in the hierarchy: OnDisable, and its coroutines stop.
        internal static void Deactivate(GameObject go)
        {
            var list = new List<GameObject> { go };
            foreach (var child in go.m_Transform.m_Children.ToArray())
                Collect(child.m_GameObject, list);
            foreach (var g in list)
                foreach (var c in g.m_Components.ToArray())
                    if (c is MonoBehaviour mb && !mb.m_Destroyed)
                    {
                        mb.StopAllCoroutines();
                        DisableCalls(mb);
                    }
        }

        internal static void EnableBehaviour(Behaviour b)
        {
            if (b is MonoBehaviour mb && mb.m_GameObject.activeInHierarchy) AwakeAndEnable(mb);
        }

        internal static void DisableBehaviour(Behaviour b)
        {
            if (b is MonoBehaviour mb) DisableCalls(mb);
        }

        internal static void RegisterRunning(Coroutine co)
        {
            s_Running.Add(co);
        }

        internal static void RegisterInvoker(MonoBehaviour mb)
        {
            if (!s_Invokers.Contains(mb)) s_Invokers.Add(mb);
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj.m_DestroyPending && t <= 0f)
            {
                for (int i = 0; i < s_DestroyQueue.Count; i++)
                    if (ReferenceEquals(s_DestroyQueue[i].Key, obj)) s_DestroyQueue[i] = new KeyValuePair<Object, float>(obj, 0f);
                return;
            }
            obj.m_DestroyPending = true;
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, t <= 0f ? 0f : Time.time + t));
        }

        // Runs the destroys that are due (at the end of a frame).
        internal static void ProcessDestroyQueue()
        {
            if (s_DestroyQueue.Count == 0) return;
            var now = Time.time;
            var due = new List<Object>();
            for (int i = 0; i < s_DestroyQueue.Count; i++)
            {
                var e = s_DestroyQueue[i];
                if (e.Value <= now) { due.Add(e.Key); s_DestroyQueue.RemoveAt(i); i--; }
            }
            foreach (var o in due)
                if (!o.m_Destroyed) DestroyNow(o);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform t)
                Debug.LogError("Destroying the transform component is not allowed (" + t.name + ")");
            else if (obj is Component c) DestroyComponent(c);
            else
            {
                obj.m_Destroyed = true;
                obj.OnDestroyedByEngine();
            }
        }

        static void DestroyGameObject(GameObject go)
        {
            var all = new List<GameObject>(Hierarchy.Subtree(go));
            if (go.activeInHierarchy) Deactivate(go);
            foreach (var g in all)
                foreach (var c in g.m_Components.ToArray())
                    if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed)
                    {
                        mb.StopAllCoroutines();
                        mb.CancelAllInvokes();
                        Messages.Send(mb, Message.OnDestroy);
                    }
            var parent = go.m_Transform.m_Parent;
            if (parent != null) parent.m_Children.Remove(go.m_Transform);
            else RemoveRoot(go);
            foreach (var g in all)
            {
                g.m_Destroyed = true;
                foreach (var c in g.m_Components)
                {
                    c.m_Destroyed = true;
                    if (c is MonoBehaviour mb) Forget(mb);
                    c.OnDestroyedByEngine();
                }
            }
        }

        static void DestroyComponent(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                mb.StopAllCoroutines();
                mb.CancelAllInvokes();
                DisableCalls(mb);
                if (mb.m_Awoken) Messages.Send(mb, Message.OnDestroy);
                Forget(mb);
            }
            c.m_Destroyed = true;
            if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
            c.OnDestroyedByEngine();
        }

        static void Forget(MonoBehaviour mb)
        {
            s_Behaviours.Remove(mb);
            s_StartPending.Remove(mb);
            s_Invokers.Remove(mb);
        }

        // ---- scenes ----
        // Destroys the roots of a scene (scene unload / single-mode load).
        internal static void DestroyScene(int handle)
        {
            foreach (var root in s_Roots.ToArray())
                if (root.m_SceneHandle == handle && !root.m_Destroyed) DestroyNow(root);
        }

        // Everything goes (Player.Reset).
        internal static void Clear()
        {
            foreach (var root in s_Roots.ToArray())
                if (!root.m_Destroyed) DestroyNow(root);
            s_Roots.Clear();
            s_Behaviours.Clear();
            s_StartPending.Clear();
            s_Running.Clear();
            s_Invokers.Clear();
            s_DestroyQueue.Clear();
        }
    }
}
