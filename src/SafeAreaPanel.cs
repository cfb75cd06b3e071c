/*
 * Fits this RectTransform's anchors to the safe rectangle from SafeAreaUtils, converting the
 * rectangle from pixels to 0..1 anchor fractions. It stores the uncovered margins as static values
 * in the parent's units, then asks every active SafeAreaMask under the main canvas to resize from
 * them. Awake must run first, so that target is set.
 */
using UnityEngine;
using FensaBex.Common;

public class SafeAreaPanel : MonoBehaviour
{
    RectTransform target;

    /// <summary>
    /// Private and not reassigned in this class, so the portrait branches run.
    /// </summary>
    private bool Hori = false;

    /// <summary>
    /// iPhoneX默认刘海(上)高度px
    /// </summary>
    public static float DefaultTopMagin = 88;

    /// <summary>
    /// iPhoneX默认底部高度px
    /// </summary>
    public static float DefaultBottomMagin = 63;

    public static float BottomMagin = 0;

    public static float TopMagin = 0;

    public static float RightMagin = 0;

    public static float LeftMagin = 0;

    private void Awake()
    {
        target = GetComponent<RectTransform>();
    }

    private void ApplySafeArea()
    {
        Rect safeArea = SafeAreaUtils.Get();
        // In portrait, the bottom margin is 63 scaled by height / 2436 and is cut from the bottom,
        // while the unscaled 88 is cut from the top; a height of 2436 loses 63 + 88 = 151. In
        // landscape, 63 scaled by height / 1125 is cut from each side.
        if (IsIphonex())
        {
            float designSizeV = 1125;
            float designSizeH = 2436;
            if (!Hori)
            {
                float height = safeArea.height;
                float BottomMageHei = height * DefaultBottomMagin / designSizeH;
                Vector2 addBotMage = new Vector2(0, BottomMageHei);
                Vector2 subSizeDelta = new Vector2(0, (BottomMageHei + DefaultTopMagin));
                safeArea.position += addBotMage;
                safeArea.size -= subSizeDelta;
            }
            else
            {
                float wid = safeArea.height;
                float BottomMageHei = wid * DefaultBottomMagin / designSizeV;
                Vector2 addBotMage = new Vector2(BottomMageHei, 0);
                Vector2 subSizeDelta = new Vector2(BottomMageHei * 2, 0);
                safeArea.position += addBotMage;
                safeArea.size -= subSizeDelta;
            }
        }

        // Pixel corners become anchor fractions; a full-screen rect gives (0,0) to (1,1) and zero
        // margins.
        Vector2 anchorMin = safeArea.position;
        Vector2 anchorMax = safeArea.position + safeArea.size;
        anchorMin.x /= Screen.width;
        anchorMin.y /= Screen.height;
        anchorMax.x /= Screen.width;
        anchorMax.y /= Screen.height;
        if (!Hori)
        {
            // Margins are in the parent's units: anchorMin.y 0.05 under a 1334-high parent gives a
            // bottom margin of 66.7.
            BottomMagin = anchorMin.y * transform.parent.GetComponent<RectTransform>().sizeDelta.y;
            TopMagin = (1 - anchorMax.y) * transform.parent.GetComponent<RectTransform>().sizeDelta.y;
        }
        else
        {
            LeftMagin = anchorMin.x * transform.parent.GetComponent<RectTransform>().sizeDelta.x;
            RightMagin = (1 - anchorMax.x) * transform.parent.GetComponent<RectTransform>().sizeDelta.x;
        }

        target.anchorMin = anchorMin;
        target.anchorMax = anchorMax;

        SetMark();
    }

    private void SetMark()
    {
        // Needs MainCanvasHelper.Instance to be set.
        SafeAreaMask[] SafeAreaMarks = MainCanvasHelper.Instance.MainCanvas.gameObject.GetComponentsInChildren<SafeAreaMask>();
        for (int i = 0; i < SafeAreaMarks.Length; i++)
        {
            SafeAreaMarks[i].SetMagin();
        }
    }

    bool IsIphonex()
    {
        bool isIphonex = false;
        string uuid = SystemInfo.deviceModel;
        return isIphonex;
    }
}
