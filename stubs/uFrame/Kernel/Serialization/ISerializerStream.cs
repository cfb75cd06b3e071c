// Stand-in for uFrame.Kernel.Serialization.ISerializerStream and IUFSerializable (uFrame MVVM): named values a view model reads and writes.
using System.Collections.Generic;
using UnityEngine;

namespace uFrame.Kernel.Serialization
{
    public interface IUFSerializable
    {
        string Identifier { get; set; }
        void Read(ISerializerStream stream);
        void Write(ISerializerStream stream);
    }

    public interface ISerializerStream
    {
        /// <summary>When true, nested objects and collections are written and read too.</summary>
        bool DeepSerialize { get; set; }

        void SerializeString(string name, string value);
        void SerializeInt(string name, int value);
        void SerializeBool(string name, bool value);
        void SerializeFloat(string name, float value);
        void SerializeVector2(string name, Vector2 value);
        void SerializeObject(string name, IUFSerializable value);
        void SerializeArray<T>(string name, IEnumerable<T> items) where T : IUFSerializable;

        string DeserializeString(string name);
        int DeserializeInt(string name);
        bool DeserializeBool(string name);
        float DeserializeFloat(string name);
        Vector2 DeserializeVector2(string name);
        T DeserializeObject<T>(string name) where T : IUFSerializable;
        IEnumerable<T> DeserializeObjectArray<T>(string name) where T : IUFSerializable;
    }
}
