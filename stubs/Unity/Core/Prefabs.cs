// Stand-in for Unity prefab assets: StandIn.Prefabs.Load reads the prefab JSON format (objects, components, serialized fields; a texture or material field by name is a blank placeholder) into a template GameObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace StandIn
{
    public static class Prefabs
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        sealed class Pending
        {
            public object target;
            public JObject fields;
        }

        // Builds the template object (kept out of the scene; Object.Instantiate copies it).
        public static GameObject Load(string json)
        {
            var rootJson = JObject.Parse(json);
            var pending = new List<Pending>();
            var root = Build(rootJson, null, pending);
            // Once the fields are set the template is returned as it stands: no
            // ISerializationCallbackReceiver.OnAfterDeserialize call runs, although Unity makes
            // that call after it loads serialized data.
            foreach (var p in pending)
                foreach (var prop in p.fields.Properties())
                    Assign(p.target, prop.Name, prop.Value, root);
            return root;
        }

        static GameObject Build(JObject node, Transform parent, List<Pending> pending)
        {
            var go = new GameObject((string)node["name"] ?? "GameObject", true);
            var active = node["active"];
            if (active != null && active.Type == JTokenType.Boolean) go.m_ActiveSelf = (bool)active;
            if (node["tag"] != null) go.tag = (string)node["tag"];
            if (parent != null)
            {
                go.m_Transform.m_Parent = parent;
                parent.m_Children.Add(go.m_Transform);
            }
            if (node["components"] is JArray comps)
                foreach (JObject c in comps)
                {
                    var typeName = (string)c["type"];
                    var type = FindType(typeName);
                    if (type == null || !typeof(Component).IsAssignableFrom(type))
                        throw new FormatException("prefab " + go.name + ": unknown component type " + typeName);
                    Component comp;
                    if (typeof(Transform).IsAssignableFrom(type)) comp = go.m_Transform;
                    else
                    {
                        comp = World.CreateComponent(type);
                        comp.m_GameObject = go;
                        go.m_Components.Add(comp);
                    }
                    if (c["enabled"] != null && comp is Behaviour b) b.m_Enabled = (bool)c["enabled"];
                    if (c["fields"] is JObject fields) pending.Add(new Pending { target = comp, fields = fields });
                }
            if (node["children"] is JArray children)
                foreach (JObject child in children)
                    Build(child, go.m_Transform, pending);
            return go;
        }

        // Full type name (or a unique short name) in any loaded assembly.
        internal static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            lock (s_Types)
            {
                if (s_Types.TryGetValue(name, out var cached)) return cached;
                Type found = null, byShortName = null;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (asm.IsDynamic) continue;
                    found = asm.GetType(name, false);
                    if (found != null) break;
                    if (byShortName == null && name.IndexOf('.') < 0)
                    {
                        Type[] types;
                        try { types = asm.GetTypes(); }
                        catch (ReflectionTypeLoadException e) { types = e.Types; }
                        foreach (var t in types)
                            if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t)) { byShortName = t; break; }
                    }
                }
                found = found ?? byShortName;
                if (found != null) s_Types[name] = found;
                return found;
            }
        }

        static void Assign(object target, string member, JToken value, GameObject root)
        {
            for (var t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                var f = t.GetField(member, Flags);
                if (f != null && !f.IsStatic)
                {
                    f.SetValue(target, Convert(value, f.FieldType, root, f.GetValue(target)));
                    return;
                }
                // Writable properties count as well as fields, so a property's setter runs during
                // loading. Private fields are written without any serialization attribute. Unity's
                // own prefab loading writes only serialized fields and never calls property
                // setters.
                var p = t.GetProperty(member, Flags);
                if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0)
                {
                    p.SetValue(target, Convert(value, p.PropertyType, root, p.CanRead ? p.GetValue(target) : null));
                    return;
                }
            }
            throw new FormatException("prefab " + root.name + ": " + target.GetType().FullName + " has no field or property " + member);
        }

        static float F(JToken t) { return (float)t; }

        internal static object Convert(JToken value, Type type, GameObject root, object existing)
        {
            if (value == null || value.Type == JTokenType.Null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;

            if (value.Type == JTokenType.String)
            {
                var s = (string)value;
                if (s.StartsWith("@@")) s = s.Substring(1);
                else if (s.StartsWith("@")) return Reference(s.Substring(1), type, root);
                if (type == typeof(string)) return s;
                // Art that isn't here: a texture or material asset named in the view is a blank placeholder of that name.
                if (type == typeof(Texture2D)) return new Texture2D(2, 2) { name = s };
                if (type == typeof(Material)) return new Material(Shader.Find("UI/Default")) { name = s };
                if (type == typeof(RenderTexture)) return new RenderTexture(2, 2, 0) { name = s };
                if (typeof(UnityEngine.Object).IsAssignableFrom(type))
                    throw new FormatException("prefab " + root.name + ": a " + type.Name + " field takes a reference \"@path\" or null, not \"" + s + "\"");
                if (type.IsEnum) return Enum.Parse(type, s, true);
                if (type == typeof(Color) || type == typeof(Color32))
                {
                    var c = ParseHexColor(s);
                    return type == typeof(Color) ? (object)c : (Color32)c;
                }
            }

            if (value is JArray arr)
            {
                if (type == typeof(Vector2)) return new Vector2(F(arr[0]), F(arr[1]));
                if (type == typeof(Vector3)) return new Vector3(F(arr[0]), F(arr[1]), arr.Count > 2 ? F(arr[2]) : 0f);
                if (type == typeof(Vector4)) return new Vector4(F(arr[0]), F(arr[1]), arr.Count > 2 ? F(arr[2]) : 0f, arr.Count > 3 ? F(arr[3]) : 0f);
                if (type == typeof(Quaternion)) return arr.Count == 3 ? Quaternion.Euler(F(arr[0]), F(arr[1]), F(arr[2])) : new Quaternion(F(arr[0]), F(arr[1]), F(arr[2]), F(arr[3]));
                if (type == typeof(Color)) return new Color(F(arr[0]), F(arr[1]), F(arr[2]), arr.Count > 3 ? F(arr[3]) : 1f);
                if (type == typeof(Color32)) return (Color32)new Color(F(arr[0]), F(arr[1]), F(arr[2]), arr.Count > 3 ? F(arr[3]) : 1f);
                if (type == typeof(Rect)) return new Rect(F(arr[0]), F(arr[1]), F(arr[2]), F(arr[3]));
                if (type.IsArray)
                {
                    var et = type.GetElementType();
                    var a = Array.CreateInstance(et, arr.Count);
                    for (int i = 0; i < arr.Count; i++) a.SetValue(Convert(arr[i], et, root, null), i);
                    return a;
                }
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var et = type.GetGenericArguments()[0];
                    var list = (IList)Activator.CreateInstance(type);
                    foreach (var e in arr) list.Add(Convert(e, et, root, null));
                    return list;
                }
            }

            if (type.IsEnum && (value.Type == JTokenType.Integer)) return Enum.ToObject(type, (long)value);

            if (value is JObject obj && !type.IsPrimitive && type != typeof(string))
            {
                var target = existing ?? Activator.CreateInstance(type, true);
                foreach (var prop in obj.Properties())
                    Assign(target, prop.Name, prop.Value, root);
                return target;
            }

            return value.ToObject(type);
        }

        // "@path[:Component.Type]" inside the prefab ("" = the root).
        static object Reference(string spec, Type type, GameObject root)
        {
            string path = spec, compType = null;
            int colon = spec.IndexOf(':');
            if (colon >= 0) { path = spec.Substring(0, colon); compType = spec.Substring(colon + 1); }
            var t = path.Length == 0 ? root.m_Transform : Hierarchy.FindRelative(root.m_Transform, path);
            if (t == null) throw new FormatException("prefab " + root.name + ": no object at @" + path);
            var go = t.m_GameObject;
            if (compType != null)
            {
                var ct = FindType(compType);
                if (ct == null) throw new FormatException("prefab " + root.name + ": unknown type " + compType);
                var c = go.GetComponent(ct);
                if (c == null) throw new FormatException("prefab " + root.name + ": @" + path + " has no " + compType);
                return c;
            }
            if (type == typeof(GameObject) || type == typeof(UnityEngine.Object) || type == typeof(object)) return go;
            if (typeof(Component).IsAssignableFrom(type) || type.IsInterface)
            {
                var c = go.GetComponent(type);
                if (c == null) throw new FormatException("prefab " + root.name + ": @" + path + " has no " + type.FullName);
                return c;
            }
            throw new FormatException("prefab " + root.name + ": a reference can't go into a " + type.FullName);
        }

        static Color ParseHexColor(string s)
        {
            s = s.TrimStart('#');
            if (s.Length != 6 && s.Length != 8) throw new FormatException("bad colour #" + s);
            byte H(int i) => byte.Parse(s.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return new Color32(H(0), H(2), H(4), s.Length == 8 ? H(6) : (byte)255);
        }
    }
}
