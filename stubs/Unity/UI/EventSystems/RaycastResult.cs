// Stand-in for UnityEngine.EventSystems.RaycastResult (Unity UI): what a raycaster hit under the pointer.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Unlike Unity's struct, this stub has no sortingLayer, sortingOrder or worldNormal.
    /// </summary>
    public struct RaycastResult
    {
        public GameObject gameObject;
        public BaseRaycaster module;
        public float distance;
        public int index;
        public int depth;
        public Vector3 worldPosition;
        public Vector2 screenPosition;

        public bool isValid { get { return module != null && gameObject != null; } }

        public void Clear() { this = default(RaycastResult); }

        public override string ToString()
        {
            return "Name: " + (gameObject != null ? gameObject.name : "null") + " module: " + module + " screenPosition: " + screenPosition;
        }
    }
}
