/*
 * Load-more footer that sizes itself to the full screen width and 100 units tall on Awake, and is
 * shown or hidden by scaling between one and zero.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class LoadMore : uFrameComponent
    {
        private void Awake()
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(ScreenUtils.screenWidth, 100);
        }

        public void Show()
        {
            transform.localScale = Vector3.one;
        }

        public void Hide()
        {
            transform.localScale = Vector3.zero;
        }
    }
}
