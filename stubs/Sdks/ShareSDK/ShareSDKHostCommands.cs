// Stand-in for what the user does on a share or sign-in platform's screens (host command of the ShareSDK stand-in): `share-answer success|fail|cancel` sets how the next share, authorize and user-info requests end.
using System;
using StandIn;

namespace cn.sharesdk.unity3d
{
    internal static class ShareSDKHostCommands
    {
        [HostCommand("share-answer")]
        private static string ShareAnswer(string[] args)
        {
            ResponseState answer;
            if (args.Length != 1 || !Enum.TryParse(args[0], true, out answer) || answer == ResponseState.Begin)
                return "usage: share-answer success|fail|cancel (now: " + ShareSDK.Answer.ToString().ToLowerInvariant() + ")";
            ShareSDK.Answer = answer;
            return "ShareSDK requests now end with " + answer.ToString().ToLowerInvariant();
        }
    }
}
