// Stand-in for the backend's account API: SMS codes, sign-in by code, password, third-party token and one-tap number, passwords, binding.
using System;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

namespace TaldeTec.Server
{
    public static partial class Api
    {
        /// <summary>The ABP login result codes the app's AbpLoginResultType reads.</summary>
        public enum AbpLoginResult
        {
            /// <summary>
            /// ABP's own login result type also has codes 5 to 8 (tenant, email confirmation and
            /// external login failures), which this enum leaves out.
            /// </summary>
            Success = 1,
            InvalidUserNameOrEmailAddress = 2,
            InvalidPassword = 3,
            UserIsNotActive = 4,
            LockedOut = 9,
        }

        private static readonly string[] ThirdTokenFields = { null, "wechatToken", "qqToken", "sinaWeiboToken" };

        private static void MapAccount(Routes api)
        {
            api.Get("/services/app/account/GetVerificationCode", false, c =>
            {
                if (string.IsNullOrEmpty(c.Q("phoneNumber")))
                    throw new ApiError("手机号为空");
                c.S.IssueCode(c.Q("phoneNumber"));
                return null;
            });

            api.Post("/TokenAuth/AuthenticateByCode", false, c =>
            {
                var body = c.Body;
                var phoneNumber = (string)body["phoneNumber"];
                if (!c.S.TakeCode(phoneNumber, (string)body["code"]))
                    return Login(c, null, AbpLoginResult.InvalidPassword);
                // A number seen for the first time signs up.
                return Login(c, UserByPhone(c, phoneNumber, true), AbpLoginResult.Success);
            });

            api.Post("/TokenAuth/Authenticate", false, c =>
            {
                var body = c.Body;
                var user = UserByPhone(c, (string)body["usernameOrEmailAddress"], false);
                if (user == null)
                    return Login(c, null, AbpLoginResult.InvalidUserNameOrEmailAddress);
                var password = (string)user["password"];
                if (string.IsNullOrEmpty(password) || password != (string)body["password"])
                    return Login(c, null, AbpLoginResult.InvalidPassword);
                return Login(c, user, AbpLoginResult.Success);
            });

            api.Post("/TokenAuth/AuthenticateByThirdToken", false, c =>
            {
                var token = (string)c.Body["thirdToken"];
                var user = string.IsNullOrEmpty(token) ? null
                    : c.S.Rows("users").FirstOrDefault(u => ThirdTokenFields.Skip(1).Any(f => (string)u[f] == token));
                return Login(c, user, user == null ? AbpLoginResult.InvalidUserNameOrEmailAddress : AbpLoginResult.Success);
            });

            api.Post("/TokenAuth/AuthenticateByOneLogin", false, c =>
            {
                var number = (string)c.Body["oneLoginNumber"];
                if (string.IsNullOrEmpty(number))
                    return Login(c, null, AbpLoginResult.InvalidUserNameOrEmailAddress);
                return Login(c, UserByPhone(c, number, true), AbpLoginResult.Success);
            });

            // The carrier's check of a one-tap login: its stand-in's token carries the process id and the device's number.
            api.Post("/accessControl/Services.svc/ST_UDP_USEROP/GetUserProcessWork", false, c =>
            {
                var body = c.Body;
                string[] parts;
                try { parts = Encoding.UTF8.GetString(Convert.FromBase64String((string)body["token"] ?? "")).Split(':'); }
                catch (FormatException) { throw new ApiError("无效的token"); }
                if (parts.Length != 2 || parts[0] != (string)body["process_id"])
                    throw new ApiError("无效的token");
                return parts[1];
            });

            // The body is a JSON string that the caller parses as a bool.
            api.Get("/services/app/account/CheckCellPhoneNumberExist/{number}", false, c =>
                UserByPhone(c, (string)c.Request.RouteValues["number"], false) != null ? "true" : "false");

            api.Get("/services/app/account/GetCheckThirdLogin", false, c =>
            {
                var field = ThirdField(c.Q("type"));
                var token = c.Q("thirdToken");
                var user = string.IsNullOrEmpty(token) ? null : c.S.Rows("users").FirstOrDefault(u => (string)u[field] == token);
                if (user == null)
                    return null;
                return new JsonObject
                {
                    ["id"] = Long(user["id"]),
                    ["userName"] = (string)user["phoneNumber"],
                    ["weChatToken"] = (string)user["wechatToken"],
                    ["qqToken"] = (string)user["qqToken"],
                    ["sinaWeiboToken"] = (string)user["sinaWeiboToken"],
                };
            });

            // True when the number may take this third-party account: it has none of that kind yet.
            api.Get("/services/app/account/GetBindByThirdLoginValidate", false, c =>
            {
                var user = UserByPhone(c, c.Q("username"), false);
                return user == null || string.IsNullOrEmpty((string)user[ThirdField(c.Q("type"))]);
            });

            api.Post("/services/app/Account/SetBindByThirdLogin", true, c =>
            {
                var field = ThirdField(c.Q("type"));
                var other = c.S.Rows("users").FirstOrDefault(u => (string)u[field] == c.Q("thirdToken"));
                if (other != null && other != c.User)
                    other[field] = null;
                c.User[field] = c.Q("thirdToken");
                return true;
            });

            api.Get("/services/app/account/binddingnumber", true, c =>
            {
                var number = c.Q("number");
                if (string.IsNullOrEmpty(number))
                    throw new ApiError("手机号为空");
                var other = UserByPhone(c, number, false);
                if (other != null && other != c.User)
                    throw new ApiError("该手机号已绑定其他账号");
                c.User["phoneNumber"] = number;
                return null;
            });

            // FirstLogin / FirstAR succeed only while the user has not finished them; NotFirst... records that.
            api.Get("/services/app/account/FirstLogin", true, c =>
                Bool(c.User["firstLogin"]) || c.User["firstLogin"] == null ? (JsonNode)"true" : throw new ApiError("不是第一次登录"));
            api.Get("/services/app/account/NotFirstLogin", true, c => { c.User["firstLogin"] = false; return null; });
            api.Get("/services/app/account/FirstAR", true, c =>
                Bool(c.User["firstAR"]) || c.User["firstAR"] == null ? (JsonNode)"true" : throw new ApiError("不是第一次进入AR"));
            api.Get("/services/app/account/NotFirstAR", true, c => { c.User["firstAR"] = false; return null; });

            api.Post("/services/app/Account/SetPassword", true, c =>
            {
                var password = c.Q("newPassword");
                if (string.IsNullOrEmpty(password) || password.Length < 6)
                    return false;
                c.User["password"] = password;
                return true;
            });

            api.Post("/services/app/Account/ChangePassword", true, c =>
            {
                var body = c.Body;
                var password = (string)body["newPassword"];
                if ((string)c.User["password"] != (string)body["currentPassword"] || string.IsNullOrEmpty(password) || password.Length < 6)
                    return false;
                c.User["password"] = password;
                return true;
            });

            // A user who signed up by code has no password of their own yet.
            api.Get("/services/app/Account/GetIsDefaultPassword", true, c => string.IsNullOrEmpty((string)c.User["password"]));
        }

        private static string ThirdField(string type)
        {
            int.TryParse(type, out var t);
            if (t < 1 || t >= ThirdTokenFields.Length)
                throw new ApiError("未知的第三方登录类型");
            return ThirdTokenFields[t];
        }

        /// <summary>The user with that phone number; with create, a new user when there is none.</summary>
        private static JsonObject UserByPhone(Call c, string phoneNumber, bool create)
        {
            if (string.IsNullOrEmpty(phoneNumber))
                return null;
            var user = c.S.Row("users", "phoneNumber", phoneNumber);
            if (user != null || !create)
                return user;
            var id = c.S.NextId("users");
            user = new JsonObject
            {
                ["id"] = id,
                ["phoneNumber"] = phoneNumber,
                ["nickname"] = "游客" + phoneNumber.Substring(System.Math.Max(0, phoneNumber.Length - 4)),
                ["sex"] = true,
                ["roleId"] = 0,
                ["iconName"] = "",
                ["signature"] = "",
                ["loginTimes"] = 0,
                ["firstLogin"] = true,
                ["firstAR"] = true,
                ["grade"] = 0,
                ["usedGrade"] = 0,
                ["enableSoundEffect"] = true,
                ["enableShake"] = true,
                ["musicValue"] = 1.0,
                ["voiceValue"] = 1.0,
            };
            c.S.Table("users").Add(user);
            GiveTemplateEmails(c, user);
            return user;
        }

        private static JsonNode Login(Call c, JsonObject user, AbpLoginResult resultType)
        {
            if (user == null || resultType != AbpLoginResult.Success)
                return new JsonObject { ["abpLoginResultType"] = (int)resultType };
            user["loginTimes"] = Int(user["loginTimes"]) + 1;
            var token = c.S.NewToken(user);
            return new JsonObject
            {
                ["abpLoginType"] = 0,
                ["abpLoginResultType"] = (int)resultType,
                ["accessToken"] = token,
                ["encryptedAccessToken"] = token,
                ["expireInSeconds"] = 86400,
                ["userId"] = Long(user["id"]),
                ["loginTimes"] = Int(user["loginTimes"]),
            };
        }
    }
}
