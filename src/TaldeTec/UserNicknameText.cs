/*
 * Writes the user's name into the Text on the same object, which Awake looks up; a helper sums
 * glyph advances to measure a string's width.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class UserNicknameText : UserNicknameTextBase
    {
        private Text _name;

        public override void Awake()
        {
            base.Awake();
            _name = GetComponent<Text>();
        }

        public void SetName(string name)
        {
            print(name);
            _name.text = name;
        }

        int CalculateLengthOfText(string message,Text tex)
        {
            int totalLength = 0;
            Font myFont = tex.font;
            // Glyphs must be in the font texture at this size and style before GetCharacterInfo
            // can return their metrics.
            myFont.RequestCharactersInTexture(message, tex.fontSize, tex.fontStyle);
            CharacterInfo characterInfo = new CharacterInfo();

            char[] arr = message.ToCharArray();
        
            foreach (char c in arr)
            {
                myFont.GetCharacterInfo(c, out characterInfo, tex.fontSize);
                // The width is the sum of each character's advance, so two glyphs of 10 give 20.
                totalLength += characterInfo.advance;
            }
            return totalLength;
        }
    }
}
