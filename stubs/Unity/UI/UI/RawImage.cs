// Stand-in for UnityEngine.UI.RawImage (Unity UI): shows a texture through a uv rect.
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        [SerializeField] Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        protected RawImage() { }

        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
        public Rect uvRect { get { return m_UVRect; } set { m_UVRect = value; } }

        public override Texture mainTexture { get { return m_Texture; } }

        /// <summary>Sizes the rect to the texture's pixels times the uv rect (anchors collapsed to anchorMin); no texture, no change.</summary>
        public override void SetNativeSize()
        {
            if (m_Texture == null) return;
            var rt = rectTransform;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(m_Texture.width * m_UVRect.width, m_Texture.height * m_UVRect.height);
        }
    }
}
