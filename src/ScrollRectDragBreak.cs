/*
 * Watches drags on a ScrollRect and calls onDragBreakBound when the content is pulled more than
 * breakBoundSpace past either end. In vertical mode, passing the bottom also disables the
 * ScrollRect, grows the content once by moreHeight and tweens it to show the new space, then calls
 * onLoadMove(true). ResetMove reverses this: it shrinks the content back, then calls
 * onLoadMoveComplete, re-enables scrolling and clears the counters, so it belongs after each load
 * move.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using FensaBex.Common;

public class ScrollRectDragBreak : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public Delegates.NotifierBool onDragBreakBound;

    public Delegates.NotifierBool  onLoadMove;

    public Delegates.NotifierBool onLoadMoveComplete;
    public float breakBoundSpace = 100f;
    public ScrollRect scrollRect;

    public bool horizontal;

    /// <summary>
    /// Extra content height added on the first pull past the bottom and removed by ResetMove.
    /// </summary>
    [SerializeField]
    private float moreHeight = 100;

    private int nums = 0;
    private void Start()
    {
        if(scrollRect == null)
        {
            scrollRect = GetComponent<ScrollRect>();
        }
    }

    bool startDrag = false;
    public void OnBeginDrag(PointerEventData eventData)
    {
        startDrag = true;
        // Re-enables scrolling at the start of a drag, since a pull past the bottom disables it.
        scrollRect.enabled = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        startDrag = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Without onDragBreakBound, drags do nothing here, not even clamping.
        if(onDragBreakBound == null)
        {
            return;
        }
        // Drag events that arrive outside a begin/end pair only clamp the vertical position, and
        // only in horizontal mode.
        if(!startDrag)
        {
            if(horizontal)
            {
                float contentHeight = scrollRect.content.sizeDelta.y;
                if (contentHeight < scrollRect.viewport.rect.size.y)
                {
                    contentHeight = scrollRect.viewport.rect.size.y;
                }

                // For example, content 800 in a 1000 viewport counts as 1000, so with
                // breakBoundSpace 100 the Y is clamped to 100.
                float max = contentHeight - scrollRect.viewport.rect.size.y + breakBoundSpace;
                if (scrollRect.content.anchoredPosition.y>max)
                {
                    if (scrollRect.content.anchoredPosition.y > max)
                    {
                        Vector2 pos = scrollRect.content.anchoredPosition;
                        scrollRect.content.anchoredPosition = new Vector2(pos.x, max);
                    }
                }
            }
            return;
        }
        if (horizontal)
        {
            if (scrollRect.content.anchoredPosition.x > breakBoundSpace)
            {
                onDragBreakBound(true);
            }
            else
            {
                float contentHeight = scrollRect.content.sizeDelta.x;
                if (contentHeight < scrollRect.viewport.rect.size.x)
                {
                    contentHeight = scrollRect.viewport.rect.size.x;
                }
                // For example, content 1500 wide in a 1000 viewport with breakBoundSpace 100
                // reports false below X -600; above X 100 it reports true.
                if (scrollRect.content.anchoredPosition.x < -contentHeight + scrollRect.viewport.rect.size.x - breakBoundSpace)
                {
                    onDragBreakBound(false);
                }
            }
        }
        else
        {
            // A Y below -breakBoundSpace means the content was pulled down past its top.
            if (scrollRect.content.anchoredPosition.y < -breakBoundSpace)
            {
                onDragBreakBound(true);
            }
            else
            {
                float contentHeight = scrollRect.content.sizeDelta.y;
                if (contentHeight < scrollRect.viewport.rect.size.y)
                {
                    contentHeight = scrollRect.viewport.rect.size.y;
                }
                // For example, content 2000 in a 1000 viewport with breakBoundSpace 100 fires past
                // Y 1100.
                if (scrollRect.content.anchoredPosition.y > contentHeight - scrollRect.viewport.rect.size.y + breakBoundSpace)
                {
                    onDragBreakBound(false);
                    scrollRect.enabled = false;

                    nums++;

                    // onDragBreakBound(false) fires on every drag event past the bottom, but the
                    // content grows only on the first, until ResetMove sets nums back to 0.
                    if(nums == 1 && moreHeight > 0 )
                    {
                        scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, scrollRect.content.sizeDelta.y + moreHeight);
                        scrollRect.content.DOAnchorPosY(scrollRect.content.anchoredPosition.y + moreHeight, 0.5f).onComplete = () =>
                        {
                            onLoadMove(true);
                        };
                    }
                }
            }
        }
    }

    public void ResetMove()
    {
        float height = scrollRect.content.sizeDelta.y;
        scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, scrollRect.content.sizeDelta.y - moreHeight);
        // Tweens to the new bottom end: grown height 2100, viewport 1000 and moreHeight 100 give
        // 1000, which is 2000 - 1000.
        scrollRect.content.DOAnchorPosY(height - scrollRect.viewport.rect.size.y- moreHeight, 0.5f).onComplete = () =>
        {
            onLoadMoveComplete(true);
            scrollRect.enabled = true;
            nums = 0;
            startDrag = false;
        };
    }
}
