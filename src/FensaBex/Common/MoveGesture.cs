/*
 * Drags this object with the mouse or primary touch. While the button is held, a raycast on one
 * layer selects the object when the ray hits this transform or a child, and the screen-space
 * offset between pointer and object is stored. Each frame after that, the object is placed at the
 * pointer plus that offset, converted back to world space. Releasing the button clears the
 * selection.
 */
using System;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// 触摸Obj，通过手指滑动移动Obj
    /// </summary>
    public class MoveGesture : MonoBehaviour
    {
        /// <summary>
        /// 为true时才响应触摸
        /// </summary>
        [HideInInspector]
        public bool Unable;
        /// <summary>
        /// 设置可触摸的Layer
        /// </summary>
        public int Layer { get; set; }
        /// <summary>
        /// 选择主相机
        /// </summary>
        [HideInInspector]
        public Camera MainCamera;
        /// <summary>
        /// 选中被点击目标
        /// </summary>
        public Action OnObjClickStart;

        /// <summary>
        /// 计算触摸的obj与手指中心位置的偏移值
        /// </summary>
        private Vector3 _touchObjPosOffset;
        /// <summary>
        /// 是否已选目标
        /// </summary>
        private bool _isSelect;

        private void Update()
        {
            // Nothing happens unless Unable is true and a camera is assigned.
            if (!Unable || MainCamera == null)
                return;

            if (Input.GetMouseButton(0))
            {
                var ray = MainCamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                // The mask 1 << Layer limits hits to a single layer, so Layer must be 0 to 31; the
                // ray distance is effectively unlimited.
                if (Physics.Raycast(ray.origin, ray.direction, out hit, 2147483647.0f, 1 << Layer))
                {
                    if (hit.collider == null)
                        return;

                    if (!_isSelect && hit.collider.transform.IsChildOf(transform))
                    {
                        _isSelect = true;
                        // The mouse position has z 0, so the offset's z keeps the object's camera
                        // depth, and ScreenToWorldPoint below puts the object back at the same
                        // distance.
                        Vector3 objScreenPos = MainCamera.WorldToScreenPoint(transform.position);
                        _touchObjPosOffset = objScreenPos - Input.mousePosition; // 手指屏幕位置与Obj屏幕位置偏移量
                        if (OnObjClickStart != null)
                        {
                            OnObjClickStart();
                        }
                    }
                }
                // Once the object is selected, it keeps following the pointer even if later rays
                // miss it.
                if (_isSelect)
                {
                    Vector3 pos = Input.mousePosition + _touchObjPosOffset;
                    transform.position = MainCamera.ScreenToWorldPoint(pos);
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                _touchObjPosOffset = Vector2.zero;
                _isSelect = false;
            }
        }
    }
}
