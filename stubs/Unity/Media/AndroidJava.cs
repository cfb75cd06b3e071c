// Stand-in for UnityEngine.AndroidJavaClass / AndroidJavaObject (Unity's bridge to Java on Android): there is no Java side here, so calls are logged.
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
