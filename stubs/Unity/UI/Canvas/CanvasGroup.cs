// Stand-in for UnityEngine.CanvasGroup (Unity engine): alpha, interactable and raycast blocking for a subtree.
namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;
        [SerializeField] bool m_Interactable = true;
        [SerializeField] bool m_BlocksRaycasts = true;
        [SerializeField] bool m_IgnoreParentGroups;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public bool blocksRaycasts { get { return m_BlocksRaycasts; } set { m_BlocksRaycasts = value; } }
        public bool ignoreParentGroups { get { return m_IgnoreParentGroups; } set { m_IgnoreParentGroups = value; } }

        /// <summary>False when an enabled group on t or above it (up to one that ignores its parents) is not interactable.</summary>
        internal static bool AllowsInteraction(Transform t)
        {
            return Walk(t, g => g.m_Interactable);
        }

        /// <summary>False when an enabled group on t or above it (up to one that ignores its parents) doesn't block raycasts.</summary>
        internal static bool AllowsRaycasts(Transform t)
        {
            return Walk(t, g => g.m_BlocksRaycasts);
        }

        static bool Walk(Transform t, System.Func<CanvasGroup, bool> allows)
        {
            for (; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (var g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!allows(g)) return false;
                    if (g.m_IgnoreParentGroups) stop = true;
                }
                if (stop) return true;
            }
            return true;
        }
    }
}
