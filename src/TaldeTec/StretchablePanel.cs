/*
 * Holds one RectTransform reference, Rect, settable from the Inspector.
 */
using UnityEngine;
using DG.Tweening;

namespace TaldeTec
{
    public class StretchablePanel : MonoBehaviour
    {
        public RectTransform Rect;
    }
}
