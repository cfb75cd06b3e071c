// Stand-in for the backend's mailbox API: the user's mails, reading, claiming their rewards, clearing; new mail is announced on the hub.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.SignalR;

namespace TaldeTec.Server
{
    public static partial class Api
    {
        /// <summary>Kinds of mail reward (the app's EmailAwardType numbers).</summary>
        private const int AwardGold = 1, AwardItem = 2;

        private static void MapEmail(Routes api)
        {
            api.Get("/services/app/Email/GetUserEmails", true, c =>
            {
                GiveTemplateEmails(c, c.User);
                return Array(UserEmails(c).OrderByDescending(e => (string)e["sendTime"]).Select(e =>
                {
                    var dto = Copy(e);
                    dto.Remove("userId");
                    dto.Remove("isGot");
                    return dto;
                }));
            });
            api.Post("/services/app/Email/ReadEmail", true, c =>
            {
                Email(c, c.I("emailId"))["isRead"] = true;
                return true;
            });
            api.Get("/services/app/Email/GetAward", true, c => ClaimEmail(c, Email(c, c.I("emailId"))));
            api.Get("/services/app/Email/GetAllEmailAward", true, c =>
            {
                var claimed = false;
                foreach (var email in UserEmails(c).ToList())
                    claimed |= ClaimEmail(c, email);
                return claimed;
            });
            // Clears the mails that are read and hold nothing left to claim.
            api.Post("/services/app/Email/ClearAllEmail", true, c =>
            {
                var done = UserEmails(c).Where(e => Bool(e["isRead"]) && (Bool(e["isGot"]) || Ids(e["emailAwards"]).Count == 0)).ToList();
                foreach (var email in done)
                    c.S.Table("emails").Remove(email);
                return done.Count > 0;
            });
            api.Get("/services/app/Email/GetHasEmail", true, c =>
            {
                GiveTemplateEmails(c, c.User);
                return UserEmails(c).Any(e => !Bool(e["isRead"]));
            });
        }

        private static IEnumerable<JsonObject> UserEmails(Call c)
        {
            var now = Now();
            return c.S.Rows("emails").Where(e => Long(e["userId"]) == c.UserId && string.CompareOrdinal((string)e["expiryTime"] ?? "9", now) > 0);
        }

        private static JsonObject Email(Call c, int id)
        {
            return Need(UserEmails(c).FirstOrDefault(e => Int(e["id"]) == id), "邮件");
        }

        /// <summary>Gives the mail's rewards once (a mail without rewards is just taken); false when it was taken before.</summary>
        private static bool ClaimEmail(Call c, JsonObject email)
        {
            email["isRead"] = true;
            if (Bool(email["isGot"]))
                return false;
            foreach (var award in Ids(email["emailAwards"]).OfType<JsonObject>())
            {
                if (Int(award["type"]) == AwardGold)
                    AddGrade(c, c.User, Int(award["num"]), (string)email["title"], "邮件奖励");
                else if (Int(award["type"]) == AwardItem)
                    for (var i = 0; i < Math.Max(1, Int(award["num"])); i++)
                        GiveItem(c, c.User, Int(award["itemId"]));
            }
            email["isGot"] = true;
            return true;
        }

        private static JsonObject EmailAward(Call c, int type, int id, int num)
        {
            var item = type == AwardItem ? c.S.Row("items", "id", id) : null;
            return new JsonObject
            {
                ["type"] = type,
                ["iconName"] = item == null ? "gold.png" : (string)item["iconName"],
                ["num"] = num,
                ["itemId"] = id,
            };
        }

        /// <summary>Puts a mail in the user's box and tells the app over the hub.</summary>
        private static JsonObject SendEmail(Call c, JsonObject user, string title, string content, IEnumerable<JsonObject> awards, int validDays = 30)
        {
            var awardList = new JsonArray();
            var n = 1;
            foreach (var award in awards)
            {
                award["id"] = n++;
                awardList.Add(award);
            }
            var email = new JsonObject
            {
                ["id"] = c.S.NextId("emails"),
                ["userId"] = Long(user["id"]),
                ["type"] = 0,
                ["title"] = title,
                ["content"] = content,
                ["emailAwards"] = awardList,
                ["sendTime"] = Now(),
                ["expiryTime"] = DateTime.Now.AddDays(validDays).ToString("s"),
                ["isRead"] = false,
                ["isGot"] = false,
            };
            c.S.Table("emails").Add(email);
            var userId = Long(user["id"]);
            c.Pushes.Add(clients => clients.All.SendAsync("GetSingleNewEmail", userId));
            return email;
        }

        /// <summary>The seed's mails for every user (userId 0) are sent to a user once.</summary>
        private static void GiveTemplateEmails(Call c, JsonObject user)
        {
            if (Bool(user["templateEmails"]))
                return;
            user["templateEmails"] = true;
            foreach (var template in c.S.Rows("emails").Where(e => Long(e["userId"]) == 0).ToList())
                SendEmail(c, user, (string)template["title"], (string)template["content"],
                    Ids(template["emailAwards"]).OfType<JsonObject>().Select(Copy).ToList(), Int(template["validDays"], 30));
        }
    }
}
