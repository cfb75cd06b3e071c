/*
 * Sizes this object's RectTransform to one of the static margins that SafeAreaPanel computes. It
 * sets the matching axis to that margin and the other axis to 0, so the margins must be computed
 * before SetMagin runs; SafeAreaPanel calls it on every active mask after it updates them.
 */
using UnityEngine;
using FensaBex.Common;

public class SafeAreaMask : MonoBehaviour
{
    public SafeAreaMaskType SafeAreaMaskType;
    public void SetMagin()
    {
        // A type that matches no case leaves the size unchanged.
        switch (SafeAreaMaskType)
        {
            case SafeAreaMaskType.Top:
                transform.GetComponent<RectTransform>().sizeDelta = new Vector2(0, SafeAreaPanel.TopMagin);
                break;
            case SafeAreaMaskType.Bottom:
                transform.GetComponent<RectTransform>().sizeDelta = new Vector2(0, SafeAreaPanel.BottomMagin);
                break;
            case SafeAreaMaskType.Right:
                transform.GetComponent<RectTransform>().sizeDelta = new Vector2(SafeAreaPanel.RightMagin, 0);
                break;
            case SafeAreaMaskType.Left:
                transform.GetComponent<RectTransform>().sizeDelta = new Vector2(SafeAreaPanel.LeftMagin, 0);
                break;
        }
    }
}
