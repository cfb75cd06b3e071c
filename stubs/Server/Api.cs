// Stand-in for the app's backend REST API: the paths src calls, answered from the Store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;

namespace TaldeTec.Server
{
    public static partial class Api
    {
        public static void Map(WebApplication app, Store store)
        {
            var hub = app.Services.GetRequiredService<IHubContext<MessageHub>>();
            var api = new Routes(app.MapGroup("/api"), store, hub);
            api.Get("/NetChecker/Check", false, c => true);
            MapAccount(api);
            MapProfile(api);
            MapMap(api);
            MapPlace(api);
            MapRoute(api);
            MapExplore(api);
            MapFigure(api);
            MapScenic(api);
            MapGrade(api);
            MapAward(api);
            MapActivity(api);
            MapEmail(api);
        }

        /// <summary>The signed-in user of a request (Authorization: Bearer TOKEN), or null.</summary>
        public static JsonObject User(HttpRequest request, Store store)
        {
            var header = (string)request.Headers.Authorization;
            if (header == null || !header.StartsWith("Bearer "))
                return null;
            return store.UserOf(header.Substring("Bearer ".Length).Trim());
        }

        /// <summary>A refused request: its message goes into the envelope's error.</summary>
        public class ApiError : Exception
        {
            public ApiError(string message) : base(message) { }
        }

        /// <summary>One request: query, body, user and the store, plus hub messages to send once the store is unlocked.</summary>
        public class Call
        {
            public HttpRequest Request;
            public Store S;
            public JsonObject User;
            public string BodyText;
            public readonly List<Func<IHubClients, Task>> Pushes = new List<Func<IHubClients, Task>>();

            public string Q(string name)
            {
                return Request.Query.TryGetValue(name, out var v) ? (string)v : null;
            }

            public int I(string name, int fallback = 0)
            {
                return int.TryParse(Q(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : fallback;
            }

            public long UserId => (long)User["id"];

            public JsonObject Body => string.IsNullOrWhiteSpace(BodyText) ? new JsonObject() : JsonNode.Parse(BodyText, new JsonNodeOptions { PropertyNameCaseInsensitive = true }) as JsonObject ?? new JsonObject();

            /// <summary>A body that is one number, as "42" or "\"42\"".</summary>
            public int BodyInt => int.Parse(BodyText.Trim().Trim('"'), CultureInfo.InvariantCulture);
        }

        /// <summary>Registers the paths: each answer is computed under the store's lock and wrapped in the envelope.</summary>
        public class Routes
        {
            private readonly RouteGroupBuilder _group;
            private readonly Store _store;
            private readonly IHubContext<MessageHub> _hub;

            public Routes(RouteGroupBuilder group, Store store, IHubContext<MessageHub> hub)
            {
                _group = group;
                _store = store;
                _hub = hub;
            }

            public void Get(string path, bool auth, Func<Call, JsonNode> handler) => On("GET", path, auth, handler);
            public void Post(string path, bool auth, Func<Call, JsonNode> handler) => On("POST", path, auth, handler);
            public void Put(string path, bool auth, Func<Call, JsonNode> handler) => On("PUT", path, auth, handler);

            public void On(string verbs, string path, bool auth, Func<Call, JsonNode> handler)
            {
                _group.MapMethods(path, verbs.Split(','), async (HttpRequest request) =>
                {
                    string body;
                    using (var reader = new StreamReader(request.Body))
                        body = await reader.ReadToEndAsync();
                    var call = new Call { Request = request, S = _store, BodyText = body };
                    IResult answer;
                    lock (_store.Lock)
                    {
                        call.User = User(request, _store);
                        if (auth && call.User == null)
                            return Envelope.Fail("请先登录", 401);
                        try
                        {
                            var result = handler(call);
                            answer = Envelope.Ok(result != null && result.Parent != null ? result.DeepClone() : result);
                        }
                        catch (ApiError e)
                        {
                            answer = Envelope.Fail(e.Message);
                        }
                        catch (Exception e) when (e is FormatException || e is System.Text.Json.JsonException || e is InvalidOperationException)
                        {
                            answer = Envelope.Fail("请求无效: " + e.Message, 400);
                        }
                    }
                    foreach (var push in call.Pushes)
                        await push(_hub.Clients);
                    return answer;
                });
            }
        }

        // ---- small helpers shared by the areas ----

        public static IEnumerable<JsonObject> Rows(this Store s, string table)
        {
            return s.Table(table).OfType<JsonObject>();
        }

        public static JsonObject Copy(JsonObject row)
        {
            return (JsonObject)row.DeepClone();
        }

        public static JsonArray Array(IEnumerable<JsonNode> nodes)
        {
            return new JsonArray(nodes.Select(n => n != null && n.Parent != null ? n.DeepClone() : n).ToArray());
        }

        /// <summary>A number however it was stored (parsed from the seed, or set as int, long or double).</summary>
        public static double Num(JsonNode node, double fallback = 0)
        {
            if (node == null)
                return fallback;
            return double.TryParse(node.ToJsonString().Trim('"'), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : fallback;
        }

        public static int Int(JsonNode node, int fallback = 0)
        {
            return (int)Num(node, fallback);
        }

        public static long Long(JsonNode node)
        {
            return (long)Num(node);
        }

        public static bool Bool(JsonNode node)
        {
            return node != null && node.ToJsonString() == "true";
        }

        public static string Now()
        {
            return DateTime.Now.ToString("s", CultureInfo.InvariantCulture);
        }

        public static string Today()
        {
            return DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public static JsonObject Need(JsonObject row, string what)
        {
            return row ?? throw new ApiError(what + "不存在");
        }

        public static JsonArray Ids(JsonNode node)
        {
            return node as JsonArray ?? new JsonArray();
        }
    }
}
