// Stand-in for UnityEngine.AndroidJavaClass / AndroidJavaObject (Unity's bridge to Java on Android): there is no Java side here, so calls are logged; the activity's GetLoginToken goes to the carrier's stand-in (StandIn.Carrier).
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private readonly string _name;

        public AndroidJavaObject(string name)
        {
            _name = name;
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)System.Activator.CreateInstance(typeof(T), _name + "." + fieldName);
        }

        public void Call(string methodName, params object[] args)
        {
            if (_name == "com.unity3d.player.UnityPlayer.currentActivity" && methodName == "GetLoginToken")
            {
                StandIn.Carrier.GetLoginToken();
                return;
            }
            Debug.Log("Android call (no Java side in the stand-in): " + _name + "." + methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
