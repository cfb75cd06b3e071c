/*
 * Coordinates a parent scroll content with one nested child content chosen per panel. Panels
 * register their child content by name with AddPanelContent, and a ResetDragNestContentEvent picks
 * which one is current. Each LateUpdate optionally clamps the parent and pins the child at zero
 * until the parent has scrolled ParentHeight. It also keeps the child from going below zero and
 * enables QuickDrag only while the child sits at its top.
 */
using System.Collections.Generic;
using HedgehogTeam.EasyTouch;
using UniRx;
using UnityEngine;
using uFrame.Kernel;

namespace FensaBex.Common
{
    public class RelationshipScrollRect : MonoBehaviour
    {
        [SerializeField] private RectTransform _parentContent;
        public float ParentHeight = 1334.0f;
        private RectTransform _childContent;
        private readonly Dictionary<string, RectTransform> _panelContents = new Dictionary<string, RectTransform>();
        public bool IsLimitParentMOve;
        private QuickDrag _quickDrag;
        private void Awake()
        {
            _quickDrag = GetComponent<QuickDrag>();
            uFrameKernel.Instance.OnEvent<ResetDragNestContentEvent>().Subscribe(p =>
            {
                // An unregistered panel name clears the current child, which makes LateUpdate
                // return early.
                if (!_panelContents.ContainsKey(p.PanelName))
                {
                    _childContent = null;
                    return;
                }
                _childContent = _panelContents[p.PanelName];
            });
        }

        /// <summary>
        /// 添加面板Content，实现外层
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="rectTransform"></param>
        public void AddPanelContent(string panel, RectTransform rectTransform)
        {
            // Dictionary.Add throws if the name is already registered.
            _panelContents.Add(panel, rectTransform);
        }
        private void LateUpdate()
        {
            if (_childContent == null || _parentContent == null) return;
            //限制父Content位置
            if (IsLimitParentMOve)
            {
                //需要限制一个最大值
                var parentAnchoredPos = _parentContent.anchoredPosition;
                parentAnchoredPos.y = Mathf.Clamp(parentAnchoredPos.y, 0, ParentHeight);
                _parentContent.anchoredPosition = parentAnchoredPos;
            }
            //限制子Content位置，若父content大于高度，则让子content归位到0点
            if (_parentContent.anchoredPosition.y < ParentHeight)
            {
                _childContent.anchoredPosition = Vector2.zero;
            }
            var childAnchoredPos = _childContent.anchoredPosition;
            // Using the value itself as the maximum means this only lifts a negative y to zero.
            // For example, with ParentHeight 1334 and the parent at y 800, the child is first held
            // at zero.
            childAnchoredPos.y = Mathf.Clamp(childAnchoredPos.y, 0, childAnchoredPos.y);
            _childContent.anchoredPosition = childAnchoredPos;
            _quickDrag.enabled = _childContent.anchoredPosition.y < 1f;
        }

    }
}
