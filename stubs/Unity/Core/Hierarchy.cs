// Stand-in for the Unity engine's hierarchy queries: subtree walks, GetComponent(s)InChildren/InParent, GameObject.Find by name or path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Walks transforms depth first with an explicit stack, pushing children in reverse so the
    /// first child comes out first. It backs the children, parent and Find queries, and its lookups
    /// skip destroyed objects and components.
    /// </summary>
    internal static class Hierarchy
    {
        // go and all its descendants, depth first, parents before children.
        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            var stack = new Stack<Transform>();
            stack.Push(go.m_Transform);
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                yield return t.m_GameObject;
                for (int i = t.m_Children.Count - 1; i >= 0; i--)
                    stack.Push(t.m_Children[i]);
            }
        }

        // activeSelf of the object and all its parents (prefab templates count as their own flags say).
        internal static bool ActiveChain(GameObject go)
        {
            for (Transform t = go.m_Transform; t != null; t = t.m_Parent)
                if (!t.m_GameObject.m_ActiveSelf) return false;
            return true;
        }

        internal static IEnumerable<Component> ComponentsInChildren(GameObject go, Type type, bool includeInactive)
        {
            if (!includeInactive && !ActiveChain(go)) yield break;
            var stack = new Stack<Transform>();
            stack.Push(go.m_Transform);
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                var g = t.m_GameObject;
                if (g.m_Destroyed || (!includeInactive && !g.m_ActiveSelf)) continue;
                foreach (var c in g.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
                for (int i = t.m_Children.Count - 1; i >= 0; i--)
                    stack.Push(t.m_Children[i]);
            }
        }

        internal static IEnumerable<Component> ComponentsInParent(GameObject go, Type type, bool includeInactive)
        {
            for (Transform t = go.m_Transform; t != null; t = t.m_Parent)
            {
                var g = t.m_GameObject;
                if (!includeInactive && !ActiveChain(g)) continue;
                foreach (var c in g.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // Child (or deeper, for "a/b/c") by name, inactive ones included.
        internal static Transform FindRelative(Transform from, string path)
        {
            if (path == null) return null;
            var t = from;
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                if (part == "..") { t = t.m_Parent; if (t == null) return null; continue; }
                Transform next = null;
                foreach (var c in t.m_Children)
                    if (!c.m_GameObject.m_Destroyed && c.m_GameObject.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        // GameObject.Find: a name, or a path from a root ("/A/B" or "A/B"); only active objects.
        internal static GameObject FindActive(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.IndexOf('/') < 0)
            {
                foreach (var go in World.AllGameObjects())
                    if (go.name == name && go.activeInHierarchy) return go;
                return null;
            }
            bool rootOnly = name.StartsWith("/");
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            string rest = slash < 0 ? "" : path.Substring(slash + 1);
            foreach (var root in World.s_Roots.ToArray())
            {
                if (root.m_Destroyed || root.name != first) continue;
                var t = FindRelative(root.m_Transform, rest);
                if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
            }
            if (rootOnly) return null;
            foreach (var go in World.AllGameObjects())
            {
                if (go.name != first || go.m_Transform.m_Parent == null) continue;
                var t = FindRelative(go.m_Transform, rest);
                if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
            }
            return null;
        }
    }
}
