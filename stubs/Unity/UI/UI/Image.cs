// Stand-in for UnityEngine.UI.Image (Unity UI): a sprite with fill settings; native and preferred sizes come from the sprite.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple = 0,
            Sliced = 1,
            Tiled = 2,
            Filled = 3
        }

        public enum FillMethod
        {
            Horizontal = 0,
            Vertical = 1,
            Radial90 = 2,
            Radial180 = 3,
            Radial360 = 4
        }

        [SerializeField] Sprite m_Sprite;
        [SerializeField] Type m_Type = Type.Simple;
        [SerializeField] bool m_PreserveAspect;
        [SerializeField] FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField] float m_FillAmount = 1f;
        [SerializeField] bool m_FillClockwise = true;
        [SerializeField] int m_FillOrigin;
        Sprite m_OverrideSprite;

        protected Image() { }

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }

        /// <summary>Shown instead of sprite while set; reads give the sprite that is shown.</summary>
        public Sprite overrideSprite
        {
            get { return activeSprite; }
            set { m_OverrideSprite = value; }
        }

        Sprite activeSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } }

        public Type type { get { return m_Type; } set { m_Type = value; } }
        public bool preserveAspect { get { return m_PreserveAspect; } set { m_PreserveAspect = value; } }
        public FillMethod fillMethod { get { return m_FillMethod; } set { m_FillMethod = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        public bool fillClockwise { get { return m_FillClockwise; } set { m_FillClockwise = value; } }
        public int fillOrigin { get { return m_FillOrigin; } set { m_FillOrigin = value; } }

        public override Texture mainTexture
        {
            // With no sprite, Unity falls back to the material's texture or a white texture; this
            // stub returns null.
            get
            {
                var s = activeSprite;
                return s != null ? s.texture : null;
            }
        }

        /// <summary>
        /// Unity divides by pixelsPerUnit and uses the minimum size for Sliced or Tiled images;
        /// this stub returns raw sprite pixels for every type.
        /// </summary>
        public virtual float preferredWidth { get { var s = activeSprite; return s == null ? 0f : s.rect.width; } }
        public virtual float preferredHeight { get { var s = activeSprite; return s == null ? 0f : s.rect.height; } }

        /// <summary>Sizes the rect to the shown sprite's pixel size (anchors collapsed to anchorMin); no sprite, no change.</summary>
        public override void SetNativeSize()
        {
            var s = activeSprite;
            if (s == null) return;
            var rt = rectTransform;
            rt.anchorMax = rt.anchorMin;
            // Unity divides these sizes by pixelsPerUnit.
            rt.sizeDelta = new Vector2(s.rect.width, s.rect.height);
        }
    }
}
