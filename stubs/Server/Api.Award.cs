// Stand-in for the backend's reward API: the user's items and treasure boxes, coin items, collect-exchange sets, awards bought with coins, stamps and message state.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TaldeTec.Server
{
    public static partial class Api
    {
        private static void MapAward(Routes api)
        {
            // Items the user holds are rows of userExchangeItems; their id is what the app passes around.
            api.Get("/services/app/UserExchangeItem/GetExchangeItemById", false, c =>
            {
                var held = c.S.Row("userExchangeItems", "id", c.I("Id"));
                if (held != null && c.User != null && Long(held["userId"]) == c.UserId)
                    return UserItemDto(c, held);
                return ItemDto(Need(c.S.Row("items", "id", c.I("Id")), "物品"));
            });
            api.Get("/services/app/UserExchangeItem/GetAllUserExchangeItems", true, c =>
                Array(c.S.Rows("userExchangeItems").Where(i => Long(i["userId"]) == c.UserId).Select(i => UserItemDto(c, i))));
            api.Post("/services/app/UserExchangeItem/UseUserExchangeItem", true, c =>
            {
                var held = c.S.Row("userExchangeItems", "id", c.I("exchangeItemId"));
                if (held == null || Long(held["userId"]) != c.UserId || Bool(held["isUse"]))
                    return false;
                held["isUse"] = true;
                return true;
            });

            api.Get("/services/app/UserExchangeItem/GetAllUserTreasureBoxs", true, c =>
                Array(c.S.Rows("userTreasureBoxes").Where(b => Long(b["userId"]) == c.UserId && Int(b["number"]) > 0).Select(b => BoxDto(c, b))));
            // A box point gives its box once.
            api.Post("/services/app/UserExchangeItem/AddExploreTreasureBox", true, c =>
            {
                var explore = Need(c.S.Row("explores", "id", c.I("exploreId")), "探索点");
                var boxId = Int(explore["treasureBoxId"]);
                Need(c.S.Row("treasureBoxes", "id", boxId), "宝箱");
                var held = UserBox(c, boxId);
                if (AddId(c.User, "boxExplores", Int(explore["id"])))
                    held["number"] = Int(held["number"]) + 1;
                return BoxDto(c, held);
            });
            // Opens one box: the next of its items goes to the user; answers the new item's id.
            api.Post("/services/app/UserExchangeItem/UseUserTreasureBox", true, c =>
            {
                var box = Need(c.S.Row("treasureBoxes", "id", c.I("treasureBoxId")), "宝箱");
                var held = UserBox(c, Int(box["id"]));
                if (Int(held["number"]) <= 0)
                    throw new ApiError("没有可以打开的宝箱");
                held["number"] = Int(held["number"]) - 1;
                held["opened"] = Int(held["opened"]) + 1;
                var items = Ids(box["itemIds"]);
                var item = GiveItem(c, c.User, Int(items[(Int(held["opened"]) - 1) % items.Count]));
                return Int(item["id"]);
            });

            api.Get("/services/app/GradeExchangeItem/GetAllGradeItems", false, c =>
                Array(c.S.Rows("items").Where(i => Bool(i["byGrade"])).Select(ItemDto)));

            api.Get("/services/app/CollectExchange/GetAll", false, c =>
                Array(c.S.Rows("collectExchanges").Where(x => InArea(c, x, c.I("areaId", 1))).Select(x => CollectDto(c, x))));
            api.Get("/services/app/CollectExchange/GetAllItem", false, c => Array(c.S.Rows("items")));
            api.Get("/services/app/CollectExchange/GetAllStates", false, c =>
                Array(c.S.Rows("collectExchanges").Where(x => InArea(c, x, c.I("areaId", 1))).Select(x => CollectState(c, x))));
            api.Get("/services/app/CollectExchange/GetHotCollectExchange", false, c =>
                Array(c.S.Rows("collectExchanges").Where(x => Int(x["routeId"]) == c.I("routeId")).Select(x => CollectDto(c, x))));
            api.Get("/services/app/CollectExchange/GetHotCollectExchangeState", false, c =>
                Array(c.S.Rows("collectExchanges").Where(x => Int(x["routeId"]) == c.I("routeId")).Select(x => CollectState(c, x))));
            api.Post("/services/app/CollectExchange/SetCollectExchange", true, c =>
            {
                var x = Need(c.S.Row("collectExchanges", "id", c.I("CollectExchangeId")), "兑换");
                if (CollectStateOf(c, x) != 1)
                    return false;
                AddId(c.User, "collectExchanges", Int(x["id"]));
                GiveItem(c, c.User, Int(x["exchangeItemId"]));
                return true;
            });
            api.Get("/services/app/CollectExchange/GetExchangeItem", false, c => ItemDto(Need(c.S.Row("items", "id", c.I("itemId")), "物品")));

            // Awards bought with coins.
            api.Get("/award/AwardInfo", false, c => c.Q("awardId") == null
                ? Array(c.S.Rows("awards"))
                : Array(c.S.Rows("awardParameters").Where(p => Int(p["awardId"]) == c.I("awardId")).Select(p =>
                    new JsonObject { ["id"] = Int(p["id"]), ["title"] = (string)p["title"], ["content"] = (string)p["content"] })));
            api.Get("/award/UserAwardHint", true, c => HasId(c.User, "awardHints", c.I("awardId")));
            api.Put("/award/UserAwardHint/Add", true, c =>
            {
                Need(c.S.Row("awards", "id", c.BodyInt), "奖品");
                AddId(c.User, "awardHints", c.BodyInt);
                return true;
            });
            api.Put("/award/UserAwardHint/Delete", true, c =>
            {
                var hints = Ids(c.User["awardHints"]);
                var hint = hints.FirstOrDefault(h => Int(h) == c.BodyInt);
                return hint != null && hints.Remove(hint);
            });
            api.Put("/award/AddUserAward", true, c =>
            {
                var award = Need(c.S.Row("awards", "id", c.BodyInt), "奖品");
                if (Int(c.User["grade"]) < Int(award["awardGrade"]))
                    return false;
                AddGrade(c, c.User, -Int(award["awardGrade"]), (string)award["awardName"], "兑换");
                var id = c.S.NextId("userAwards");
                c.S.Table("userAwards").Add(new JsonObject
                {
                    ["id"] = id,
                    ["awardId"] = Int(award["id"]),
                    ["userId"] = c.UserId,
                    ["awardName"] = (string)award["awardName"],
                    ["iconName"] = (string)award["iconName"],
                    ["awardCode"] = "GLY" + (c.UserId * 100000 + id).ToString("D8"),
                    ["status"] = 0,
                    ["createTime"] = Now(),
                });
                return true;
            });
            api.Get("/award/UserAwardInfo", true, c => Array(c.S.Rows("userAwards").Where(a => Long(a["userId"]) == c.UserId)));
            // The hint for awards the user watches and can now afford.
            api.Get("/Message/AwardMessage", true, c =>
            {
                var names = Ids(c.User["awardHints"]).Select(h => c.S.Row("awards", "id", Int(h)))
                    .Where(a => a != null && Int(c.User["grade"]) >= Int(a["awardGrade"])).Select(a => (string)a["awardName"]).ToList();
                return names.Count == 0 ? null : "您关注的奖品" + string.Join("、", names) + "已可以兑换";
            });

            api.Get("/account/UserGrade", true, c => Int(c.User["grade"]));
            api.Get("/account/UserGrade/UsedGrade", true, c => Int(c.User["usedGrade"]));
            // Coins for arriving at a place, once a place.
            api.Get("/account/UserGrade/place", true, c =>
            {
                var place = Need(c.S.Row("places", "id", c.I("placeId")), "景点");
                if (!AddId(c.User, "gradePlaces", Int(place["id"])))
                    return false;
                AddGrade(c, c.User, c.I("grade"), (string)place["name"], "到达奖励");
                return true;
            });
            // A stamp for a place the user has left, once a place.
            api.Put("/account/SignetInfo", true, c =>
            {
                Need(c.S.Row("places", "id", c.BodyInt), "景点");
                return AddId(c.User, "signets", c.BodyInt);
            });
            // Whether the place lies on the user's main route.
            api.Put("/PathMessage", true, c =>
                RouteExplores(c, MainRouteId(c, c.User, 1)).Any(e => Int(e["placeId"]) == c.BodyInt));
            // The message id comes as the bare body text.
            api.Put("/message/read", true, c =>
            {
                var id = c.BodyText.Trim().Trim('"');
                if (id.Length == 0)
                    throw new ApiError("消息不存在");
                if (!(c.User["readMessages"] is JsonArray read))
                    c.User["readMessages"] = read = new JsonArray();
                if (!read.Any(r => (string)r == id))
                    read.Add(id);
                return true;
            });
        }

        private static JsonObject GiveItem(Call c, JsonObject user, int itemId)
        {
            Need(c.S.Row("items", "id", itemId), "物品");
            var row = new JsonObject
            {
                ["id"] = c.S.NextId("userExchangeItems"),
                ["userId"] = Long(user["id"]),
                ["itemId"] = itemId,
                ["getTime"] = Now(),
                ["isUse"] = false,
            };
            c.S.Table("userExchangeItems").Add(row);
            return row;
        }

        private static JsonObject ItemDto(JsonObject item)
        {
            return new JsonObject
            {
                ["id"] = Int(item["id"]),
                ["name"] = (string)item["name"],
                ["iconName"] = (string)item["iconName"],
                ["intro"] = (string)item["intro"],
                ["getTime"] = null,
                ["isUse"] = false,
                ["type"] = Int(item["type"]),
                ["grade"] = Int(item["grade"]),
            };
        }

        private static JsonObject UserItemDto(Call c, JsonObject held)
        {
            var dto = ItemDto(Need(c.S.Row("items", "id", Int(held["itemId"])), "物品"));
            dto["id"] = Int(held["id"]);
            dto["getTime"] = (string)held["getTime"];
            dto["isUse"] = Bool(held["isUse"]);
            return dto;
        }

        private static JsonObject UserBox(Call c, int boxId)
        {
            var held = c.S.Rows("userTreasureBoxes").FirstOrDefault(b => Long(b["userId"]) == c.UserId && Int(b["boxId"]) == boxId);
            if (held == null)
            {
                held = new JsonObject { ["userId"] = c.UserId, ["boxId"] = boxId, ["number"] = 0, ["opened"] = 0 };
                c.S.Table("userTreasureBoxes").Add(held);
            }
            return held;
        }

        private static JsonObject BoxDto(Call c, JsonObject held)
        {
            var box = c.S.Row("treasureBoxes", "id", Int(held["boxId"]));
            return new JsonObject
            {
                ["id"] = Int(box["id"]),
                ["name"] = (string)box["name"],
                ["intro"] = (string)box["intro"],
                ["picture"] = (string)box["picture"],
                ["getNumber"] = Int(held["number"]),
            };
        }

        private static bool InArea(Call c, JsonObject exchange, int areaId)
        {
            var route = c.S.Row("routes", "id", Int(exchange["routeId"]));
            return route != null && Int(route["mapAreaId"]) == areaId;
        }

        private static List<bool> Materials(Call c, JsonObject exchange)
        {
            return Ids(exchange["figureIds"]).Select(id => c.S.Row("figures", "id", Int(id))).Select(f => f != null && FigureObtained(c, f)).ToList();
        }

        /// <summary>NotGet 0 while figures are missing, CanGet 1 when all are there, IsGot 2 once redeemed.</summary>
        private static int CollectStateOf(Call c, JsonObject exchange)
        {
            if (HasId(c.User, "collectExchanges", Int(exchange["id"])))
                return 2;
            return Materials(c, exchange).All(m => m) ? 1 : 0;
        }

        private static JsonObject CollectDto(Call c, JsonObject exchange)
        {
            var materials = Materials(c, exchange);
            var figureIds = Ids(exchange["figureIds"]);
            return new JsonObject
            {
                ["id"] = Int(exchange["id"]),
                ["routeId"] = Int(exchange["routeId"]),
                ["inMainRoute"] = Int(exchange["routeId"]) == MainRouteId(c, c.User, 1),
                ["type"] = Int(exchange["type"]),
                ["exchangeMaterials"] = Array(figureIds.Select((id, i) => (JsonNode)new JsonObject { ["figureId"] = Int(id), ["isObtain"] = materials[i] })),
                ["level"] = Int(exchange["level"]),
                ["exchangeItemId"] = Int(exchange["exchangeItemId"]),
                ["state"] = CollectStateOf(c, exchange),
            };
        }

        private static JsonObject CollectState(Call c, JsonObject exchange)
        {
            return new JsonObject
            {
                ["inMainRoute"] = Int(exchange["routeId"]) == MainRouteId(c, c.User, 1),
                ["collectExchangeId"] = Int(exchange["id"]),
                ["isMaterialObtains"] = Array(Materials(c, exchange).Select(m => (JsonNode)m)),
                ["level"] = Int(exchange["level"]),
                ["state"] = CollectStateOf(c, exchange),
            };
        }
    }
}
