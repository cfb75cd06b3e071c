// Stand-in for UnityEngine.UI.Text (Unity UI): the string and font settings of a label; preferred sizes come from TextMetrics.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        static Font s_DefaultFont;

        [SerializeField] Font m_Font;
        [SerializeField] int m_FontSize = 14;
        [SerializeField] FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField] float m_LineSpacing = 1f;
        [SerializeField] bool m_RichText = true;
        [SerializeField] TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
        [SerializeField] protected string m_Text = string.Empty;

        protected Text() { }

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        /// <summary>The set font; a Text that has none uses the built-in Arial, as every Text in the app's views has.</summary>
        public Font font
        {
            get
            {
                if (m_Font != null) return m_Font;
                if (s_DefaultFont == null) s_DefaultFont = new Font("Arial");
                return s_DefaultFont;
            }
            set { m_Font = value; }
        }

        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
        public FontStyle fontStyle { get { return m_FontStyle; } set { m_FontStyle = value; } }
        public float lineSpacing { get { return m_LineSpacing; } set { m_LineSpacing = value; } }
        public bool supportRichText { get { return m_RichText; } set { m_RichText = value; } }
        public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; } }
        public HorizontalWrapMode horizontalOverflow { get { return m_HorizontalOverflow; } set { m_HorizontalOverflow = value; } }

        string Shown { get { return m_RichText ? TextMetrics.StripRichText(m_Text) : m_Text; } }

        /// <summary>Width of the widest line, unwrapped.</summary>
        public virtual float preferredWidth
        {
            get
            {
                float w = 0f;
                foreach (var line in TextMetrics.Lines(Shown, m_FontSize, m_FontStyle, 0f))
                    w = Mathf.Max(w, TextMetrics.LineWidth(line, m_FontSize, m_FontStyle));
                return w;
            }
        }

        /// <summary>Height of the lines, wrapped at the rect's width: one line (also for no text), plus lineSpacing lines for each further one.</summary>
        public virtual float preferredHeight
        {
            get
            {
                float wrap = m_HorizontalOverflow == HorizontalWrapMode.Wrap ? rectTransform.rect.width : 0f;
                int lines = TextMetrics.Lines(Shown, m_FontSize, m_FontStyle, wrap).Count;
                return m_FontSize + (lines - 1) * m_FontSize * m_LineSpacing;
            }
        }
    }
}
