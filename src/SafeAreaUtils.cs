/*
 * Returns the whole screen as the safe rectangle, from origin 0,0 to Screen.width by Screen.height
 * pixels.
 */
using UnityEngine;

public class SafeAreaUtils
{
 
    public static Rect Get()
    {
        float safeX = 0;
        float safeY = 0;
        float safeAreaWidth = Screen.width;
        float safeAreaHeight = Screen.height;

        return new Rect(safeX, safeY, safeAreaWidth, safeAreaHeight);
    }
}
