// Stand-in for UnityEngine.Font / CharacterInfo (Unity engine): a font whose glyph advances follow the UI stand-in's text metrics (UnityEngine.UI.TextMetrics); glyphs must be requested before their info is read, as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;

        public int advance { get; set; }

        public int glyphWidth { get; set; }

        public int glyphHeight { get; set; }
    }

    public sealed class Font : Object
    {
        readonly HashSet<(char, int, FontStyle)> m_Requested = new HashSet<(char, int, FontStyle)>();

        public Font() { }

        public Font(string name)
        {
            this.name = name;
        }

        public int fontSize { get { return 16; } }

        /// <summary>
        /// Always true in this stub; Unity reports false for a font imported with a fixed character
        /// set instead of as dynamic.
        /// </summary>
        public bool dynamic { get { return true; } }

        public void RequestCharactersInTexture(string characters)
        {
            RequestCharactersInTexture(characters, 0, FontStyle.Normal);
        }

        public void RequestCharactersInTexture(string characters, int size)
        {
            RequestCharactersInTexture(characters, size, FontStyle.Normal);
        }

        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
            if (characters == null) return;
            foreach (char c in characters) m_Requested.Add((c, size, style));
        }

        /// <summary>
        /// True for every character except '\0' in this stub, whereas Unity checks whether the font
        /// holds a glyph for it.
        /// </summary>
        public bool HasCharacter(char c)
        {
            return c != '\0';
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info)
        {
            return GetCharacterInfo(ch, out info, 0, FontStyle.Normal);
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            return GetCharacterInfo(ch, out info, size, FontStyle.Normal);
        }

        /// <summary>False (and an empty info) unless the character was requested at this size and style.</summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            info = new CharacterInfo();
            if (!m_Requested.Contains((ch, size, style))) return false;
            int s = size > 0 ? size : fontSize;
            int advance = UI.TextMetrics.Advance(ch, s, style);
            info = new CharacterInfo { index = ch, size = size, style = style, advance = advance, glyphWidth = advance, glyphHeight = s };
            return true;
        }
    }
}
