/*
 * Pinch-to-scale for the attached object while Unable is true. Each frame, the change in distance
 * between the first two touches is added to the uniform scale, clamped between _minSize and
 * _maxSize.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class ScaleGesture : MonoBehaviour
    {
        /// <summary>
        /// 可操作
        /// </summary>
        [HideInInspector]
        public bool Unable;
        private Touch _oldTouch1;
        private Touch _oldTouch2;
        [SerializeField]
        float _minSize = 0.5f;
        [SerializeField]
        float _maxSize = 5f;

        private void Update()
        {
            if (Input.touchCount < 2 || !Unable)
                return;
            Touch newTouch1 = Input.GetTouch(0);
            Touch newTouch2 = Input.GetTouch(1);

            // A newly began second touch only records the baseline, so the first frame of a pinch
            // never scales.
            if (newTouch2.phase == TouchPhase.Began)
            {
                _oldTouch2 = newTouch2;
                _oldTouch1 = newTouch1;
                return;
            }
            //计算老的两点距离和新的两点间距离，变大要放大模型，变小要缩放模型
            var oldDistance = Vector2.Distance(_oldTouch1.position, _oldTouch2.position);
            var newDistance = Vector2.Distance(newTouch1.position, newTouch2.position);

            //两个距离之差，为正表示放大手势， 为负表示缩小手势
            var offset = newDistance - oldDistance;
            //放大因子， 一个像素按 0.01倍来算(100可调整)
            var scaleFactor = offset / 100f;
            var localScale = transform.localScale;
            // Example: the fingers move from 200 to 250 px apart, giving offset 50 and factor 0.5,
            // so scale 1 becomes 1.5.
            var scale = localScale.x + scaleFactor;
            scale = Mathf.Clamp(scale, _minSize, _maxSize);
            transform.localScale = scale * Vector3.one;

            _oldTouch1 = newTouch1;
            _oldTouch2 = newTouch2;
        }
        /// <summary>
        /// Sets scale 1 regardless of the min and max bounds.
        /// </summary>
        public void ResetScale()
        {
            transform.localScale = Vector3.one;
        }
    }
}
