// Stand-in for the backend's activity API: invites and screenshot shares with a daily limit, the first of a day rewarded by mail.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TaldeTec.Server
{
    public static partial class Api
    {
        private static void MapActivity(Routes api)
        {
            api.Get("/services/app/ActivityInvite/GetActivityInvites", false, c => Array(c.S.Rows("activityInvites")));
            api.Get("/services/app/ActivityInvite/GetActivityInviteCompletes", true, c => Array(ShareRows(c, "activityInviteCompletes")));
            api.Post("/services/app/ActivityInvite/SetActivityInviteComplete", true, c =>
                CompleteShare(c, "activityInvites", "activityInviteCompletes", "inviteTotalNums", "invite", "邀请好友奖励", "感谢邀请好友一起游鼓浪屿，奖励请查收。"));
            api.Get("/services/app/ActivityInvite/GetActivityInviteIsComplete", true, c =>
                ShareLeft(c, "activityInvites", "activityInviteCompletes", "inviteTotalNums") > 0);

            api.Get("/services/app/ActivityShare/GetActivityShares", false, c => Array(c.S.Rows("activityShares")));
            api.Get("/services/app/ActivityShare/GetActivityShareCompletes", true, c => Array(ShareRows(c, "activityShareCompletes")));
            api.Post("/services/app/ActivityShare/SetActivityShareComplete", true, c =>
                CompleteShare(c, "activityShares", "activityShareCompletes", "shareTotalNums", null, "每日分享奖励", "感谢分享鼓浪屿的美景，奖励请查收。"));
            api.Get("/services/app/ActivityShare/GetActivityShareIsComplete", true, c =>
                ShareLeft(c, "activityShares", "activityShareCompletes", "shareTotalNums") > 0);
        }

        private static IEnumerable<JsonObject> ShareRows(Call c, string completes)
        {
            return c.S.Rows(completes).Where(r => Long(r["userId"]) == c.UserId);
        }

        /// <summary>How many the user did today (the count starts again each day).</summary>
        private static int SharesToday(Call c, string completes, string countField)
        {
            var row = ShareRows(c, completes).FirstOrDefault();
            return row == null || !((string)row["lastTime"] ?? "").StartsWith(Today()) ? 0 : Int(row[countField]);
        }

        private static int ShareLeft(Call c, string config, string completes, string countField)
        {
            var limit = c.S.Rows(config).Select(r => Int(r["dayNums"])).FirstOrDefault();
            return limit - SharesToday(c, completes, countField);
        }

        /// <summary>Counts one more today; the first of the day mails the reward the config's "type|id|num" names.</summary>
        private static JsonObject CompleteShare(Call c, string config, string completes, string countField, string kind, string title, string content)
        {
            if (ShareLeft(c, config, completes, countField) <= 0)
                throw new ApiError("今日次数已达到上限");
            var today = SharesToday(c, completes, countField);
            var row = ShareRows(c, completes).FirstOrDefault();
            if (row == null)
            {
                row = new JsonObject { ["id"] = c.S.NextId(completes), ["userId"] = c.UserId };
                c.S.Table(completes).Add(row);
            }
            row[countField] = today + 1;
            row["lastTime"] = Now();
            Count(c, c.User, kind);
            if (today == 0)
            {
                var parts = ((string)c.S.Rows(config).FirstOrDefault()?["rewards"] ?? "").Split('|');
                if (parts.Length > 2 && int.TryParse(parts[0], out var type) && int.TryParse(parts[1], out var id) && int.TryParse(parts[2], out var num))
                    SendEmail(c, c.User, title, content, new[] { EmailAward(c, type, id, num) });
            }
            return row;
        }
    }
}
