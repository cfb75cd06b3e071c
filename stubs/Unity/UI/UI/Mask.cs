// Stand-in for UnityEngine.UI.Mask and RectMask2D (Unity UI): clip their children to their rect (nothing is drawn; state only).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    [DisallowMultipleComponent]
    public class Mask : UIBehaviour
    {
        [SerializeField] bool m_ShowMaskGraphic = true;

        protected Mask() { }

        public bool showMaskGraphic { get { return m_ShowMaskGraphic; } set { m_ShowMaskGraphic = value; } }

        public Graphic graphic { get { return GetComponent<Graphic>(); } }
    }

    [RequireComponent(typeof(RectTransform))]
    [DisallowMultipleComponent]
    public class RectMask2D : UIBehaviour
    {
        protected RectMask2D() { }
    }
}
