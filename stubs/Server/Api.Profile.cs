// Stand-in for the backend's profile API: personal info, nickname changes, the user icon and the per-user configuration.
using System.Globalization;
using System.Text.Json.Nodes;

namespace TaldeTec.Server
{
    public static partial class Api
    {
        /// <summary>What a nickname change costs once the free one is used.</summary>
        private const int NicknameCost = 10;

        private static void MapProfile(Routes api)
        {
            api.Get("/services/app/PersonalInfo/GetPersonalInfo", true, c => PersonalInfo(c, c.User));

            api.Post("/services/app/PersonalInfo/SetPersonalInfo", true, c =>
            {
                var body = c.Body;
                var user = c.User;
                var nickname = (string)body["nickname"];
                if (!string.IsNullOrEmpty(nickname) && nickname != (string)user["nickname"])
                {
                    if (nickname.Length > 12)
                        throw new ApiError("昵称不能超过12个字");
                    if (Bool(user["isChangeNickname"]))
                    {
                        if (Int(user["grade"]) < NicknameCost)
                            throw new ApiError("金币不足");
                        AddGrade(c, user, -NicknameCost, "修改昵称", "消耗");
                    }
                    user["nickname"] = nickname;
                    user["isChangeNickname"] = true;
                }
                if (body["sex"] != null)
                    user["sex"] = Bool(body["sex"]);
                if (body["birthday"] != null)
                    user["birthday"] = body["birthday"].DeepClone();
                if (body["signature"] != null)
                    user["signature"] = (string)body["signature"];
                if (body["roleId"] != null && Int(body["roleId"]) != 0)
                    user["roleId"] = Int(body["roleId"]);
                if (!string.IsNullOrEmpty((string)body["iconName"]))
                    user["iconName"] = (string)body["iconName"];
                return PersonalInfo(c, user);
            });

            api.Get("/services/app/PersonalInfo/GetIsChangedNickname", true, c => Bool(c.User["isChangeNickname"]));
            api.Get("/services/app/PersonalInfo/GetIsCanChangeNickname", true, c =>
                !Bool(c.User["isChangeNickname"]) || Int(c.User["grade"]) >= NicknameCost);
            api.Get("/services/app/Grade/GetUserInfoGrade", true, c => new JsonObject { ["changeNickname"] = NicknameCost });

            // The icon travels as the base64 string Newtonsoft writes for a byte[].
            api.Post("/services/app/UserIcon/SetUserIcon", true, c =>
            {
                var icon = JsonNode.Parse(c.BodyText);
                c.User["userIcon"] = (string)icon;
                return null;
            });
            api.Get("/services/app/UserIcon/GetUserIcon", false, c =>
            {
                var user = c.S.Row("users", "id", c.I("userId"));
                var icon = user == null ? null : (string)user["userIcon"];
                return string.IsNullOrEmpty(icon) ? null : icon;
            });

            api.Get("/services/app/Configuration/GetEnableSoundEffect", true, c => Bool(c.User["enableSoundEffect"]));
            api.Get("/services/app/Configuration/GetEnableShake", true, c => Bool(c.User["enableShake"]));
            api.Get("/services/app/Configuration/GetMusicValue", true, c => Num(c.User["musicValue"], 1));
            api.Get("/services/app/Configuration/GetVoiceValue", true, c => Num(c.User["voiceValue"], 1));
            api.Post("/services/app/Configuration/SetEnableSoundEffect", true, c => { c.User["enableSoundEffect"] = QBool(c, "enableSoundEffect"); return null; });
            api.Post("/services/app/Configuration/SetEnableShake", true, c => { c.User["enableShake"] = QBool(c, "enableShake"); return null; });
            api.Post("/services/app/Configuration/SetMusicValue", true, c => { c.User["musicValue"] = QFloat(c, "value"); return null; });
            api.Post("/services/app/Configuration/SetVoiceValue", true, c => { c.User["voiceValue"] = QFloat(c, "value"); return null; });
        }

        private static bool QBool(Call c, string name)
        {
            if (!bool.TryParse(c.Q(name), out var value))
                throw new ApiError(name + " 不是 true/false");
            return value;
        }

        /// <summary>A float as the app formats it: with a dot, or with a comma under a comma-decimal culture.</summary>
        private static double QFloat(Call c, string name)
        {
            var text = (c.Q(name) ?? "").Replace(',', '.');
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                throw new ApiError(name + " 不是数字");
            return value;
        }

        private static JsonObject PersonalInfo(Call c, JsonObject user)
        {
            return new JsonObject
            {
                ["userId"] = Long(user["id"]),
                ["roleId"] = Int(user["roleId"]),
                ["iconName"] = (string)user["iconName"],
                ["nickname"] = (string)user["nickname"],
                ["sex"] = Bool(user["sex"]),
                ["birthday"] = user["birthday"]?.DeepClone(),
                ["signature"] = (string)user["signature"],
                ["userIcon"] = (string)user["userIcon"],
                ["isChangeNickname"] = Bool(user["isChangeNickname"]),
                ["playLevelId"] = UserLevel(c, user),
            };
        }
    }
}
