// Stand-in for uFrame's JSON serializer stream (uFrame MVVM): an ISerializerStream over a uFrame.Json tree; objects are created through the kernel's container.
using System;
using System.Collections.Generic;
using uFrame.Json;
using UnityEngine;

namespace uFrame.Kernel.Serialization
{
    public class JsonStream : ISerializerStream
    {
        private JSONClass _current;

        public JsonStream()
        {
            _current = new JSONClass();
        }

        public JsonStream(string json)
        {
            _current = JSON.Parse(json) as JSONClass ?? new JSONClass();
        }

        public bool DeepSerialize { get; set; }

        public void SerializeString(string name, string value)
        {
            _current.Add(name, value == null ? null : new JSONData(value));
        }

        public void SerializeInt(string name, int value)
        {
            _current.Add(name, new JSONData(value));
        }

        public void SerializeBool(string name, bool value)
        {
            _current.Add(name, new JSONData(value));
        }

        public void SerializeFloat(string name, float value)
        {
            _current.Add(name, new JSONData(value));
        }

        public void SerializeVector2(string name, Vector2 value)
        {
            var node = new JSONClass();
            node.Add("x", new JSONData(value.x));
            node.Add("y", new JSONData(value.y));
            _current.Add(name, node);
        }

        public void SerializeObject(string name, IUFSerializable value)
        {
            _current.Add(name, value == null ? null : WriteObject(value));
        }

        public void SerializeArray<T>(string name, IEnumerable<T> items) where T : IUFSerializable
        {
            var array = new JSONArray();
            if (items != null)
            {
                foreach (var item in items)
                {
                    array.Add(item == null ? null : WriteObject(item));
                }
            }

            _current.Add(name, array);
        }

        public string DeserializeString(string name)
        {
            var node = _current[name];
            return node == null ? null : node.Value;
        }

        public int DeserializeInt(string name)
        {
            var node = _current[name];
            return node == null ? 0 : node.AsInt;
        }

        public bool DeserializeBool(string name)
        {
            var node = _current[name];
            return node != null && node.AsBool;
        }

        public float DeserializeFloat(string name)
        {
            var node = _current[name];
            return node == null ? 0f : node.AsFloat;
        }

        public Vector2 DeserializeVector2(string name)
        {
            var node = _current[name];
            return node == null ? Vector2.zero : new Vector2(node["x"] == null ? 0f : node["x"].AsFloat, node["y"] == null ? 0f : node["y"].AsFloat);
        }

        public T DeserializeObject<T>(string name) where T : IUFSerializable
        {
            var node = _current[name] as JSONClass;
            return node == null ? default(T) : (T)ReadObject(typeof(T), node);
        }

        public IEnumerable<T> DeserializeObjectArray<T>(string name) where T : IUFSerializable
        {
            var result = new List<T>();
            var array = _current[name] as JSONArray;
            if (array == null)
            {
                return result;
            }

            for (var i = 0; i < array.Count; i++)
            {
                var node = array[i] as JSONClass;
                if (node != null)
                {
                    result.Add((T)ReadObject(typeof(T), node));
                }
            }

            return result;
        }

        private JSONClass WriteObject(IUFSerializable value)
        {
            var saved = _current;
            _current = new JSONClass();
            try
            {
                _current.Add("Identifier", value.Identifier == null ? null : new JSONData(value.Identifier));
                _current.Add("Type", new JSONData(value.GetType().FullName));
                value.Write(this);
                return _current;
            }
            finally
            {
                _current = saved;
            }
        }

        private object ReadObject(Type declaredType, JSONClass node)
        {
            var type = declaredType;
            var typeNode = node["Type"];
            if (typeNode != null)
            {
                var named = FindType(typeNode.Value);
                if (named != null && declaredType.IsAssignableFrom(named))
                {
                    type = named;
                }
            }

            var value = (IUFSerializable)uFrameKernel.Container.CreateInstance(type);
            var identifier = node["Identifier"];
            if (identifier != null)
            {
                value.Identifier = identifier.Value;
            }

            var saved = _current;
            _current = node;
            try
            {
                value.Read(this);
            }
            finally
            {
                _current = saved;
            }

            return value;
        }

        private static Type FindType(string fullName)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var type = assembly.GetType(fullName, false);
                if (type != null)
                {
                    return type;
                }
            }

            return null;
        }

        public override string ToString()
        {
            return _current.ToString();
        }
    }
}
