// Stand-in for UnityEngine.AnimationClip / RuntimeAnimatorController (Unity engine): named clips with a length, grouped by a controller (set in a prefab as {"name": ..., "animationClips": [{"name": ..., "length": seconds}]}).
namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        [SerializeField] float m_Length;
        [SerializeField] float m_FrameRate = 60f;
        [SerializeField] bool m_Loop;

        public AnimationClip() { }

        /// <summary>Seconds.</summary>
        public float length
        {
            // Length is a stored value here, while Unity derives it from the clip's curves.
            get { return m_Length; }
            private set { m_Length = value; }
        }

        public float frameRate
        {
            get { return m_FrameRate; }
            set { m_FrameRate = value; }
        }

        public bool isLooping
        {
            get { return m_Loop; }
            private set { m_Loop = value; }
        }
    }

    public class RuntimeAnimatorController : Object
    {
        [SerializeField] AnimationClip[] m_AnimationClips = new AnimationClip[0];

        protected RuntimeAnimatorController() { }

        public AnimationClip[] animationClips
        {
            get { return m_AnimationClips == null ? new AnimationClip[0] : (AnimationClip[])m_AnimationClips.Clone(); }
            private set { m_AnimationClips = value; }
        }

        internal AnimationClip FindClip(string name)
        {
            if (m_AnimationClips == null) return null;
            foreach (var c in m_AnimationClips)
                if (c != null && c.name == name) return c;
            return null;
        }
    }
}
