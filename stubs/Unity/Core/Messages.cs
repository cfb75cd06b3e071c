// Stand-in for the Unity engine's script messaging: finds Awake/Start/Update/... on MonoBehaviours by name (any access level).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal enum Message
    {
        Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy, Count
    }

    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, MethodInfo[]> s_Cache = new Dictionary<Type, MethodInfo[]>();

        // Finds a method by name on the type or its bases (as Unity does, private methods of bases count too).
        internal static MethodInfo Find(Type type, string name, int paramCount)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (var m in t.GetMethods(Flags))
                    if (m.Name == name && m.GetParameters().Length == paramCount && !m.IsGenericMethodDefinition)
                        return m;
            return null;
        }

        static MethodInfo[] Methods(Type type)
        {
            lock (s_Cache)
            {
                if (!s_Cache.TryGetValue(type, out var ms))
                {
                    ms = new MethodInfo[(int)Message.Count];
                    for (int i = 0; i < ms.Length; i++)
                    {
                        ms[i] = Find(type, ((Message)i).ToString(), 0);
                    }
                    s_Cache[type] = ms;
                }
                return ms;
            }
        }

        internal static bool Has(MonoBehaviour mb, Message m)
        {
            return Methods(mb.GetType())[(int)m] != null;
        }

        // Calls the message if the script has it; exceptions are logged like Unity does.
        internal static void Send(MonoBehaviour mb, Message m)
        {
            var mi = Methods(mb.GetType())[(int)m];
            if (mi == null) return;
            try
            {
                object r = mi.Invoke(mb, null);
                if (m == Message.Start && r is IEnumerator e && mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy)
                    mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, mb);
            }
        }

        // For Invoke/StartCoroutine by name: calls a method without arguments.
        internal static object InvokeForResult(MonoBehaviour mb, string name)
        {
            var mi = Find(mb.GetType(), name, 0);
            if (mi == null)
            {
                Debug.LogError("Trying to call method " + mb.GetType().Name + "." + name + " couldn't be called.");
                return null;
            }
            try
            {
                return mi.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, mb);
                return null;
            }
        }

        internal static bool SendWithArgument(MonoBehaviour mb, string name, object arg)
        {
            var mi = Find(mb.GetType(), name, 1) ?? Find(mb.GetType(), name, 0);
            if (mi == null) return false;
            try
            {
                var r = mi.Invoke(mb, mi.GetParameters().Length == 0 ? null : new[] { arg });
                if (r is IEnumerator e) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, mb);
            }
            return true;
        }
    }
}
