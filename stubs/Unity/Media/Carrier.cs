// Stand-in for the carrier's one-tap login SDK behind the app's Android activity (GetLoginToken): the carrier knows the
// device's number (host command `phone-number`), issues a process id and a token for it, and answers the app as the
// native plugin does, by UnitySendMessage to OneLoginGui.PluginCallBack with {"process_id", "token"}.
using System;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

namespace StandIn
{
    public static class Carrier
    {
        /// <summary>The number of the device's SIM card.</summary>
        public static string PhoneNumber = "13700137000";

        [HostCommand("phone-number")]
        private static string SetPhoneNumber(string[] args)
        {
            if (args.Length != 1)
                return "usage: phone-number NUMBER (now: " + PhoneNumber + ")";
            PhoneNumber = args[0];
            return "the device's number is now " + PhoneNumber;
        }

        internal static void GetLoginToken()
        {
            var processId = Guid.NewGuid().ToString("N");
            var token = Convert.ToBase64String(Encoding.UTF8.GetBytes(processId + ":" + PhoneNumber));
            var message = JsonConvert.SerializeObject(new { process_id = processId, token = token });
            Debug.Log("carrier: login token for the device's number, process " + processId);
            Player.Post(() =>
            {
                var target = GameObject.Find("OneLoginGui");
                if (target != null)
                    target.SendMessage("PluginCallBack", message, SendMessageOptions.DontRequireReceiver);
            });
        }
    }
}
