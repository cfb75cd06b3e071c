// Stand-in for the Unity engine's Instantiate: deep copy of a hierarchy, serialized fields copied by reflection, inner references re-pointed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(original, null) || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            if (srcGo == null && original is Component c) srcGo = c.gameObject;
            if (srcGo == null) return CloneAsset(original);

            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(srcGo, null, map);
            copy.name = srcGo.name + "(Clone)";

            // Copy field values now that every object of the copy exists.
            foreach (var pair in map)
                if (pair.Key is Component sc && !(sc is Transform))
                    CopyFields(sc, (Component)pair.Value, map);

            // Place it: a fresh root in the active scene, then under the parent.
            copy.m_IsTemplate = false;
            foreach (var g in Hierarchy.Subtree(copy)) g.m_IsTemplate = false;
            World.AddRoot(copy);
            var t = copy.m_Transform;
            if (parent != null)
            {
                if (worldPositionStays)
                {
                    var wp = t.position;
                    var wr = t.rotation;
                    t.SetParentSilently(parent);
                    t.position = wp;
                    t.rotation = wr;
                }
                else t.SetParentSilently(parent);
            }

            if (copy.activeInHierarchy) World.Activate(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, true);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            map[src] = go;
            go.m_Transform.CopyFrom(src.m_Transform);
            map[src.m_Transform] = go.m_Transform;
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var nc = World.CreateComponent(c.GetType());
                nc.m_GameObject = go;
                if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
                go.m_Components.Add(nc);
                map[c] = nc;
            }
            if (parent != null)
            {
                go.m_Transform.m_Parent = parent;
                parent.m_Children.Add(go.m_Transform);
            }
            foreach (var child in src.m_Transform.m_Children)
                if (!child.m_GameObject.m_Destroyed)
                    CopyTree(child.m_GameObject, go.m_Transform, map);
            return go;
        }

        // Non-GameObject assets (textures, materials, ...): a shallow copy of their serialized fields.
        static Object CloneAsset(Object original)
        {
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            foreach (var f in SerializedFields(original.GetType(), typeof(Object)))
                f.SetValue(copy, f.GetValue(original));
            copy.name = original.name + "(Clone)";
            return copy;
        }

        internal static FieldInfo[] SerializedFields(Type type, Type stopAt)
        {
            lock (s_Fields)
            {
                if (s_Fields.TryGetValue(type, out var fs)) return fs;
                var list = new List<FieldInfo>();
                for (var t = type; t != null && t != stopAt && t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(Flags))
                        if (IsSerialized(f)) list.Add(f);
                fs = list.ToArray();
                s_Fields[type] = fs;
                return fs;
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeFieldAttribute), true);
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(src.GetType(), typeof(Component)))
            {
                if (!Copyable(f.FieldType)) continue;
                f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, f.GetValue(dst)));
            }
        }

        // Types Unity serializes: primitives, enums, strings, engine structs, engine objects, [Serializable] classes and their arrays/lists.
        static bool Copyable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Copyable(t.GetElementType());
            // Nested collections such as a list of lists pass this test and are copied here; Unity
            // does not serialize them, so its clone does not get their contents.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0]);
            // Any struct counts here, including ones without [Serializable] such as DateTime;
            // Unity does not serialize those and leaves them at their default in the clone.
            if (t.IsValueType) return true;
            return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(IDictionary).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface;
        }

        static object CopyValue(object value, Type type, Dictionary<Object, Object> map, object existing)
        {
            // Null stays null here; Unity's serializer does not keep null for [Serializable] class
            // fields, arrays or lists, and gives the clone a new instance or an empty collection.
            if (value == null) return null;
            if (value is Object o)
                return map.TryGetValue(o, out var mapped) ? mapped : o;
            var vt = value.GetType();
            if (vt.IsPrimitive || vt.IsEnum || value is string || vt.IsValueType) return value;
            if (value is Array arr)
            {
                var et = vt.GetElementType();
                var na = Array.CreateInstance(et, arr.Length);
                for (int i = 0; i < arr.Length; i++) na.SetValue(CopyValue(arr.GetValue(i), et, map, null), i);
                return na;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = vt.GetGenericArguments()[0];
                var nl = (IList)Activator.CreateInstance(vt);
                foreach (var e in (IList)value) nl.Add(CopyValue(e, et, map, null));
                return nl;
            }
            // [Serializable] class: a new instance (keeping what its constructor set up) with its serialized fields copied.
            var copy = existing != null && existing.GetType() == vt && !ReferenceEquals(existing, value)
                ? existing
                : Activator.CreateInstance(vt, true);
            foreach (var f in SerializedFields(vt, typeof(object)))
                if (Copyable(f.FieldType))
                    f.SetValue(copy, CopyValue(f.GetValue(value), f.FieldType, map, f.GetValue(copy)));
            return copy;
        }
    }
}
