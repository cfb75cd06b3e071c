/*
 * Lays a row of sprites side by side and shifts them by a position that wraps around their total
 * width, making a repeating scrolling strip. The position setter does all the work. It packs the
 * sprites left to right from zero, then shifts each one by the wrapped position and moves any that
 * leave one end to the other end.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class SpriteCycle : MonoBehaviour
{
    public List<SpriteRenderer> spriteRenderers = new List<SpriteRenderer>();
    [Range(0, 1)] public float offset;
    private float mPosition;
    private float totalWidth = 1f;

    public float position
    {
        get { return mPosition; }
        set
        {
            var scale = transform.localScale.x;

            mPosition = value;
            if (scale > 0f)
            {
                // Dividing by the x scale turns the position into local units.
                mPosition /= scale;
            }
            var offsetPos = Vector3.zero;
            totalWidth = 0f;
            for (var i = 0; i < spriteRenderers.Count; i++)
            {
                var sr = spriteRenderers[i];
                if (sr && sr.sprite)
                {
                    sr.transform.localPosition = offsetPos;
                    offsetPos.x += sr.sprite.bounds.size.x;
                    totalWidth += sr.sprite.bounds.size.x;
                }
            }
            // Example: widths of 2 and 3 give a totalWidth of 5, and a position of 7 wraps to 2,
            // which puts the sprites at 2 and 4.
            var newPos = mPosition%totalWidth;
            for (var i = 0; i < spriteRenderers.Count; i++)
            {
                var sr = spriteRenderers[i];
                if (sr && sr.sprite)
                {
                    var pos = sr.transform.localPosition + Vector3.right*newPos;
                    // Example: a position of -3 stays -3 after the remainder. The first sprite
                    // lands at -3, which is at most -2, so it moves to 2, while the second sprite
                    // sits at -1.
                    if (pos.x <= -sr.sprite.bounds.size.x)
                    {
                        pos.x += totalWidth;
                    }
                    else if (pos.x > totalWidth)
                    {
                        pos.x -= totalWidth;
                    }
                    // The offset shifts the whole strip left by a fraction of the total width.
                    pos.x -= offset*totalWidth;

                    sr.transform.localPosition = pos;
                }
            }
        }
    }

    private void Awake()
    {
        // Lays out the sprites at position 0 when the object loads; OnValidate does the same after
        // each inspector change.
        position = 0f;
    }

    private void OnValidate()
    {
        position = 0f;
    }
}
