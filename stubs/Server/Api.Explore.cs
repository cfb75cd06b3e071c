// Stand-in for the backend's explore-event and figure API: roles, dialogs, quiz questions, tapes, figures, figure sets and figure shares.
using System.Linq;
using System.Text.Json.Nodes;

namespace TaldeTec.Server
{
    public static partial class Api
    {
        private static void MapExplore(Routes api)
        {
            api.Get("/services/app/ExploreEvent/GetAllExploreRole", false, c => Array(c.S.Rows("exploreRoles")));
            api.Get("/services/app/ExploreEvent/GetAllExploreRoleDisplay", false, c =>
                Array(c.S.Rows("exploreRoles").Select(r => RoleDisplay(c, r))));
            api.Get("/services/app/ExploreEvent/GetExploreHave", true, c =>
                Array(c.S.Rows("exploreRoles").Select(r => RoleDisplay(c, r)).Where(d => Bool(d["isHave"]))));
            api.Get("/services/app/ExploreEvent/GetExploreRole", false, c => ByExplore(c, "exploreRoles"));
            api.Get("/services/app/ExploreEvent/GetExploreEvent", false, c => ByExplore(c, "exploreEvents"));
            api.Get("/services/app/ExploreEvent/GetExploreHistory", false, c => ByExplore(c, "exploreHistories"));
            api.Get("/services/app/ExploreEvent/GetTape", false, c => ByExplore(c, "tapes"));
            api.Get("/services/app/ExploreEvent/GetExploreRoleDialog", false, c =>
                Array(c.S.Rows("exploreRoleDialogs").Where(d => Int(d["exploreId"]) == c.I("exploreId")).OrderBy(d => Int(d["id"]))));
            api.Get("/services/app/ExploreEvent/GetDialogs", false, c =>
                Array(c.S.Rows("exploreDialogs").Where(d => Int(d["exploreId"]) == c.I("exploreId"))));
            // Questions go out without their answers.
            api.Get("/services/app/ExploreEvent/GetQuestions", false, c =>
                Array(c.S.Rows("questions").Where(q => Int(q["exploreId"]) == c.I("exploreId")).OrderBy(q => Int(q["id"])).Select(q =>
                {
                    var dto = Copy(q);
                    dto.Remove("answer");
                    return dto;
                })));
            // answerId is the option's index: A = 0 ... D = 3.
            api.Get("/services/app/ExploreEvent/GetIsOptionRight", false, c =>
                Int(Need(c.S.Row("questions", "id", c.I("questionId")), "题目")["answer"]) == c.I("answerId", -1));
        }

        private static void MapFigure(Routes api)
        {
            api.Get("/services/app/Figure/GetAllFigures", false, c => Array(c.S.Rows("figures").Select(f => FigureDto(c, f))));
            api.Get("/services/app/Figure/GetFigureById", false, c => FigureDto(c, Need(c.S.Row("figures", "id", c.I("Id")), "图鉴")));
            // The app sends the explore id as Id (GetById) or as exploreId.
            api.Get("/services/app/Figure/GetFiguresByExplore", false, c =>
            {
                var exploreId = c.Q("exploreId") != null ? c.I("exploreId") : c.I("Id");
                return Array(c.S.Rows("figures").Where(f => Int(f["exploreId"]) == exploreId).Select(f => FigureDto(c, f)));
            });
            api.Get("/services/app/Figure/GetFigureRelationById", false, c =>
                Array(Ids(Need(c.S.Row("figures", "id", c.I("Id")), "图鉴")["relations"])
                    .Select(id => c.S.Row("figures", "id", Int(id))).Where(f => f != null)
                    .Select(f => new JsonObject { ["figureId"] = Int(f["id"]), ["name"] = (string)f["name"], ["exploreId"] = Int(f["exploreId"]) })));
            api.Get("/services/app/Figure/GetIsAcquire", false, c => FigureObtained(c, Need(c.S.Row("figures", "id", c.I("Id")), "图鉴")));
            api.Post("/services/app/Figure/SetFigureCheck", true, c =>
            {
                Need(c.S.Row("figures", "id", c.I("figureId")), "图鉴");
                AddId(c.User, "checkedFigures", c.I("figureId"));
                return null;
            });
            api.Get("/services/app/Figure/GetExplorePersons", false, c => Array(c.S.Rows("explorePersons")));

            api.Get("/services/app/Figure/GetFigureSetMeal", false, c =>
                Array(Ids(Need(c.S.Row("figureSetMeals", "setMealId", c.I("setmealId")), "图鉴套装")["figureIds"])
                    .Select(id => c.S.Row("figures", "id", Int(id))).Where(f => f != null).Select(f => new JsonObject
                    {
                        ["figureId"] = Int(f["id"]),
                        ["exploreId"] = Int(f["exploreId"]),
                        ["isComplete"] = FigureObtained(c, f),
                        ["isCheck"] = HasId(c.User, "checkedFigures", Int(f["id"])),
                    })));
            api.Get("/services/app/Figure/GetSetMealIdByFigureId", false, c =>
            {
                var meal = c.S.Rows("figureSetMeals").FirstOrDefault(m => Ids(m["figureIds"]).Any(id => Int(id) == c.I("figureId")));
                return meal == null ? 0 : Int(meal["setMealId"]);
            });
            api.Get("/services/app/Figure/GetAllFigureSetMealConfigSimple", false, c =>
                Array(c.S.Rows("figureSetMeals").Select(m => new JsonObject
                {
                    ["setMealId"] = Int(m["setMealId"]),
                    ["name"] = (string)m["name"],
                    ["type"] = Int(m["type"]),
                    ["cover"] = (string)m["cover"],
                    ["backGround"] = (string)m["backGround"],
                    ["completeNum"] = SetMealDone(c, m),
                    ["figureNum"] = Ids(m["figureIds"]).Count,
                })));
            api.Get("/services/app/Figure/GetAllSimpleFigureSetMeal", false, c =>
                Array(c.S.Rows("figureSetMeals").Select(m => new JsonObject { ["setMealId"] = Int(m["setMealId"]), ["completeNum"] = SetMealDone(c, m) })));
            api.Get("/services/app/Figure/GetFigureTypeSum", true, c =>
                Array(Enumerable.Range(0, 4).Select(t => new JsonObject
                {
                    ["type"] = t,
                    ["sum"] = c.S.Rows("figures").Count(f => Int(f["figureType"]) == t && FigureObtained(c, f)),
                })));

            // Figure-set shares: a daily count, the first share of a day mails the reward.
            api.Get("/services/app/Figure/GetFigureShares", false, c => Array(c.S.Rows("figureShares")));
            api.Get("/services/app/Figure/GetFigureShareCompletes", true, c => Array(ShareRows(c, "figureShareCompletes")));
            api.Post("/services/app/Figure/SetFigureShareComplete", true, c =>
            {
                var body = c.Body;
                return CompleteShare(c, "figureShares", "figureShareCompletes", "shareTotalNums", null,
                    (string)body["Title"] ?? "图鉴分享奖励", (string)body["Content"] ?? "感谢分享，奖励请查收。");
            });
            api.Get("/services/app/Figure/GetFigureShareIsComplete", true, c => ShareLeft(c, "figureShares", "figureShareCompletes", "shareTotalNums") > 0);
            api.Get("/services/app/Figure/GetFigureCanShare", true, c => SharesToday(c, "figureShareCompletes", "shareTotalNums") == 0);
            api.Get("/services/app/Figure/GetFigureShareReward", false, c =>
            {
                var share = c.S.Rows("figureShares").FirstOrDefault();
                var parts = share == null ? new string[0] : ((string)share["rewards"] ?? "").Split('|');
                return parts.Length > 2 ? parts[2] : "0";
            });
        }

        private static JsonNode ByExplore(Call c, string table)
        {
            return c.S.Rows(table).FirstOrDefault(r => Int(r["exploreId"]) == c.I("exploreId"));
        }

        private static JsonObject RoleDisplay(Call c, JsonObject role)
        {
            return new JsonObject { ["exploreId"] = Int(role["exploreId"]), ["isHave"] = ExploreDone(c, c.User, Int(role["exploreId"])) };
        }

        /// <summary>A figure is obtained with the explore point it belongs to.</summary>
        private static bool FigureObtained(Call c, JsonObject figure)
        {
            return ExploreDone(c, c.User, Int(figure["exploreId"]));
        }

        private static JsonObject FigureDto(Call c, JsonObject figure)
        {
            var dto = Copy(figure);
            dto.Remove("relations");
            var explore = c.S.Row("explores", "id", Int(figure["exploreId"]));
            dto["exploreName"] = explore == null ? "" : (string)explore["name"];
            dto["isObtain"] = FigureObtained(c, figure);
            dto["isCheck"] = HasId(c.User, "checkedFigures", Int(figure["id"]));
            return dto;
        }

        private static int SetMealDone(Call c, JsonObject meal)
        {
            return Ids(meal["figureIds"]).Select(id => c.S.Row("figures", "id", Int(id))).Count(f => f != null && FigureObtained(c, f));
        }
    }
}
