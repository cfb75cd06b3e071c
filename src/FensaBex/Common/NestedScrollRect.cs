/*
 * Couples the ScrollRect on this object to a child ScrollRect inside its content. Each LateUpdate
 * moves the parent content so it follows the child content by a fixed offset, clamped to a
 * vertical range taken from three marker transforms. The child content is kept from scrolling
 * below zero. Nothing runs until Init has been called.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class NestedScrollRect : MonoBehaviour {

        private UnityEngine.UI.ScrollRect _mainScrollRect;  //父级scrollrect.
        [SerializeField]
        private UnityEngine.UI.ScrollRect _childScrollRect;
        [SerializeField]
        private Transform _mainViewBottom;       //父级滚动视图内容在界面上显示的底边位置(即自已内容的Rect范围离视图底边的间距).
        [SerializeField]
        private Transform _mainScrollTop;        //在Mainscrollrect内容在离滚动区域顶部刚好相隔childScrollRect.content的顶点与childmask底边之间的间距时,
                                                //mainScroll的顶边位置.
        [SerializeField]
        private Transform _mainScrollBottom;     //父级scollrect滚动到底部时的底边位置.

        private Vector3 _scrollPosOffset;     //内部scrollrect的content离父级scrollrect.content的位置偏移.
        private Vector3 _mainScrollRange;     //父级scrollrect中content中滚动范围,( 0: scrollrect topPos.y 滚动顶部, 1: scrollrect Bottomposition.y滚动底部).
        private const float ChildTopSpace = 100.0f;      //两个scrollrect相接时,内层scrollrect的content离顶部的想对位置.
        private bool _isInit = false;

        //初始化值,在父scrollrect的content添加子scrollrect内容后,或内部子scrollrect内容发生变化后使用.
        public void Init()
        {
            _mainScrollRect = GetComponent<UnityEngine.UI.ScrollRect>();
            // The offset and the range are snapshots of world positions at this moment, and later
            // moves of the markers take effect only after Init runs again.
            _scrollPosOffset = _mainScrollRect.content.position - _childScrollRect.content.position;
            _mainScrollRange.x = _mainScrollTop.position.y;
            // The upper bound of the range is the view-bottom marker raised by the distance
            // between the top and bottom scroll markers.
            _mainScrollRange.y = _mainViewBottom.position.y + (_mainScrollTop.position.y - _mainScrollBottom.position.y);
            _isInit = true;
        }

        //使用lateUpdate,等上一个mainscrollrect被修改完position或更新完现实状态后,再更改child scrollrect.
        void LateUpdate()
        {
            if (!_isInit)
                return;

            //由于父级scrollRect.content可滚动的范围包含子级scrollrect,所以父级scrollrect.content的位置是子级scroolrect.content位置在加上偏移量offset.
            var pos = _childScrollRect.content.position + _scrollPosOffset;
            // The parent content's y can go as low as ChildTopSpace (100 units) below the top
            // marker, and no higher than the computed bound.
            pos.y = Mathf.Clamp(pos.y, _mainScrollRange.x - ChildTopSpace, _mainScrollRange.y);
            _mainScrollRect.content.position = pos;
            var cPos = _childScrollRect.content.anchoredPosition;
            // Mathf.Clamp returns the minimum when the value is below it, so this acts as max(y,
            // 0): a negative y becomes 0 and any other y is kept.
            cPos.y = Mathf.Clamp(cPos.y, 0, cPos.y);
            _childScrollRect.content.anchoredPosition = cPos;
            if (_mainScrollRect.content.anchoredPosition.y < 741)
            {
                _childScrollRect.content.anchoredPosition = Vector3.zero;
            }
        }
    }
}
