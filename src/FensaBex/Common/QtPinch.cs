/*
 * Forwards EasyTouch pinch events to onScaleChange only when both fingers are over UI elements
 * inside this object's hierarchy. Pinch-end and twist-end events go to OnPinchEnd and OnTwistEnd
 * wherever they happen.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// 实现通用捏合操作
    /// </summary>
    public class QtPinch : MonoBehaviour
    {
        public delegate void OnScaleChange(Gesture gesture);//捏合事件
        public OnScaleChange onScaleChange;
        public System.Action OnPinchEnd;
        public System.Action OnTwistEnd;

        #region 事件绑定与注销

        public void Awake()
        {
            // EasyTouch events are static, so OnDestroy removes these handlers to stop calls
            // reaching a destroyed component.
            EasyTouch.On_Pinch += On_Pinch;
            EasyTouch.On_PinchEnd += On_PinchEnd;
            EasyTouch.On_TwistEnd += On_TwistEnd;
        }

        public void OnDestroy()
        {
            EasyTouch.On_Pinch -= On_Pinch;
            EasyTouch.On_PinchEnd -= On_PinchEnd;
            EasyTouch.On_TwistEnd -= On_TwistEnd;
        }

        #endregion

        #region 手势回调

        private void On_Pinch(Gesture gesture)
        {
            var finger0 = EasyTouch.instance.GetFinger(0);
            var finger1 = EasyTouch.instance.GetFinger(1);
            if (finger0 == null || finger1 == null)
            {
                return;
            }

            // GetFirstUIElement gives the UI object under each finger; if either finger is over no
            // UI element, the check ends.
            var first = EasyTouch.instance.GetFirstUIElement(finger0.position);
            var second = EasyTouch.instance.GetFirstUIElement(finger1.position);
            if (first == null || second == null)
            {
                return;
            }

            // IsChildOf is also true for this transform itself, so fingers on this object or on
            // any descendant qualify.
            if (first.transform.IsChildOf(transform) &&
                second.transform.IsChildOf(transform))
            {
                if (onScaleChange != null)
                {
                    onScaleChange(gesture);
                }
            }
        }

        /// <summary>
        /// The end callbacks are not filtered by finger position, so they also fire for pinches
        /// that On_Pinch ignored.
        /// </summary>
        private void On_PinchEnd(Gesture gesture)
        {
            if (OnPinchEnd != null)
            {
                OnPinchEnd();
            }
        }

        /// <summary>
        /// 二指手势抬起回调
        /// </summary>
        /// <param name="gesture"></param>
        private void On_TwistEnd(Gesture gesture)
        {
            if (OnTwistEnd != null)
            {
                OnTwistEnd();
            }
        }

        #endregion
    }
}
