// Stand-in for UnityEngine.U2D.SpriteAtlas (Unity engine): a named set of sprites.
using System;
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    /// <summary>
    /// isVariant is always false in this stub; in Unity it is true when the atlas is a variant of
    /// another atlas.
    /// </summary>
    public class SpriteAtlas : Object
    {
        readonly List<Sprite> m_Sprites = new List<Sprite>();

        public SpriteAtlas() { }

        public int spriteCount { get { return m_Sprites.Count; } }

        public bool isVariant { get { return false; } }

        public string tag { get { return name; } }

        /// <summary>A copy of the sprite named name (Unity hands out clones named "name(Clone)"), or null.</summary>
        public Sprite GetSprite(string name)
        {
            foreach (var s in m_Sprites)
            {
                if (s != null && string.Equals(s.name, name, StringComparison.Ordinal))
                {
                    var copy = Sprite.Create(s.texture, s.rect, new Vector2(s.pivot.x / s.rect.width, s.pivot.y / s.rect.height), s.pixelsPerUnit, 0, SpriteMeshType.Tight, s.border);
                    copy.name = s.name + "(Clone)";
                    return copy;
                }
            }
            return null;
        }

        public int GetSprites(Sprite[] sprites)
        {
            int n = Math.Min(sprites.Length, m_Sprites.Count);
            for (int i = 0; i < n; i++) sprites[i] = GetSprite(m_Sprites[i].name);
            return n;
        }
    }
}
