/*
 * Static hooks for a one-step login flow: the init and pre-token hooks only log, while requesting
 * a token looks up the current Android activity through UnityPlayer and calls its GetLoginToken
 * method.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;

namespace TaldeTec
{
    public class OneLoginHelper : MonoBehaviour
    {
        public static string App_Id = "YOUR_APP_ID";
        public static string App_Key = "YOUR_APP_KEY";
        private static AndroidJavaClass javaClass;

        private void Start()
        {
            
        }

        public static void OnOneLoginInit()
        {
            Debug.Log("OnOneLoginInit");
        }

        public static void OneLoginPreGetToken()
        {
            Debug.Log("OneLoginPreGetToken");
        }

        public static void OneLoginRequestToken()
        {
            Debug.Log("OneLoginRequestToken");
            // The activity is looked up again on every request and is not cached; this relies on
            // the Android player class being present at runtime.
            var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            // No token comes back from this call; GetLoginToken is invoked on the Java side with
            // no arguments.
            currentActivity.Call("GetLoginToken");
            
        }
    }
}
