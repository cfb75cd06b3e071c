// Stand-in for the backend's scenic-information API: the scenic area, its places and atlases, tickets, travel notes, food, hotels, services and the weather.
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace TaldeTec.Server
{
    public static partial class Api
    {
        private static readonly string[] Weekdays = { "7", "1", "2", "3", "4", "5", "6" };

        private static void MapScenic(Routes api)
        {
            api.Get("/services/app/ScenicArea/GetScenicAreaById", false, c => Scenic(c, c.I("Id", 1)));
            api.Get("/services/app/ScenicArea/GetScenicSimpleById", false, c =>
            {
                var s = Scenic(c, c.I("Id", 1));
                return new JsonObject
                {
                    ["sceneId"] = Int(s["id"]),
                    ["name"] = (string)s["name"],
                    ["synopsis"] = (string)s["intro"],
                    ["voiceUrl"] = (string)s["voiceUrl"],
                    ["openTime"] = (string)s["openTime"],
                };
            });
            api.Get("/services/app/ScenicArea/GetPlaces", false, c =>
                Array(ScenicPlaces(c, c.I("sceneId", 1)).Skip(c.I("startIndex")).Take(c.I("getCount", 10)).Select(p => new JsonObject
                {
                    ["placeId"] = Int(p["id"]),
                    ["placeName"] = (string)p["name"],
                    ["synopsis"] = (string)p["brief"],
                    ["atlasCount"] = c.S.Rows("atlases").Count(a => Int(a["placeId"]) == Int(p["id"])),
                    ["atlasCorver"] = (string)p["atlasCorver"],
                    ["isPopular"] = Bool(p["popular"]),
                    ["popularId"] = Bool(p["popular"]) ? Int(p["id"]) : 0,
                    ["browseCount"] = BrowseCount(c, 2, Int(p["id"])),
                    ["loveCount"] = LikeCount(c, 2, Int(p["id"])),
                    ["commentCount"] = Comments(c, 3, Int(p["id"])).Count(),
                })));
            api.Get("/services/app/ScenicArea/GetRecommendPlaces", false, c =>
                Array(ScenicPlaces(c, c.I("scenicSpotId", 1)).Where(p => Bool(p["popular"])).Select(p => SpotPlace(c, p))));
            api.Get("/services/app/ScenicArea/GetPlacesByCount", false, c =>
                Array(ScenicPlaces(c, 1).Skip(c.I("startIndex")).Take(c.I("count", 10)).Select(p => SpotPlace(c, p))));
            api.Get("/services/app/ScenicArea/GetScenicPlaceNum", false, c => ScenicPlaces(c, c.I("scenicId", 1)).Count());
            api.Get("/services/app/ScenicArea/GetSituations", false, c => Array(c.S.Rows("situations")));
            api.Get("/services/app/ScenicArea/GetScenicAtlas", false, c =>
                Array(c.S.Rows("atlases").Where(a => Int(a["scenicAtlasId"]) == c.I("scenicAtlasId"))));
            api.Get("/services/app/ScenicArea/GetAtlasCover", false, c =>
                Array(c.S.Rows("atlasCovers").Where(a => Int(a["scenicId"]) == c.I("scenicid", 1))));
            api.Get("/services/app/ScenicArea/GetPlaceAtlas", false, c => Array(c.S.Rows("atlases").Where(a => Int(a["placeId"]) == c.I("Id"))));
            // The spelling scenciId is the app's.
            api.Get("/services/app/ScenicArea/GetBoatTickets", false, c =>
                Array(c.S.Rows("boatTickets").Where(t => Int(t["scenicId"]) == c.I("scenciId", 1))));
            api.Get("/services/app/ScenicArea/GetScenicNarrate", false, c => c.S.Data("scenicNarrate"));
            // Scenic notes are the comments on travel notes (CommentType.TravelNote = 6), newest first.
            api.Get("/services/app/ScenicArea/GetScenicNoteNum", false, c => c.S.Rows("comments").Count(x => Int(x["commentType"]) == 6));
            api.Get("/services/app/ScenicArea/GetScenicNote", false, c =>
                Array(c.S.Rows("comments").Where(x => Int(x["commentType"]) == 6).OrderByDescending(x => (string)x["dateTime"])
                    .Skip(c.I("startIndex")).Take(c.I("nums", 10)).Select(x => CommentDto(c, x))));

            api.Get("/services/app/TravelNote/GetTravelNotes", false, c => Array(c.S.Rows("travelNotes")));
            api.Get("/services/app/TravelNote/GetTravelNoteSum", false, c =>
                Array(c.S.Rows("travelNotes").Skip(c.I("skipSum")).Take(c.I("takeSum", 10))));
            api.Get("/services/app/TravelNote/GetTravelNoteById", false, c => Need(c.S.Row("travelNotes", "id", c.I("noteId")), "游记"));
            api.Get("/services/app/TravelNote/GetScenicAdvertisements", false, c => Array(c.S.Rows("advertisements")));

            // Sum is the number of comments (food: CommentType 4, hotels: 5).
            api.Get("/services/app/TravelStoreFood/GetTravelStoreFoods", false, c =>
                Array(c.S.Rows("storeFoods").OrderBy(f => Int(f["order"])).Select(f => WithSum(c, f, 4))));
            api.Get("/services/app/TravelStoreFood/GetTravelStoreFoodById", false, c =>
                WithSum(c, Need(c.S.Row("storeFoods", "id", c.I("storeFooodId")), "美食"), 4));
            api.Get("/services/app/TravelStoreFood/GetTravelHotels", false, c =>
                Array(c.S.Rows("hotels").OrderBy(f => Int(f["order"])).Select(h => WithSum(c, h, 5))));
            api.Get("/services/app/TravelStoreFood/GetTravelHotelById", false, c =>
                WithSum(c, Need(c.S.Row("hotels", "id", c.I("HotelId")), "酒店"), 5));

            api.Get("/services/app/Serve/GetAllServes", false, c => Array(c.S.Rows("serves")));
            api.Get("/services/app/Serve/GetScanDiscerns", false, c => Array(c.S.Rows("scanDiscerns")));

            // The stored forecast gets today's dates: the first cast is today.
            api.Get("/services/app/Weather/GetWeather", false, c =>
            {
                var weather = (JsonObject)c.S.Data("weather").DeepClone();
                var now = DateTime.Now;
                foreach (var live in Ids(weather["lives"]).OfType<JsonObject>())
                    live["reporttime"] = now.ToString("yyyy-MM-dd HH:00:00", CultureInfo.InvariantCulture);
                foreach (var forecast in Ids(weather["forecasts"]).OfType<JsonObject>())
                {
                    forecast["reporttime"] = now.ToString("yyyy-MM-dd HH:00:00", CultureInfo.InvariantCulture);
                    var day = 0;
                    foreach (var cast in Ids(forecast["casts"]).OfType<JsonObject>())
                    {
                        var date = now.Date.AddDays(day++);
                        cast["date"] = date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                        cast["week"] = Weekdays[(int)date.DayOfWeek];
                    }
                }
                return weather;
            });

            // The older scenic-spot paths: a spot is a place.
            api.Get("/ScenicSpot", false, c =>
            {
                var p = Need(c.S.Row("places", "id", c.I("id")), "景点");
                return new JsonObject
                {
                    ["id"] = Int(p["id"]),
                    ["sceneName"] = (string)p["name"],
                    ["intro"] = (string)p["introduction"],
                    ["iconName"] = (string)p["imageName"],
                    ["label"] = (string)p["label"],
                    ["time"] = (string)p["time"],
                    ["address"] = (string)p["address"],
                };
            });
            api.Get("/ScenicSpot/videos", false, c => Array(c.S.Rows("scenicSpotVideos").Where(v => Int(v["spotId"]) == c.I("id"))));
            api.Get("/ScenicSpot/Tickets", false, c =>
                Array(c.S.Rows("places").Where(p => Int(p["id"]) == c.I("id") && Int(p["ticketPrice"]) > 0).Select(p => new JsonObject
                {
                    ["id"] = Int(p["id"]),
                    ["sceneId"] = Int(p["id"]),
                    ["sceneName"] = (string)p["name"],
                    ["iconName"] = (string)p["ticketCover"],
                    ["detailImageName"] = (string)p["detailsImageName"],
                    ["sceneIntro"] = (string)p["introduction"],
                    ["attention"] = "请在景区入口检票处出示门票",
                    ["isOnSell"] = true,
                    ["pirce"] = Int(p["ticketPrice"]),
                })));
        }

        private static JsonObject Scenic(Call c, int id)
        {
            return Need(c.S.Row("scenicAreas", "id", id), "景区");
        }

        private static System.Collections.Generic.IEnumerable<JsonObject> ScenicPlaces(Call c, int scenicId)
        {
            return c.S.Rows("places").Where(p => Int(p["scenicId"]) == scenicId);
        }

        private static JsonObject SpotPlace(Call c, JsonObject p)
        {
            return new JsonObject
            {
                ["placeId"] = Int(p["id"]),
                ["name"] = (string)p["name"],
                ["scenicSpotImage"] = (string)p["imageName"],
                ["loveCount"] = LikeCount(c, 2, Int(p["id"])),
                ["isLove"] = IsLiked(c, 2, Int(p["id"])),
                ["commentCount"] = Comments(c, 3, Int(p["id"])).Count(),
            };
        }

        private static JsonObject WithSum(Call c, JsonObject row, int commentType)
        {
            var dto = Copy(row);
            dto["sum"] = Comments(c, commentType, Int(row["id"])).Count();
            return dto;
        }
    }
}
