// Stand-in for the backend's progress API: coins and their records, grade tasks, common tasks, daily sign-in, levels (pushed on the hub) and accomplishments.
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.SignalR;

namespace TaldeTec.Server
{
    public static partial class Api
    {
        /// <summary>Counter names for the app's CommonTask (1..5) and UserPlayType (0..3) numbers.</summary>
        private static readonly string[] CommonTaskKinds = { null, "photo", "share", "comment", "coupon", "bead" };
        private static readonly string[] PlayKinds = { "comment", "photo", "share", "coupon" };

        private static void MapGrade(Routes api)
        {
            api.Get("/services/app/Grade/GetUserGrade", true, c => new JsonArray(new JsonObject
            {
                ["name"] = "金币",
                ["goldPicture"] = "gold.png",
                ["type"] = 1,
                ["sum"] = Int(c.User["grade"]),
            }));
            api.Get("/services/app/Grade/GetGradeRecord", true, c =>
                Array(c.S.Rows("gradeRecords").Where(r => Long(r["userId"]) == c.UserId).OrderByDescending(r => (string)r["getTime"]).Select(r =>
                {
                    var dto = Copy(r);
                    dto.Remove("userId");
                    return dto;
                })));
            api.Get("/services/app/Grade/GetGradeTasks", true, c =>
                Array(c.S.Rows("gradeTasks").OrderBy(t => Int(t["order"])).Select(t =>
                {
                    var dto = Copy(t);
                    dto.Remove("kind");
                    var current = TaskValue(c, t);
                    dto["currentValue"] = current;
                    dto["isAccomplish"] = current >= Int(t["targetValue"]);
                    dto["isGetAward"] = TaskClaimed(c, t);
                    return dto;
                })));
            // Adds value (default 1) to the task's count; answers the new count.
            api.Post("/services/app/Grade/GradeTaskComplete", true, c =>
            {
                var task = Need(c.S.Row("gradeTasks", "gradeTaskId", c.I("gradeTaskId")), "任务");
                Count(c, c.User, (string)task["kind"], c.I("value", 1));
                return TaskValue(c, task);
            });
            api.Get("/services/app/Grade/GetGradeTaskAward", true, c =>
            {
                var task = Need(c.S.Row("gradeTasks", "gradeTaskId", c.I("gradeTaskId")), "任务");
                if (TaskValue(c, task) < Int(task["targetValue"]))
                    throw new ApiError("任务尚未完成");
                if (TaskClaimed(c, task))
                    throw new ApiError("奖励已领取");
                TaskClaims(c.User)[Int(task["gradeTaskId"]).ToString()] = Int(task["gradeTaskType"]) == 1 ? Today() : "once";
                AddGrade(c, c.User, Int(task["gradeValue"]), (string)task["name"], "任务奖励");
                return Int(task["gradeValue"]);
            });

            api.Post("/services/app/GoldTaskWork/TriggerCommonTask", true, c =>
            {
                var type = c.I("type");
                if (type < 1 || type >= CommonTaskKinds.Length)
                    throw new ApiError("未知的任务类型");
                return Count(c, c.User, CommonTaskKinds[type], 1, total: false);
            });
            // The day's first sign-in counts for the login task; answers how many today.
            api.Post("/services/app/GoldTaskWork/LoginAward", true, c =>
                Daily(c.User, "login") > 0 ? Daily(c.User, "login") : Count(c, c.User, "login", 1, total: false));

            api.Post("/services/app/Accomplishment/ChangeUserPlayRecord", true, c =>
            {
                var type = c.I("userPlayType", -1);
                if (type < 0 || type >= PlayKinds.Length)
                    throw new ApiError("未知的记录类型");
                Count(c, c.User, PlayKinds[type], 1, daily: false);
                return null;
            });
            api.Get("/services/app/Accomplishment/GetAccomplishments", true, c =>
                Array(c.S.Rows("accomplishments").OrderBy(a => Int(a["order"])).Select(a =>
                {
                    var got = Got(c.User, "accomplishmentTimes", Int(a["id"]));
                    return new JsonObject
                    {
                        ["id"] = Int(a["id"]),
                        ["name"] = (string)a["name"],
                        ["badgePicture"] = (string)a["badgePicture"],
                        ["condition"] = (string)a["condition"],
                        ["order"] = Int(a["order"]),
                        ["grade"] = Int(a["grade"]),
                        // The app greys out and shows no date for state 1: not earned yet.
                        ["state"] = got == null ? 1 : 0,
                        ["getTime"] = got,
                        ["conditionValue"] = Num(a["conditionValue"]),
                        ["finishValue"] = Math.Min(Total(c.User, (string)a["kind"]), Num(a["conditionValue"])),
                    };
                })));

            api.Get("/services/app/Level/GetLevelNames", false, c =>
                Array(c.S.Rows("levels").OrderBy(l => Int(l["order"])).Select(LevelName)));
            api.Get("/services/app/Level/GetUserLevelData", true, c =>
            {
                var level = UserLevel(c, c.User);
                // The levels reached and the one being worked on (the app takes the last but one as the current level).
                return Array(c.S.Rows("levels").Where(l => Int(l["order"]) <= level + 1).OrderBy(l => Int(l["order"])).Select(l => new JsonObject
                {
                    ["isGet"] = Int(l["order"]) <= level,
                    ["getTime"] = Got(c.User, "levelTimes", Int(l["order"])) ?? (Int(l["order"]) <= level ? Now() : null),
                    ["levelName"] = (string)l["name"],
                    ["levelIcon"] = (string)l["icon"],
                    ["mineLevelIcon"] = (string)l["mineIcon"],
                    ["order"] = Int(l["order"]),
                    ["levelConditions"] = Array(Ids(l["conditions"]).OfType<JsonObject>().Select(k => new JsonObject
                    {
                        ["content"] = (string)k["content"],
                        ["targetValue"] = Int(k["targetValue"]),
                        ["currentValue"] = Math.Min(Total(c.User, (string)k["kind"]), Int(k["targetValue"])),
                    })),
                    ["goldValue"] = Int(l["goldValue"]),
                    ["awardId"] = Int(l["awardId"]),
                }));
            });
            // The level the user has reached (the mine panel shows it as the user's level).
            api.Get("/services/app/Level/GetUserPlayLevelUp", true, c =>
            {
                var reached = c.S.Rows("levels").FirstOrDefault(l => Int(l["order"]) == UserLevel(c, c.User));
                return reached == null ? null : LevelName(reached);
            });

            // The running streak: one broken by a missed day counts from 0 again.
            api.Get("/services/app/UserSign/GetUserSign", true, c =>
            {
                var sign = Copy(UserSign(c));
                var last = (string)sign["signTime"] ?? "";
                if (!last.StartsWith(Today()) && !last.StartsWith(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)))
                    sign["signCount"] = 0;
                return sign;
            });
            api.Post("/services/app/UserSign/SignIn", true, c =>
            {
                var sign = UserSign(c);
                var last = (string)sign["signTime"];
                if (last != null && last.StartsWith(Today()))
                    throw new ApiError("今天已经签到过了");
                var yesterday = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                var day = last != null && last.StartsWith(yesterday) ? Int(sign["signCount"]) % 7 + 1 : 1;
                sign["signCount"] = day;
                // The sign-in day, without a time of day: the app compares it with today's date.
                sign["signTime"] = Today() + "T00:00:00";
                var reward = c.S.Rows("signRewards").FirstOrDefault(r => Int(r["day"]) == day);
                if (reward != null)
                    AddGrade(c, c.User, Int(reward["grade"]), "第" + day + "天签到", "签到奖励");
                return sign;
            });
        }

        private static JsonObject LevelName(JsonObject level)
        {
            return new JsonObject { ["name"] = (string)level["name"], ["icon"] = (string)level["icon"], ["mineIcon"] = (string)level["mineIcon"] };
        }

        private static JsonObject UserSign(Call c)
        {
            var sign = c.S.Row("userSigns", "userId", c.UserId);
            if (sign == null)
            {
                sign = new JsonObject { ["userId"] = c.UserId, ["signCount"] = 0, ["signTime"] = null };
                c.S.Table("userSigns").Add(sign);
            }
            return sign;
        }

        /// <summary>Adds (or with a negative amount takes) coins and writes the record.</summary>
        private static void AddGrade(Call c, JsonObject user, int grade, string name, string suffix)
        {
            user["grade"] = Int(user["grade"]) + grade;
            if (grade < 0)
                user["usedGrade"] = Int(user["usedGrade"]) - grade;
            c.S.Table("gradeRecords").Add(new JsonObject
            {
                ["userId"] = Long(user["id"]),
                ["name"] = name,
                ["suffix"] = suffix,
                ["grade"] = grade,
                ["getTime"] = Now(),
            });
        }

        private static JsonObject Counters(JsonObject user, string name)
        {
            if (!(user[name] is JsonObject counters))
                user[name] = counters = new JsonObject();
            return counters;
        }

        private static int Total(JsonObject user, string kind)
        {
            return user == null || kind == null ? 0 : Int(Counters(user, "counters")[kind]);
        }

        private static int Daily(JsonObject user, string kind)
        {
            var daily = Counters(user, "daily");
            return (string)daily["date"] == Today() ? Int(daily[kind]) : 0;
        }

        private static string Got(JsonObject user, string list, int id)
        {
            return user != null && user[list] is JsonObject times ? (string)times[id.ToString()] : null;
        }

        private static JsonObject TaskClaims(JsonObject user)
        {
            return Counters(user, "taskAwards");
        }

        private static int TaskValue(Call c, JsonObject task)
        {
            var kind = (string)task["kind"];
            return Int(task["gradeTaskType"]) == 1 ? Daily(c.User, kind) : Total(c.User, kind);
        }

        private static bool TaskClaimed(Call c, JsonObject task)
        {
            var claim = (string)TaskClaims(c.User)[Int(task["gradeTaskId"]).ToString()];
            return claim != null && (Int(task["gradeTaskType"]) != 1 || claim == Today());
        }

        /// <summary>
        /// Counts something the user did (today's count for daily tasks, the total for levels and accomplishments),
        /// then awards the accomplishments and levels it reaches; a new level is pushed on the hub. Answers today's count.
        /// </summary>
        private static int Count(Call c, JsonObject user, string kind, int n = 1, bool daily = true, bool total = true)
        {
            if (kind == null)
                return 0;
            if (daily)
            {
                var counters = Counters(user, "daily");
                if ((string)counters["date"] != Today())
                {
                    counters.Clear();
                    counters["date"] = Today();
                }
                counters[kind] = Int(counters[kind]) + n;
            }
            if (total)
            {
                var counters = Counters(user, "counters");
                counters[kind] = Int(counters[kind]) + n;
                foreach (var a in c.S.Rows("accomplishments").Where(a => (string)a["kind"] == kind).ToList())
                {
                    if (Got(user, "accomplishmentTimes", Int(a["id"])) == null && Total(user, kind) >= Num(a["conditionValue"]))
                    {
                        Counters(user, "accomplishmentTimes")[Int(a["id"]).ToString()] = Now();
                        AddGrade(c, user, Int(a["grade"]), (string)a["name"], "成就奖励");
                    }
                }
                var level = UserLevel(c, user);
                if (level > Int(user["level"], 1))
                {
                    for (var order = Int(user["level"], 1) + 1; order <= level; order++)
                    {
                        Counters(user, "levelTimes")[order.ToString()] = Now();
                        var reached = c.S.Rows("levels").FirstOrDefault(l => Int(l["order"]) == order);
                        if (reached != null && Int(reached["goldValue"]) > 0)
                            AddGrade(c, user, Int(reached["goldValue"]), (string)reached["name"], "升级奖励");
                    }
                    user["level"] = level;
                    var message = new { userId = Long(user["id"]), upLevelOrder = level };
                    c.Pushes.Add(clients => clients.All.SendAsync("ChangeLevelEvent", message));
                }
            }
            return Daily(user, kind);
        }

        /// <summary>The highest level whose conditions, and those of every level below it, the user meets.</summary>
        private static int UserLevel(Call c, JsonObject user)
        {
            var level = 0;
            foreach (var l in c.S.Rows("levels").OrderBy(l => Int(l["order"])))
            {
                if (!Ids(l["conditions"]).OfType<JsonObject>().All(k => Total(user, (string)k["kind"]) >= Int(k["targetValue"])))
                    break;
                level = Int(l["order"]);
            }
            return level;
        }
    }
}
