// Stand-in for the backend's database: an in-memory store seeded from one JSON data file (seed.json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace TaldeTec.Server
{
    /// <summary>
    /// Tables of JSON objects by name, as seed.json holds them: { "users": [ {...}, ... ], ... }.
    /// Every access takes the store's lock: requests run on many threads.
    /// </summary>
    public class Store
    {
        private readonly JsonObject _data;
        private readonly Dictionary<string, string> _codes = new Dictionary<string, string>();
        private readonly Random _random = new Random();

        public object Lock { get; } = new object();

        public Store(string seedPath)
        {
            _data = JsonNode.Parse(File.ReadAllText(seedPath)).AsObject();
        }

        public JsonArray Table(string name)
        {
            if (_data[name] is JsonArray table)
                return table;
            table = new JsonArray();
            _data[name] = table;
            return table;
        }

        /// <summary>A single object of the data file (not a table), e.g. "weather".</summary>
        public JsonObject Data(string name)
        {
            return _data[name] as JsonObject ?? new JsonObject();
        }

        public JsonObject Row(string table, string key, long value)
        {
            return Table(table).OfType<JsonObject>().FirstOrDefault(r => Api.Long(r[key]) == value);
        }

        public JsonObject Row(string table, string key, string value)
        {
            return Table(table).OfType<JsonObject>().FirstOrDefault(r => (string)r[key] == value);
        }

        public long NextId(string table)
        {
            return Table(table).OfType<JsonObject>().Select(r => Api.Long(r["id"])).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>The SMS gateway's part: a new six-digit code for the number, printed on the console.</summary>
        public string IssueCode(string phoneNumber)
        {
            var code = _random.Next(100000, 1000000).ToString();
            _codes[phoneNumber] = code;
            Console.WriteLine($"SMS to {phoneNumber}: verification code {code}");
            return code;
        }

        /// <summary>A code logs in once: the one last issued for that number.</summary>
        public bool TakeCode(string phoneNumber, string code)
        {
            if (phoneNumber == null || !_codes.TryGetValue(phoneNumber, out var issued) || issued != code)
                return false;
            _codes.Remove(phoneNumber);
            return true;
        }

        /// <summary>A new access token, kept with the user so that it outlives a restart of the stand-in.</summary>
        public string NewToken(JsonObject user)
        {
            var token = Guid.NewGuid().ToString("N");
            user["token"] = token;
            return token;
        }

        public JsonObject UserOf(string token)
        {
            return string.IsNullOrEmpty(token) ? null : Row("users", "token", token);
        }
    }
}
