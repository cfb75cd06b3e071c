// Stand-in for the backend's map API: map levels, map areas and what lies in them, places, likes, comments and browse counts.
using System.Linq;
using System.Text.Json.Nodes;

namespace TaldeTec.Server
{
    public static partial class Api
    {
        private static void MapMap(Routes api)
        {
            api.Get("/services/app/map/GetAll", false, c =>
                Array(c.S.Rows("maps").Where(m => Int(m["mapAreaId1"]) == c.I("mapAreaId", 1)).OrderBy(m => Num(m["proportion"]))));
            api.Get("/services/app/map/GetMapById", false, c => Need(c.S.Row("maps", "id", c.I("id")), "地图"));

            api.Get("/services/app/MapArea/GetAllMapAreas", false, c => Array(c.S.Rows("mapAreas")));
            api.Get("/services/app/MapArea/GetMapAreaRoute", false, c => Array(AreaRoutes(c, c.I("mapAreaId", 1))));
            api.Get("/services/app/MapArea/GetMapAreaPlace", false, c =>
                Array(c.S.Rows("places").Where(p => Int(p["mapAreaId"]) == c.I("mapAreaId", 1)).Select(p => PlaceDto(c, p))));
            api.Get("/services/app/MapArea/GetMapAreaPublicPlace", false, c =>
                Array(c.S.Rows("publicPlaces").Where(p => Int(p["mapAreaId"]) == c.I("mapAreaId", 1))));
            api.Get("/services/app/MapArea/GetMapAreaExplore", false, c =>
                Array(c.S.Rows("explores").Where(e => Int(e["mapAreaId"]) == c.I("mapAreaId", 1)).Select(e => ExploreDto(c, e))));
            api.Get("/services/app/MapArea/GetMapAreaIdByExploreId", false, c =>
                Int(Need(c.S.Row("explores", "id", c.I("exploreId")), "探索点")["mapAreaId"]));
        }

        private static void MapPlace(Routes api)
        {
            api.Get("/services/app/Place/GetPlaces", false, c => Array(c.S.Rows("places").Select(p => PlaceDto(c, p))));
            api.Get("/services/app/place/GetPlaceTogethers", false, c => Array(c.S.Rows("placeTogethers")));
            api.Get("/services/app/place/ar_place", false, c => PlaceDto(c, Need(c.S.Row("places", "id", c.I("placeId")), "景点")));
            api.Get("/services/app/place/GetPlaceStates", false, c => PlaceComplete(c, c.I("placeId")));

            // Likes of routes, places, comments, atlases, food and hotels: one row a user and a thing; a like toggles.
            api.Post("/services/app/Place/SetLike", true, c => ToggleLike(c, c.I("pointStateType"), c.I("typeId")));
            api.Get("/services/app/place/GetLike", false, c => IsLiked(c, c.I("pointStateType"), c.I("typeId")));
            api.Get("/services/app/place/GetLikeNums", false, c => LikeCount(c, c.I("pointStateType"), c.I("typeId")));

            api.Get("/services/app/place/GetComments", false, c =>
                Array(Comments(c, c.I("commentType"), c.I("typeId")).Select(x => CommentDto(c, x))));
            // Pages count from 1.
            api.Get("/services/app/place/GetCommentsPage", false, c =>
            {
                int page = System.Math.Max(1, c.I("page", 1)), nums = c.I("nums", 10);
                return Array(Comments(c, c.I("commentType"), c.I("typeId")).Skip((page - 1) * nums).Take(nums).Select(x => CommentDto(c, x)));
            });
            api.Get("/services/app/place/GetCommentNums", false, c => Comments(c, c.I("commentType"), c.I("typeId")).Count());
            api.Post("/services/app/place/SetComment", true, c =>
            {
                var body = c.Body;
                var content = ((string)body["content"] ?? "").Trim();
                if (content.Length == 0 || content.Length > 100)
                    throw new ApiError("评论内容须为1到100个字");
                var row = new JsonObject
                {
                    ["id"] = c.S.NextId("comments"),
                    ["userId"] = c.UserId,
                    ["userName"] = (string)c.User["nickname"],
                    ["iconName"] = (string)c.User["iconName"],
                    ["commentType"] = Int(body["commentType"]),
                    ["typeId"] = Int(body["typeId"]),
                    ["dateTime"] = Now(),
                    ["content"] = content,
                };
                c.S.Table("comments").Add(row);
                return CommentDto(c, row);
            });

            api.Post("/services/app/place/SetBrowse", false, c =>
            {
                var row = c.S.Rows("browses").FirstOrDefault(b => Int(b["type"]) == c.I("pointStateType") && Int(b["typeId"]) == c.I("typeId"));
                if (row == null)
                {
                    row = new JsonObject { ["type"] = c.I("pointStateType"), ["typeId"] = c.I("typeId"), ["count"] = 0 };
                    c.S.Table("browses").Add(row);
                }
                row["count"] = Int(row["count"]) + 1;
                if (c.User != null && c.I("pointStateType") == 1)
                    AddId(c.User, "browsedRoutes", c.I("typeId"));
                return true;
            });
            api.Get("/services/app/place/GetBrowse", false, c => BrowseCount(c, c.I("pointStateType"), c.I("typeId")));

            api.Get("/services/app/place/GetPlaceExploreByPlaceId", false, c =>
                c.S.Rows("placeExplores").FirstOrDefault(p => Int(p["placeId"]) == c.I("placeId")));
            api.Get("/services/app/place/GetAllPlaceExplore", false, c => Array(c.S.Rows("placeExplores")));
            api.Get("/services/app/place/GetPlaceExploreByExploreId", false, c =>
                c.S.Rows("placeExplores").FirstOrDefault(p => Int(p["exploreId"]) == c.I("exploreId")));
        }

        // ---- places, explores, likes and comments, shared with the other areas ----

        private static JsonObject PlaceDto(Call c, JsonObject place)
        {
            var dto = Copy(place);
            dto["isComplete"] = PlaceComplete(c, Int(place["id"]));
            return dto;
        }

        /// <summary>A place is complete when the user has completed every explore point at it.</summary>
        private static bool PlaceComplete(Call c, int placeId)
        {
            var explores = c.S.Rows("explores").Where(e => Int(e["placeId"]) == placeId).ToList();
            return explores.Count > 0 && explores.All(e => ExploreDone(c, c.User, Int(e["id"])));
        }

        private static JsonObject ExploreDto(Call c, JsonObject explore)
        {
            var dto = Copy(explore);
            dto["isComplete"] = ExploreDone(c, c.User, Int(explore["id"]));
            return dto;
        }

        private static bool ExploreDone(Call c, JsonObject user, int exploreId)
        {
            return user != null && c.S.Rows("userExplores").Any(u => Long(u["userId"]) == Long(user["id"]) && Int(u["exploreId"]) == exploreId);
        }

        private static bool ToggleLike(Call c, int type, int typeId)
        {
            var likes = c.S.Table("likes");
            var row = c.S.Rows("likes").FirstOrDefault(l => Long(l["userId"]) == c.UserId && Int(l["type"]) == type && Int(l["typeId"]) == typeId);
            if (row != null)
            {
                likes.Remove(row);
                return false;
            }
            likes.Add(new JsonObject { ["userId"] = c.UserId, ["type"] = type, ["typeId"] = typeId });
            return true;
        }

        private static bool IsLiked(Call c, int type, int typeId)
        {
            return c.User != null && c.S.Rows("likes").Any(l => Long(l["userId"]) == c.UserId && Int(l["type"]) == type && Int(l["typeId"]) == typeId);
        }

        private static int LikeCount(Call c, int type, int typeId)
        {
            return c.S.Rows("likes").Count(l => Int(l["type"]) == type && Int(l["typeId"]) == typeId);
        }

        private static int BrowseCount(Call c, int type, int typeId)
        {
            var row = c.S.Rows("browses").FirstOrDefault(b => Int(b["type"]) == type && Int(b["typeId"]) == typeId);
            return row == null ? 0 : Int(row["count"]);
        }

        /// <summary>Comments on one thing, newest first.</summary>
        private static System.Collections.Generic.IEnumerable<JsonObject> Comments(Call c, int commentType, int typeId)
        {
            return c.S.Rows("comments").Where(x => Int(x["commentType"]) == commentType && Int(x["typeId"]) == typeId)
                .OrderByDescending(x => (string)x["dateTime"]);
        }

        private static JsonObject CommentDto(Call c, JsonObject comment)
        {
            var dto = Copy(comment);
            var author = c.S.Row("users", "id", Long(comment["userId"]));
            if (author != null)
            {
                dto["userName"] = (string)author["nickname"];
                dto["iconName"] = (string)author["iconName"];
            }
            dto["likeNums"] = LikeCount(c, 3, Int(comment["id"]));
            dto["isLike"] = IsLiked(c, 3, Int(comment["id"]));
            return dto;
        }

        /// <summary>Adds an id to a list kept on the user; false when it was there already.</summary>
        private static bool AddId(JsonObject user, string list, int id)
        {
            if (!(user[list] is JsonArray ids))
                user[list] = ids = new JsonArray();
            if (ids.Any(i => Int(i) == id))
                return false;
            ids.Add(id);
            return true;
        }

        private static bool HasId(JsonObject user, string list, int id)
        {
            return user != null && user[list] is JsonArray ids && ids.Any(i => Int(i) == id);
        }
    }
}
