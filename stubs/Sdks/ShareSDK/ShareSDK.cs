// Stand-in for cn.sharesdk.unity3d.ShareSDK (Mob ShareSDK for Unity): third-party sign-in, user info and sharing; logs what is shared and answers on the next frame as the platform would (success, or what the host command `share-answer` set).
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using StandIn;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public class ShareSDK : MonoBehaviour
    {
        /// <summary>Result callback of ShareContent, Authorize and GetUserInfo.</summary>
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler shareHandler;
        public EventHandler authHandler;
        public EventHandler showUserHandler;

        private static int s_NextRequestId = 1;

        /// <summary>How the user ends the platform's screens: Success, Fail or Cancel (host command share-answer).</summary>
        internal static ResponseState Answer = ResponseState.Success;

        public int ShareContent(PlatformType platform, ShareContent content)
        {
            int reqID = s_NextRequestId++;
            Debug.Log(string.Format("ShareSDK: share #{0} to {1}: {2}", reqID, platform, content));
            Hashtable result;
            if (Answer == ResponseState.Success)
            {
                result = new Hashtable();
                result["platform"] = platform.ToString();
                result["shareType"] = content.ShareType;
            }
            else
                result = AnswerData(platform, "share");
            Reply(shareHandler, reqID, platform, result, "share");
            return reqID;
        }

        public int Authorize(PlatformType platform)
        {
            int reqID = s_NextRequestId++;
            Debug.Log(string.Format("ShareSDK: authorize #{0} with {1}", reqID, platform));
            Reply(authHandler, reqID, platform, Answer == ResponseState.Success ? UserData(platform, true) : AnswerData(platform, "authorize"), "authorize");
            return reqID;
        }

        public int GetUserInfo(PlatformType platform)
        {
            int reqID = s_NextRequestId++;
            Debug.Log(string.Format("ShareSDK: get user info #{0} from {1}", reqID, platform));
            Reply(showUserHandler, reqID, platform, Answer == ResponseState.Success ? UserData(platform, false) : AnswerData(platform, "get user info"), "get user info");
            return reqID;
        }

        private static void Reply(EventHandler handler, int reqID, PlatformType platform, Hashtable data, string what)
        {
            ResponseState state = Answer;
            Player.Post(() =>
            {
                Debug.Log(string.Format("ShareSDK: {0} #{1} on {2}: {3}", what, reqID, platform, state));
                if (handler != null)
                    handler(reqID, state, platform, data);
            });
        }

        private static Hashtable AnswerData(PlatformType platform, string what)
        {
            var data = new Hashtable();
            if (Answer == ResponseState.Fail)
            {
                data["msg"] = string.Format("{0} on {1} failed", what, platform);
                data["stack"] = "cn.sharesdk.framework.PlatformException: " + data["msg"];
            }
            return data;
        }

        /// <summary>The platform account of this device's user: ids stable per platform and user, as the platform keeps them.</summary>
        private static Hashtable UserData(PlatformType platform, bool withToken)
        {
            // In this stub the account data is made up: the ids and the token are MD5 hex of the
            // platform and the local OS user name (the token also of today's UTC date), so they
            // stay the same per platform and user. ShareSDK instead passes on what the platform's
            // servers send.
            string seed = platform + "/" + Environment.UserName;
            string openId = Hex(seed + "/openid").Substring(0, 32).ToUpperInvariant();
            var data = new Hashtable();
            data["nickname"] = Environment.UserName;
            data["gender"] = 0;
            switch (platform)
            {
                case PlatformType.WeChat:
                case PlatformType.WeChatMoments:
                    data["openid"] = "o" + openId.Substring(0, 27);
                    data["unionid"] = "u" + Hex(seed + "/unionid").Substring(0, 27);
                    data["headimgurl"] = "";
                    break;
                case PlatformType.QQ:
                case PlatformType.QZone:
                    data["openid"] = openId;
                    data["figureurl_qq_2"] = "";
                    break;
                default:
                    data["uid"] = Math.Abs(BitConverter.ToInt64(MD5.HashData(Encoding.UTF8.GetBytes(seed)), 0) % 10000000000L).ToString();
                    data["profile_image_url"] = "";
                    break;
            }
            if (withToken)
            {
                data["token"] = Hex(seed + "/token/" + DateTime.UtcNow.ToString("yyyyMMdd"));
                data["expiresIn"] = 7776000;
            }
            return data;
        }

        private static string Hex(string text)
        {
            var sb = new StringBuilder();
            foreach (byte b in MD5.HashData(Encoding.UTF8.GetBytes(text)))
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
