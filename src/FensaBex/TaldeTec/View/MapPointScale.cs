/*
 * Zooms a map inside a ScrollRect with pinch gestures and double taps, and rescales the map's
 * anchored position in proportion to each zoom step. Pinch deltas arrive through the QtPinch
 * component on the map transform. They are added to a shared current scale, which is clamped
 * between MinScale and MaxScale. A double tap doubles that scale, either at once or through a
 * stepping coroutine. Every change is reported through onMapScaleChange, and the end of a pinch
 * through onMapScaleDown. The map's localScale itself changes only through SetScale. Pinches and
 * double taps disable the ScrollRect and make its movement unrestricted, and Update restores it
 * once no touches remain.
 */
using System.Collections;
using System.Collections.Generic;
using HedgehogTeam.EasyTouch;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace FensaBex.TaldeTec.View
{
    public class MapPointScale : MonoBehaviour
    {
        public delegate void OnDoubleClickMap();

        /// <summary>
        /// Optional; SetScrollRectState skips it when it is null.
        /// </summary>
        [SerializeField] public ScrollRect MScrollRect;

        /// <summary>
        ///     地图
        /// </summary>
        [SerializeField] private Transform _mMapParent;

        /// <summary>
        /// RectTransform of the map parent, whose anchoredPosition is rescaled on every zoom step.
        /// </summary>
        private RectTransform _mRectTransform;

        //手势
        private Common.QtPinch _qtPinch;

        /// <summary>
        /// Real time of the last completed click on the map, used to check that a click falls
        /// between two presses.
        /// </summary>
        private double _touchTime1;

        /// <summary>
        /// Real times of the current and the previous press; when ContentClickDownBack returns,
        /// both hold the latest press.
        /// </summary>
        private double _touchDownTime1, _touchDownTime2;

        public OnMapScaleChange onMapScaleChange;

        public OnMapScaleDown onMapScaleDown;

        public OnDoubleClickMap onDoubleClickMap;

        /// <summary>
        ///     地图最大缩放值
        /// </summary>
        public float MaxScale = 10;

        /// <summary>
        ///     地图最小缩放值
        /// </summary>
        public float MinScale = 1;

        /// <summary>
        ///     缩放比例
        /// </summary>
        public float Rate = 0.1f;

        /// <summary>
        ///     当前比例
        /// </summary>
        private  float _curScale = 1;

        private bool slerpOre;


        /// <summary>
        /// When false, the pinch, click and press handlers return without doing anything.
        /// </summary>
        private bool isControll = true;

        /// <summary>
        ///     是否能操作
        /// </summary>
        public bool IsControll
        {
            get { return isControll; }
            set { isControll = value; }
        }

        /// <summary>
        /// Moves the map directly, without touching _curScale.
        /// </summary>
        public void SetPos(Vector2 pos)
        {
            _mMapParent.rectTransform().anchoredPosition = pos;
        }

        public void SetScale(float size)
        {
            _mMapParent.localScale = Vector2.one * size;
        }

        /// <summary>
        ///     当前比例的属性，用于从其他界面返回
        /// </summary>
        public float CurScale
        {
            // Setting it only stores the value; the map is not moved or rescaled.
            get { return _curScale; }
            set { _curScale = value; }
        }

        private void Awake()
        {
            // Reuses a QtPinch that is already on the map, or adds one so that pinch events
            // arrive.
            _qtPinch = _mMapParent.GetComponent<Common.QtPinch>();
            if (_qtPinch == null)
            {
                _qtPinch = _mMapParent.gameObject.AddComponent<Common.QtPinch>();
            }

            _mRectTransform = _mMapParent.GetComponent<RectTransform>();
            _qtPinch.onScaleChange += OnScaleChange;
            // When a pinch ends, reports the scale it settled on.
            _qtPinch.OnPinchEnd += () =>
            {
                if (onMapScaleDown != null)
                {
                    onMapScaleDown(_curScale);
                }
            };
            // Clicks and presses on the map feed the double-tap detection below.
            Common.EventTriggerListener.Get(_mMapParent).OnClick += ContentClickBack;
            Common.EventTriggerListener.Get(_mMapParent).OnClickDown += ContentClickDownBack;
        }

        //判断移动滚动条
        public void Update()
        {
            // Once every finger is lifted, the ScrollRect returns to elastic dragging.
            if (EasyTouch.GetTouchCount() == 0)
                SetScrollRectState(true);
        }

        /// <summary>
        ///     重设地图
        /// </summary>
        public void ResetData()
        {
            // Only the stored scale is reset; the map's position and localScale are left as they
            // are.
            _curScale = 1;
        }

        public void FixedUpdate()
        {
            if (!IsControll)
                return;
        }

        public void OnDestroy()
        {
            Common.EventTriggerListener.Get(_mMapParent).OnClick -= ContentClickBack;
            _qtPinch.onScaleChange -= OnScaleChange;
        }

        private void ContentClickBack(GameObject obj)
        {
            if (!IsControll)
                return;
            // The next press counts as a double tap only if this click time lies between that
            // press and the previous one.
            _touchTime1 = Time.realtimeSinceStartup;
        }

        private void ContentClickDownBack(GameObject obj)
        {
            if (!IsControll)
                return;
            // Example: a press at 10.0 s, a click at 10.1 s and a press at 10.3 s give a 0.3 s
            // gap, under 0.4 s, with the click between the two presses, so the second press zooms.
            _touchDownTime1 = Time.realtimeSinceStartup;
            //双击事件判断
            if (_touchDownTime1 - _touchDownTime2 < 0.4f && _touchTime1 < _touchDownTime1 && _touchTime1 > _touchDownTime2)
            {
                // The zoom runs only while a handler is attached to onDoubleClickMap.
                if (onDoubleClickMap != null)
                {
                    // Scrolling is frozen so that the ScrollRect does not move the map while its
                    // position is rescaled.
                    SetScrollRectState(false);
                    var lastScale = _curScale;
                    // Example with MinScale 1 and MaxScale 10: a scale of 3 doubles to 6, while 8
                    // doubles to 16 and is clamped to 10.
                    _curScale = _curScale * 2;
                    _curScale = Mathf.Clamp(_curScale, MinScale, MaxScale);
                    // A change of 0.1 or less, such as 9.95 to 10, is applied at once. At the
                    // maximum scale the change is zero, so the map stays put but the scale is
                    // still reported. Larger changes are animated by slerpScale.
                    if (Mathf.Abs(lastScale - _curScale) <= 0.1f)
                    {
                        // The offset is divided by the old scale and multiplied by the new one;
                        // when the scale has not changed, the position is left untouched.
                        if (Mathf.Abs(lastScale - _curScale) > 0.000001f)
                            _mRectTransform.anchoredPosition = _mRectTransform.anchoredPosition / lastScale * _curScale;
                        if (onMapScaleChange != null)
                            onMapScaleChange(_curScale);
                    }
                    else
                    {
                        slerpOre = true;
                        StartCoroutine(slerpScale(lastScale, _curScale));
                    }
                    // Clearing the press time makes the next press start a fresh pair, so a third
                    // quick tap cannot zoom again.
                    _touchDownTime1 = 0;
                }
            }
            _touchDownTime2 = _touchDownTime1;
            // Every press that gets past the IsControll check publishes PublicPlaceHideEvent
            // through the uFrame event aggregator.
            uFrameKernel.EventAggregator.Publish(new PublicPlaceHideEvent());
        }

        /// <summary>
        /// Starts the animation with no clamping and no change to the ScrollRect; the parameter
        /// named _curScale hides the field of the same name.
        /// </summary>
        public void SlerpScale(float lastX, float _curScale)
        {
            StartCoroutine(slerpScale(lastX, _curScale));
        }

        /// <summary>
        /// Steps the scale by 0.1 per iteration, rescaling the anchored position and reporting each
        /// step. The wait is 0.3/speed seconds, where speed is the distance divided by 0.1, so the
        /// whole run takes roughly 0.3 s whatever the distance. Example: going from 2 to 4 gives a
        /// speed of 20, so about 19 steps with waits of 0.015 s each.
        /// </summary>
        private  IEnumerator slerpScale(float lastX, float targetX)
        {
            var interval = 0.1f;
            var speed = Mathf.Abs(lastX - targetX)/interval;
            var tempScale = lastX;
            // The loop stops once within 0.1 of the target. The remainder is then applied and
            // targetX itself is reported.
            while (Mathf.Abs(lastX - targetX) > interval)
            {
                if (lastX - targetX > 0)
                {
                    tempScale -= interval;
                }
                else if (lastX - targetX < 0)
                {
                    tempScale += interval;
                }
                // The offset is divided by the previous step's scale and multiplied by the new
                // one, so it stays proportional to the scale.
                _mRectTransform.anchoredPosition = _mRectTransform.anchoredPosition / lastX * tempScale;
                lastX = tempScale;
                // The gesture scale follows each step, so a pinch that stops this midway goes on
                // from the scale on screen.
                _curScale = tempScale;
                if (onMapScaleChange != null)
                    onMapScaleChange(tempScale);
                // This is a real-time wait, so the animation keeps running when Time.timeScale is
                // zero.
                yield return new WaitForSecondsRealtime(0.3f/speed);
            }
            if (Mathf.Abs(lastX - targetX) > 0.000001f)
            {
                _mRectTransform.anchoredPosition = _mRectTransform.anchoredPosition / lastX * targetX;
            }
            _curScale = targetX;
            if (onMapScaleChange != null)
                onMapScaleChange(targetX);

            yield return null;
        }

        public void OnScaleChange(Gesture gesture)
        {
            if (!IsControll)
                return;
            MapGroundScale(gesture);
        }

        private void MapGroundScale(Gesture gesture)
        {
            SetScrollRectState(false);
            // A new pinch stops a zoom animation that is still running.
            StopAllCoroutines();
            // Example: a deltaPinch of 100 over a 0.02 s frame adds 100 × 0.02 × 0.4 = 0.8 to the
            // scale.
            var deltaPinch = gesture.deltaPinch*Time.deltaTime*0.4f;

            var lastScale = _curScale;
            _curScale = _curScale + deltaPinch;
            _curScale = Mathf.Clamp(_curScale, MinScale, MaxScale);
            slerpOre = _curScale > lastScale;

            if (Mathf.Abs(lastScale - _curScale) > 0.000001f)
                _mRectTransform.anchoredPosition = _mRectTransform.anchoredPosition / lastScale * _curScale;
            if (onMapScaleChange != null)
                onMapScaleChange(_curScale);
        }

        /// <summary>
        /// The ScrollRect is changed only when its movement type differs from the requested one, so
        /// Update's call on every frame leaves it alone. The movement type is what records which
        /// state is applied.
        /// </summary>
        private void SetScrollRectState(bool enable)
        {
            //禁用滚动框
            if (enable)
            {
                if (MScrollRect != null && MScrollRect.movementType != ScrollRect.MovementType.Elastic)
                {
                    MScrollRect.enabled = true;
                    MScrollRect.movementType = ScrollRect.MovementType.Elastic;
                }
            }
            else
            {
                if (MScrollRect != null && MScrollRect.movementType != ScrollRect.MovementType.Unrestricted)
                {
                    MScrollRect.enabled = false;
                    MScrollRect.movementType = ScrollRect.MovementType.Unrestricted;
                }
            }
        }

        /// <summary>
        /// Receives the current scale after each pinch frame, instant double-tap zoom or animation
        /// step.
        /// </summary>
        public delegate void OnMapScaleChange(float scale);

        /// <summary>
        /// Receives the scale at the end of a pinch.
        /// </summary>
        public delegate void OnMapScaleDown(float scale);
    }
}
