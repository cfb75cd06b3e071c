// Stand-in for the UnityEngine.Assertions, UnityEngine.Rendering and UnityEngine.Playables namespaces (Unity engine): src only imports them, so each holds one small real type for the namespace to exist.
namespace UnityEngine.Assertions
{
    public class AssertionException : System.Exception
    {
        public AssertionException(string message, string userMessage) : base(userMessage == null ? message : message + "\n" + userMessage) { }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off = 0,
        On = 1,
        TwoSided = 2,
        ShadowsOnly = 3
    }
}

namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused = 0,
        Playing = 1
    }
}
