/*
 * Detects taps on UI rectangles and reports them through OnHitTarget. A press and release count as
 * a tap only when the cursor did not move and the release comes within 0.4 seconds. The release
 * point is tested first against OutTargets, where a hit reports false and ends the check, then
 * against targets, where a hit reports true. Camera-space canvases are tested through the UI
 * camera, and overlay canvases with plain screen rectangles.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class ETCheckClickTarget : MonoBehaviour
    {
        public Delegates.NotifierBool OnHitTarget;
        public List<RectTransform> targets = new List<RectTransform>();
        public List<RectTransform> OutTargets = new List<RectTransform>();
        private Vector3 mouseDownPosition = Vector3.zero;
        private Ray _customRay;
        private RaycastHit _objHit;
        
        Canvas canvas;
        private void Awake()
        {
            Init();
   
        }
        public void Init()
        {
            // The canvas is found by the GameObject name "Canvas", and its render mode later picks
            // the hit test, so that object must exist when Awake runs.
            canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        }

        public void Reset()
        {

        }
        /// <summary>
        /// Converts the local rect, measured from the pivot, to screen units by scaling with
        /// lossyScale and shifting by the world position: a rect at (-50,-25) sized 100x50 with
        /// scale 1 at position (200,300) becomes (150,275) sized 100x50.
        /// </summary>
        public Rect GetSpaceRect(RectTransform rect)
        {
            Rect r = rect.rect;
            Vector3 pos = rect.position;
            r.x = r.x * rect.lossyScale.x + pos.x;
            r.y = r.y * rect.lossyScale.y + pos.y;
            r.width = r.width * rect.lossyScale.x;
            r.height = r.height * rect.lossyScale.y;
            return r;
        }

        public bool RectContainsScreenPoint(Vector3 point, RectTransform rect)
        {
            // In overlay mode a UI element's world position is in screen pixels, so the plain
            // rectangle test works; other modes need the camera projection.
            if (canvas.renderMode != RenderMode.ScreenSpaceOverlay) //指定canvas是否绘制在屏幕空间
            {
                return RectTransformUtility.RectangleContainsScreenPoint(rect, point, CameraHelper.Instance.UiCamera);
            }
            else
            {
                Rect bounds = GetSpaceRect(rect);
                return bounds.Contains(point);//指定点是否在矩形边界范围内
            }
        }
        double _touchTimeDown;
        double _touchTimeUp;
        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                mouseDownPosition = Input.mousePosition;
                _touchTimeDown = Time.realtimeSinceStartup;
            }
            if (Input.GetMouseButtonUp(0))
            {
                Vector3 _mouseUpposition = Input.mousePosition;
                _touchTimeUp = Time.realtimeSinceStartup;
                // The positions must match exactly, so moving by even one pixel cancels the tap.
                if (mouseDownPosition.x != _mouseUpposition.x || mouseDownPosition.y != _mouseUpposition.y)
                {
                    return;
                }
                if (_touchTimeUp - _touchTimeDown > 0.4f)
                {
                    return;
                }

                bool outHit = false;
                for (int i = 0; i < OutTargets.Count; i++)
                {
                    if (RectContainsScreenPoint(_mouseUpposition, OutTargets[i]))
                    {
                        OnHitTarget?.Invoke(false);
                        outHit = true;
                        break;
                    }
                }
                if (outHit)
                {
                    return;
                }
                // Each target that misses before the first hit also reports false, so with targets
                // [A, B] a tap inside B calls OnHitTarget(false) and then OnHitTarget(true); with
                // no targets nothing is reported.
                for (int i = 0; i < targets.Count; i++)
                {
                    if (RectContainsScreenPoint(_mouseUpposition, targets[i]))
                    {
                        OnHitTarget?.Invoke(true);
                        break;
                    }
                    else
                    {
                        OnHitTarget?.Invoke(false);
                    }
                }
            }
        }

        /// <summary>
        /// Adding and removing keep each rectangle at most once in its list.
        /// </summary>
        public void AddOutTarget(RectTransform obj)
        {
            if (!OutTargets.Contains(obj))
            {
                OutTargets.Add(obj);
            }
        }
        public void RemoveOutTarget(RectTransform obj)
        {
            if (OutTargets.Contains(obj))
            {
                OutTargets.Remove(obj);
            }
        }
        public void AddTarget(RectTransform obj)
        {
            if (!targets.Contains(obj))
            {
                targets.Add(obj);
            }
        }
        public void RemoveTarget(RectTransform obj)
        {
            if (targets.Contains(obj))
            {
                targets.Remove(obj);
            }
        }
 
    }
}
