// Stand-in for uFrame.Json (uFrame MVVM's small JSON tree): JSONNode, JSONClass, JSONArray, JSONData and JSON.Parse; parsing is done by Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace uFrame.Json
{
    public abstract class JSONNode
    {
        /// <summary>The child with that key, or null when there is none.</summary>
        public virtual JSONNode this[string key]
        {
            get { return null; }
            set { }
        }

        public virtual JSONNode this[int index]
        {
            get { return null; }
            set { }
        }

        public virtual string Value
        {
            get { return string.Empty; }
            set { }
        }

        public virtual int Count
        {
            get { return 0; }
        }

        public virtual void Add(string key, JSONNode item)
        {
        }

        public string AsString
        {
            get { return Value; }
        }

        public int AsInt
        {
            get
            {
                int i;
                if (int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                {
                    return i;
                }

                double d;
                return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
            }
        }

        public float AsFloat
        {
            get
            {
                float f;
                return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
            }
        }

        public double AsDouble
        {
            get
            {
                double d;
                return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0d;
            }
        }

        public bool AsBool
        {
            get
            {
                bool b;
                if (bool.TryParse(Value, out b))
                {
                    return b;
                }

                return !string.IsNullOrEmpty(Value) && Value != "0";
            }
        }

        internal abstract void Write(StringBuilder builder);

        public override string ToString()
        {
            var builder = new StringBuilder();
            Write(builder);
            return builder.ToString();
        }
    }

    public class JSONClass : JSONNode
    {
        private readonly List<KeyValuePair<string, JSONNode>> _items = new List<KeyValuePair<string, JSONNode>>();

        public override JSONNode this[string key]
        {
            get
            {
                foreach (var pair in _items)
                {
                    if (pair.Key == key)
                    {
                        return pair.Value;
                    }
                }

                // A key that is not present gives a plain null in this stub. SimpleJSON-style
                // trees, which this one follows, return a lazy placeholder node instead. That node
                // compares equal to null, but assigning into it attaches it to the parent.
                return null;
            }
            set { Add(key, value); }
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        public override void Add(string key, JSONNode item)
        {
            var index = _items.FindIndex(p => p.Key == key);
            var pair = new KeyValuePair<string, JSONNode>(key, item);
            if (index >= 0)
            {
                _items[index] = pair;
            }
            else
            {
                _items.Add(pair);
            }
        }

        internal override void Write(StringBuilder builder)
        {
            builder.Append('{');
            var first = true;
            foreach (var pair in _items)
            {
                if (!first)
                {
                    builder.Append(',');
                }

                first = false;
                builder.Append(JsonConvert.ToString(pair.Key)).Append(':');
                if (pair.Value == null)
                {
                    builder.Append("null");
                }
                else
                {
                    pair.Value.Write(builder);
                }
            }

            builder.Append('}');
        }
    }

    public class JSONArray : JSONNode
    {
        private readonly List<JSONNode> _items = new List<JSONNode>();

        public override JSONNode this[int index]
        {
            get { return index >= 0 && index < _items.Count ? _items[index] : null; }
            set
            {
                if (index >= 0 && index < _items.Count)
                {
                    _items[index] = value;
                }
                else
                {
                    _items.Add(value);
                }
            }
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        public override void Add(string key, JSONNode item)
        {
            _items.Add(item);
        }

        public void Add(JSONNode item)
        {
            _items.Add(item);
        }

        internal override void Write(StringBuilder builder)
        {
            builder.Append('[');
            for (var i = 0; i < _items.Count; i++)
            {
                if (i > 0)
                {
                    builder.Append(',');
                }

                if (_items[i] == null)
                {
                    builder.Append("null");
                }
                else
                {
                    _items[i].Write(builder);
                }
            }

            builder.Append(']');
        }
    }

    public class JSONData : JSONNode
    {
        private string _data;
        private bool _quoted;

        public JSONData(string data)
        {
            _data = data;
            _quoted = true;
        }

        internal JSONData(string data, bool quoted)
        {
            _data = data;
            _quoted = quoted;
        }

        public JSONData(int data)
        {
            _data = data.ToString(CultureInfo.InvariantCulture);
        }

        public JSONData(float data)
        {
            _data = data.ToString("R", CultureInfo.InvariantCulture);
        }

        public JSONData(double data)
        {
            _data = data.ToString("R", CultureInfo.InvariantCulture);
        }

        public JSONData(bool data)
        {
            _data = data ? "true" : "false";
        }

        public override string Value
        {
            get { return _data; }
            set
            {
                _data = value;
                _quoted = true;
            }
        }

        internal override void Write(StringBuilder builder)
        {
            builder.Append(_quoted ? JsonConvert.ToString(_data ?? string.Empty) : _data);
        }
    }

    public static class JSON
    {
        /// <summary>Parses JSON text into a node tree (objects become JSONClass, arrays JSONArray, values JSONData).</summary>
        public static JSONNode Parse(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }

            using (var reader = new JsonTextReader(new System.IO.StringReader(json)) { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal })
            {
                return Convert(JToken.ReadFrom(reader));
            }
        }

        private static JSONNode Convert(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    var node = new JSONClass();
                    foreach (var property in ((JObject)token).Properties())
                    {
                        node.Add(property.Name, Convert(property.Value));
                    }

                    return node;
                case JTokenType.Array:
                    var array = new JSONArray();
                    foreach (var item in (JArray)token)
                    {
                        array.Add(Convert(item));
                    }

                    return array;
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                case JTokenType.Boolean:
                    return new JSONData((bool)token);
                case JTokenType.Integer:
                case JTokenType.Float:
                    return new JSONData(((JValue)token).ToString(CultureInfo.InvariantCulture), false);
                default:
                    return new JSONData(token.ToString());
            }
        }
    }
}
