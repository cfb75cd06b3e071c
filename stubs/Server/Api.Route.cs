// Stand-in for the backend's route API: routes of an area, the user's main route, explore points on routes and their completion, route likes and comments.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TaldeTec.Server
{
    public static partial class Api
    {
        private static void MapRoute(Routes api)
        {
            api.Get("/services/app/Route/GetAllRoutes", false, c => Array(c.S.Rows("routes")));
            api.Get("/services/app/Route/GetMainpageRouteIdAsync", false, c => MainRouteId(c, c.User, c.I("areaId", 1)));
            api.Post("/services/app/Route/SetMainpageRouteIdAsync", true, c =>
            {
                var route = Need(c.S.Row("routes", "id", c.I("routeId")), "路线");
                MainRoutes(c.User)[c.I("areaId", Int(route["mapAreaId"])).ToString()] = Int(route["id"]);
                return null;
            });

            api.Get("/services/app/Route/GetExplores", false, c => Array(c.S.Rows("explores").Select(e => ExploreDto(c, e))));
            api.Get("/services/app/Route/GetExploreById", false, c => ExploreDto(c, Need(c.S.Row("explores", "id", c.I("exploreId")), "探索点")));
            // Route 0 holds the park-wide points.
            api.Get("/services/app/Route/GetRouteExploreByIdAsync", false, c =>
                Array(RouteExplores(c, c.I("routeId")).Select(e => ExploreDto(c, e))));

            // The explore list of the user's main route in the area, with its figures; GetAreaExploresState answers in the same order.
            api.Get("/services/app/Route/GetAreaExploreList", false, c =>
                Array(RouteExplores(c, MainRouteId(c, c.User, c.I("areaId", 1))).Select(e => new JsonObject
                {
                    ["explore"] = ExploreDto(c, e),
                    ["simpleFigures"] = Array(c.S.Rows("figures").Where(f => Int(f["exploreId"]) == Int(e["id"])).Select(f => new JsonObject
                    {
                        ["figureId"] = Int(f["id"]),
                        ["iconName"] = (string)f["circleIcon"],
                        ["isGot"] = ExploreDone(c, c.User, Int(e["id"])),
                    })),
                })));
            api.Get("/services/app/Route/GetAreaExploresState", false, c =>
                Array(RouteExplores(c, MainRouteId(c, c.User, c.I("areaId", 1))).Select(e => new JsonObject
                {
                    ["id"] = Int(e["id"]),
                    ["isComplete"] = ExploreDone(c, c.User, Int(e["id"])),
                })));

            api.Get("/services/app/Route/GetRouteExplore", false, c =>
                c.S.Rows("routeExplores").FirstOrDefault(r => Int(r["routeId"]) == c.I("routeId") && Int(r["exploreId"]) == c.I("exploreId")));
            api.Get("/services/app/Route/GetAllRouteExplore", false, c => Array(c.S.Rows("routeExplores")));

            // Two uses of one path: ?exploreId= completes a point and answers its route-explore id;
            // ?areaId=&exploreRouteId= puts that route at the top of the area's route list.
            api.Post("/services/app/Route/SetRouteExploreComplete", true, c =>
            {
                if (c.Q("exploreRouteId") != null)
                {
                    var routeExplore = c.S.Row("routeExplores", "id", c.I("exploreRouteId"));
                    if (routeExplore == null)
                        return false;
                    TopRoutes(c.User)[c.I("areaId", 1).ToString()] = Int(routeExplore["routeId"]);
                    return true;
                }
                var exploreId = c.I("exploreId");
                Need(c.S.Row("explores", "id", exploreId), "探索点");
                CompleteExplore(c, c.User, exploreId);
                var main = MainRouteId(c, c.User, 1);
                var row = c.S.Rows("routeExplores").Where(r => Int(r["exploreId"]) == exploreId)
                    .OrderBy(r => Int(r["routeId"]) == main ? 0 : 1).FirstOrDefault();
                return row == null ? 0 : Int(row["id"]);
            });
            api.Get("/services/app/Route/GetRouteExploreComplete", false, c =>
                RouteExplores(c, c.I("routeId")).Any(e => Int(e["id"]) == c.I("exploreId")) && ExploreDone(c, c.User, c.I("exploreId")));
            api.Get("/services/app/Route/GetRouteExploreTogether", false, c => Array(c.S.Rows("exploreTogethers")));
            api.Get("/services/app/Route/GetRouteExploresState", false, c =>
            {
                var explores = RouteExplores(c, c.I("routeId")).ToList();
                return new JsonObject
                {
                    ["complete"] = explores.Count(e => ExploreDone(c, c.User, Int(e["id"]))),
                    ["exploreCount"] = explores.Count,
                };
            });
            api.Get("/services/app/Route/GetAllAreaRouteExploreState", false, c =>
                Array(AreaRoutes(c, c.I("areaId", 1)).Select(r =>
                {
                    var explores = RouteExplores(c, Int(r["id"])).ToList();
                    return new JsonObject
                    {
                        ["routeId"] = Int(r["id"]),
                        ["completeCount"] = explores.Count(e => ExploreDone(c, c.User, Int(e["id"]))),
                        ["exploreCount"] = explores.Count,
                    };
                })));
            api.Get("/services/app/Route/GetRouteIdByExploreId", false, c =>
            {
                var row = c.S.Rows("routeExplores").Where(r => Int(r["exploreId"]) == c.I("exploreId")).OrderBy(r => Int(r["routeId"])).FirstOrDefault();
                return row == null ? 0 : Int(row["routeId"]);
            });
            api.Get("/services/app/Route/GetRouteExploreNum", false, c => RouteExplores(c, c.I("routeId")).Count());
            api.Get("/services/app/Route/GetRoutesBrowse", true, c => Ids(c.User["browsedRoutes"]).DeepClone());

            // Route likes are likes of kind Route (1); the app toggles with a GET.
            api.Get("/services/app/Route/SetRouteLove", true, c => ToggleLike(c, 1, c.I("routeId")));
            api.Get("/services/app/Route/GetIsRouteLove", false, c => IsLiked(c, 1, c.I("routeId")));
            api.Get("/services/app/Route/GetRouteLoveNum", false, c => LikeCount(c, 1, c.I("routeId")));

            api.Get("/services/app/Route/GetRouteComment", false, c =>
                Array(RouteComments(c, c.I("RouteId")).Skip(c.I("StartIndex")).Take(c.I("Count", 10))));
            api.Get("/services/app/Route/GetRouteNewComment", false, c =>
                Array(RouteComments(c, c.I("routeId")).Take(c.I("num", 3))));
            api.Post("/services/app/Route/SetRouteComment", true, c =>
            {
                var body = c.Body;
                var content = ((string)body["content"] ?? "").Trim();
                if (content.Length == 0 || content.Length > 100)
                    throw new ApiError("评论内容须为1到100个字");
                var row = new JsonObject
                {
                    ["id"] = c.S.NextId("routeComments"),
                    ["userId"] = c.UserId,
                    ["userName"] = (string)c.User["nickname"],
                    ["routeId"] = Int(Need(c.S.Row("routes", "id", Int(body["routeId"])), "路线")["id"]),
                    ["dateTime"] = Now(),
                    ["content"] = content,
                };
                c.S.Table("routeComments").Add(row);
                return row;
            });

            api.Get("/services/app/Route/GetThemeAtlaByRouteId", false, c =>
            {
                var route = Need(c.S.Row("routes", "id", c.I("routeId")), "路线");
                return new JsonObject { ["routeId"] = Int(route["id"]), ["atlas"] = (string)route["atlas"] };
            });
        }

        private static JsonObject MainRoutes(JsonObject user)
        {
            if (!(user["mainRoutes"] is JsonObject routes))
                user["mainRoutes"] = routes = new JsonObject();
            return routes;
        }

        private static JsonObject TopRoutes(JsonObject user)
        {
            if (!(user["topRoutes"] is JsonObject routes))
                user["topRoutes"] = routes = new JsonObject();
            return routes;
        }

        /// <summary>The user's chosen route in the area, else the area's default route.</summary>
        private static int MainRouteId(Call c, JsonObject user, int areaId)
        {
            if (user != null && user["mainRoutes"] is JsonObject routes && routes[areaId.ToString()] != null)
                return Int(routes[areaId.ToString()]);
            var route = c.S.Rows("routes").Where(r => Int(r["mapAreaId"]) == areaId)
                .OrderBy(r => Bool(r["isDefault"]) ? 0 : 1).ThenBy(r => Int(r["order"])).FirstOrDefault();
            return route == null ? 0 : Int(route["id"]);
        }

        /// <summary>The area's routes, the one the user put on top first, then by order.</summary>
        private static IEnumerable<JsonObject> AreaRoutes(Call c, int areaId)
        {
            var top = c.User != null && c.User["topRoutes"] is JsonObject tops && tops[areaId.ToString()] != null ? Int(tops[areaId.ToString()]) : 0;
            return c.S.Rows("routes").Where(r => Int(r["mapAreaId"]) == areaId)
                .OrderBy(r => Int(r["id"]) == top ? 0 : 1).ThenBy(r => Int(r["order"]));
        }

        private static IEnumerable<JsonObject> RouteExplores(Call c, int routeId)
        {
            return c.S.Rows("routeExplores").Where(r => Int(r["routeId"]) == routeId).OrderBy(r => Int(r["order"]))
                .Select(r => c.S.Row("explores", "id", Int(r["exploreId"]))).Where(e => e != null);
        }

        private static IEnumerable<JsonObject> RouteComments(Call c, int routeId)
        {
            return c.S.Rows("routeComments").Where(r => Int(r["routeId"]) == routeId).OrderByDescending(r => (string)r["dateTime"]);
        }

        /// <summary>Records a completed explore point once: its figures are obtained and progress counts it.</summary>
        private static bool CompleteExplore(Call c, JsonObject user, int exploreId)
        {
            if (ExploreDone(c, user, exploreId))
                return false;
            c.S.Table("userExplores").Add(new JsonObject { ["userId"] = Long(user["id"]), ["exploreId"] = exploreId, ["time"] = Now() });
            Count(c, user, "explore");
            return true;
        }
    }
}
