// Stand-in for UnityEngine.EventSystems.BaseRaycaster (Unity UI): a module that finds what is under a screen point.

namespace UnityEngine.EventSystems
{
    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract Camera eventCamera { get; }


    }
}
