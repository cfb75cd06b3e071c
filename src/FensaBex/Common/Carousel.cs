/*
 * Drives a horizontally paged ScrollRect. Init builds _listPageValue, the normalized scroll
 * position of each page, sizes the viewport and content to one cell per page, hooks the drag
 * callbacks and, when autoplay is on, starts a timer. InitImage fills the content and
 * indicator-bar item lists, loading each image from the server asynchronously. Update eases the
 * scroll position toward _targetPos whenever no drag is in progress. The page buttons, the timer,
 * MoveToIndex and drag end all move the carousel by setting _targetPos and _nowindex; MoveToIndex
 * and drag end also slide CurBar to the matching bar and report the index through
 * OnDragIndexCallBack.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using TaldeTec;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class Carousel : MonoBehaviour
    {
        public float Smooting = 5f;
        /// <summary>
        /// Holds one normalized horizontal position per page, from 0 for the first page up to 1 for
        /// the last. Init rebuilds it.
        /// </summary>
        private List<float> _listPageValue = new List<float> {0};
        private int _pageCount = 1;
        public float CellSizeWidth;
        public float CellSizeHeight;
        public ScrollRect ScrollRect;
        public GameObject ListItem;

        public ItemList ContentItemlist;
        public ItemList BarsItemlist;
        public GameObject CurBar;
        /// <summary>
        /// Extra normalized distance added in the drag direction before snapping, so a short drag
        /// still reaches the next page.
        /// </summary>
        public float _sensitivity = 0.15f;
        private List<GameObject> _barObjs;
        public Delegates.NotifierInt OnDragIndexCallBack;
        private float _pageIndex;
        private bool _isDrag;
        private float _targetPos;
        private int _nowindex;
        private float _beginDragPos;
        private float _endDragPos;
        public Button NextPage;
        public Button PrePage;

        private Timer _timer;

        public async void Init(int childCount = 1)
        {
            _listPageValue = new List<float> {0};
            // With _pageCount at 1 this is the last page index. For example, childCount 4 gives 3
            // and pages at 0, 1/3, 2/3 and 1, while childCount 1 leaves only the page at 0.
            _pageIndex = childCount / _pageCount - 1;
            if (ListItem != null && childCount != 0)
            {
                for (float i = 1; i <= _pageIndex; i++)
                    _listPageValue.Add(i / _pageIndex);
            }

            ScrollRect.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal,
                CellSizeWidth);
            ScrollRect.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,
                CellSizeHeight);
            ScrollRect.content.GetComponent<GridLayoutGroup>().cellSize = new Vector2(CellSizeWidth, CellSizeHeight);
            // Content width is one cell per page, so normalized position 1 lines up with the last
            // page.
            ScrollRect.content.SetSizeWithCurrentAnchors(
                RectTransform.Axis.Horizontal,
                CellSizeWidth * _listPageValue.Count);
            ScrollRect.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, CellSizeHeight);
            DragScrollEventListener.Get(ScrollRect.gameObject).OnBeginDragCallback = OnBeginDrag;
            DragScrollEventListener.Get(ScrollRect.gameObject).OnEndDragCallback = OnEndDrag;

            // The timer is created only when autoplay is on and there are at least two children.
            // Any timer from an earlier Init is returned before a new one is borrowed.
            if (IsAutoPlay && childCount >= 2)
            {
                if (_timer != null)
                {
                    TimerService.Instance.ReturnTimer(_timer);
                    _timer = null;
                }

                _timer = TimerService.Instance.BorrowTimer(5, -1);
                _timer.onTimer += onTimer;
                _timer.Play();
            }

            // Jumps to the first page at once instead of easing there.
            _nowindex = 0;
            _targetPos = 0f;
            ScrollRect.horizontalNormalizedPosition = 0f;
            // The default icon is loaded once and then reused by Hide to blank every content
            // image.
            if (_defualtTexture == null)
                _defualtTexture = await ResourceService.Instance.LoadTexture2DAsync("DefaultIcon_01");
        }

        public void Hide()
        {
            if (ContentItemlist != null)
            {
                for (int i = 0; i < ContentItemlist.Count; i++)
                {
                    UnityUtils.ChangeImageSprite(ContentItemlist[i].GetComponent<Image>(), _defualtTexture);
                }
            }
        }

        public void OnDestroy()
        {
            if (_timer != null)
            {
                TimerService.Instance.ReturnTimer(_timer);
                if (_timer.onTimer != null)
                    _timer.onTimer -= onTimer;
            }
        }

        private void onTimer()
        {
            // MoveToIndex wraps an index past the last page back to 0, so autoplay loops.
            _nowindex++;
            MoveToIndex(_nowindex);
        }

        private void ButtonInit()
        {
            if (NextPage != null)
                NextPage.onClick.AddListener(BtnRightGo);
            if (PrePage != null)
                PrePage.onClick.AddListener(BtnLeftGo);
        }

        /// <summary>
        /// Steps back one page, stopping at 0. The scroll eases there in Update, but CurBar and
        /// OnDragIndexCallBack are left unchanged.
        /// </summary>
        public void BtnLeftGo()
        {
            _nowindex--;
            if (_nowindex < 0)
                _nowindex = 0;
            _targetPos = _listPageValue[_nowindex];
        }

        /// <summary>
        /// Steps forward one page, stopping at the last page rather than wrapping.
        /// </summary>
        public void BtnRightGo()
        {
            _nowindex++;
            if (_nowindex >= _listPageValue.Count)
                _nowindex = _listPageValue.Count - 1;
            _targetPos = _listPageValue[_nowindex];
        }

        public async void InitImage(List<string> images)
        {
            // OnBar collects the bar objects as BarsItemlist reports them, and MoveToIndex and
            // OnEndDrag look them up by page index.
            _barObjs = new List<GameObject>();
            ContentItemlist.Reset();
            BarsItemlist.Reset();
            for (int i = 0; i < images.Count; i++)
            {
                ContentItemlist.Refresh(i, images[i], OnImage);
            }

            // A single image gets no indicator, so _barObjs stays empty.
            if (images.Count <= 1)
            {
                CurBar.SetActive(false);
            }
            else
            {
                for (int i = 0; i < images.Count; i++)
                {
                    BarsItemlist.Refresh(i, images[i], OnBar);
                }

                CurBar.SetActive(true);

                // 移动位置
                float iconWidth = CurBar.GetComponent<RectTransform>().sizeDelta.x;
                // Moves CurBar iconWidth times (count - 1) to the left. For example, width 20 with
                // 4 images gives x = -60.
                CurBar.transform.localPosition = new Vector3(-iconWidth * (images.Count - 1),
                    CurBar.transform.localPosition.y, CurBar.transform.localPosition.z);
            }

            ContentItemlist.transform.localScale = Vector3.one;
        }

        private void OnImage(string data, GameObject goItem)
        {
            Image image = goItem.GetComponent<Image>();
            ShowIcon(image, data);
        }

        private void OnBar(string data, GameObject goItem)
        {
            _barObjs.Add(goItem);
        }

        private async void ShowIcon(Image image, string imageName)
        {
            // The image is enabled only once its texture has arrived.
            Texture2D texture2D = await ImageCacheService.Instance.LoadTexture2DFromServer(imageName);
            image.enabled = true;
            UnityUtils.ChangeImageSprite(image, texture2D);
        }

        public void MoveToIndex(int index)
        {
            // Any index past the last page wraps to the first page.
            if (index >= _listPageValue.Count)
            {
                index = 0;
            }

            _targetPos = _listPageValue[index];
            _nowindex = index;
            _isDrag = false;
            // Requires a bar at the target index, which means InitImage must have run with at
            // least two images and produced one bar per page.
            CurBar.transform.DOMove(_barObjs[_nowindex].transform.position, 0.3f);

            if (OnDragIndexCallBack != null)
            {
                OnDragIndexCallBack(_nowindex);
            }
        }

        void Update()
        {
            if (ScrollRect == null)
                return;
            if (!_isDrag)
            {
                // Each frame closes Time.deltaTime * Smooting of the remaining gap. For example,
                // at 60 fps with Smooting 5 that is about 8% per frame.
                ScrollRect.horizontalNormalizedPosition = Mathf.Lerp(ScrollRect.horizontalNormalizedPosition,
                    _targetPos, Time.deltaTime * Smooting);
            }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _isDrag = true;
            // Autoplay pauses while dragging and resumes in OnEndDrag.
            if (_timer != null)
                _timer.Stop();
            _beginDragPos = ScrollRect.horizontalNormalizedPosition;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            _isDrag = false;
            _endDragPos = ScrollRect.horizontalNormalizedPosition;
            // Pushes the release point by _sensitivity in the drag direction; a release that did
            // not move counts as leftward. For example, with pages at 0, 1/3, 2/3 and 1, a drag
            // from 0 to 0.1 becomes 0.25 and snaps to 1/3 instead of falling back to 0.
            _endDragPos = _endDragPos > _beginDragPos ? _endDragPos + _sensitivity : _endDragPos - _sensitivity;
            int index = 0;
            var offset = Mathf.Abs(_listPageValue[index] - _endDragPos);

            // The nearest page wins. On a tie the lower index is kept, because only a strictly
            // smaller distance replaces it.
            for (int i = 1; i < _listPageValue.Count; i++)
            {
                float offsetTmp = Mathf.Abs(_endDragPos - _listPageValue[i]);
                if (offsetTmp < offset)
                {
                    index = i;
                    offset = offsetTmp;
                }
            }

            _targetPos = _listPageValue[index];
            _nowindex = index;
            if (_barObjs.Count > _nowindex)
                CurBar.transform.DOMove(_barObjs[_nowindex].transform.position, 0.3f);
            if (_timer != null)
                _timer.Play();
            if (OnDragIndexCallBack != null)
            {
                OnDragIndexCallBack(_nowindex);
            }
        }

        public bool IsAutoPlay;
        private Texture2D _defualtTexture;
    }
}
