// Stand-in helper for the Unity UI text layout (Unity UI): glyph advances and line breaking, shared by Text and Font.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
    /// <summary>
    /// The stand-in's font metrics: a narrow (Latin, digit, punctuation) glyph advances half the font size, a wide
    /// (CJK, full-width, emoji) glyph the full size, a line is one font size high.
    /// </summary>
    internal static class TextMetrics
    {
        static readonly Regex s_RichTag = new Regex("</?(b|i|color|size|material|quad)(=[^>]*)?>", RegexOptions.IgnoreCase);

        internal static bool IsWide(char c)
        {
            return c >= 0x1100 && !(c >= 0x2000 && c <= 0x206F);
        }

        internal static int Advance(char c, int fontSize, FontStyle style)
        {
            if (c == '\n' || c == '\r') return 0;
            float a = IsWide(c) ? fontSize : fontSize * 0.5f;
            if (style == FontStyle.Bold || style == FontStyle.BoldAndItalic) a *= 1.1f;
            return Mathf.CeilToInt(a);
        }

        internal static string StripRichText(string s)
        {
            return s_RichTag.Replace(s, "");
        }

        internal static float LineWidth(string line, int fontSize, FontStyle style)
        {
            float w = 0f;
            foreach (char c in line) w += Advance(c, fontSize, style);
            return w;
        }

        /// <summary>The lines the text breaks into: at '\n', and when wrapWidth &gt; 0 where a line would get wider than it
        /// (between words, or between wide glyphs; a word longer than the line is cut).</summary>
        internal static List<string> Lines(string text, int fontSize, FontStyle style, float wrapWidth)
        {
            var lines = new List<string>();
            foreach (var para in text.Replace("\r\n", "\n").Split('\n'))
            {
                if (wrapWidth <= 0f) { lines.Add(para); continue; }
                var line = new StringBuilder();
                float width = 0f;
                int i = 0;
                while (i < para.Length)
                {
                    // the next unbreakable piece: a run of narrow non-space glyphs, or one wide glyph, or one space
                    int j = i + 1;
                    if (para[i] != ' ' && !IsWide(para[i]))
                        while (j < para.Length && para[j] != ' ' && !IsWide(para[j])) j++;
                    string piece = para.Substring(i, j - i);
                    float pw = LineWidth(piece, fontSize, style);
                    if (width + pw > wrapWidth && line.Length > 0)
                    {
                        lines.Add(line.ToString().TrimEnd(' '));
                        line.Clear();
                        width = 0f;
                        if (piece == " ") { i = j; continue; }
                    }
                    if (pw > wrapWidth)
                    {
                        // cut a piece wider than the whole line glyph by glyph
                        foreach (char c in piece)
                        {
                            float cw = Advance(c, fontSize, style);
                            if (width + cw > wrapWidth && line.Length > 0)
                            {
                                lines.Add(line.ToString());
                                line.Clear();
                                width = 0f;
                            }
                            line.Append(c);
                            width += cw;
                        }
                    }
                    else
                    {
                        line.Append(piece);
                        width += pw;
                    }
                    i = j;
                }
                lines.Add(line.ToString());
            }
            return lines;
        }
    }
}
