/*
 * On each left mouse press, casts a physics ray from the UI camera through the pointer. It reports
 * through OnHitTarget whether the first collider hit belongs to a registered target; a miss
 * reports null with false. The component's own GameObject is registered on Awake, and AddTarget
 * and RemoveTarget change the list without creating duplicates.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FensaBex.Common
{
    public class CheckClickTarget : MonoBehaviour
    {
        public Delegates.NotifierGoBool OnHitTarget;

        private Ray _customRay;
        private RaycastHit _objHit;
        List<GameObject> _targets = new List<GameObject>();

        void Awake()
        {
            Init();
        }

        public void Init()
        {
            AddTarget(this.gameObject);
        }

        public void AddTarget(GameObject obj)
        {
            if (!_targets.Contains(obj))
            {
                _targets.Add(obj);
            }
        }

        public void RemoveTarget(GameObject obj)
        {
            if (_targets.Contains(obj))
            {
                _targets.Remove(obj);
            }
        }

        /// <summary>
        /// Compares the hit object itself and not its parents, so a collider on a child of a target
        /// counts as a miss.
        /// </summary>
        private bool CheckTargets(GameObject obj)
        {
            foreach (var gameObject in _targets)
            {
                if (gameObject == obj)
                {
                    if (OnHitTarget != null)
                    {
                        OnHitTarget(obj, true);
                    }

                    return true;
                }
            }

            if (OnHitTarget != null)
            {
                OnHitTarget(obj, false);
            }

            return false;
        }

        public void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 clickPosition = Input.mousePosition;
                // Relies on CameraHelper.Instance having been set by that component's Awake.
                _customRay = CameraHelper.Instance.UiCamera.ScreenPointToRay(clickPosition);
                // Draws to the previous hit point, because _objHit is only updated by the raycast
                // below.
                Debug.DrawLine(_customRay.origin, _objHit.point, Color.red, 2.0f);
                if (Physics.Raycast(_customRay, out _objHit))
                {
                    if (_objHit.collider.gameObject != null)
                    {
                        CheckTargets(_objHit.collider.gameObject);
                        Debug.Log("Click Object:" + _objHit.collider.gameObject);
                    }
                    else
                    {
                        CheckTargets(null);
                    }
                }
                else
                {
                    CheckTargets(null);
                    Debug.Log("Click Null");
                }
            }
        }
    }
}
