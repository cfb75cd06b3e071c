/*
 * Shows one place's comments as a paged, growing list and keeps the comment count label and panel
 * height in step with it. _comments is the shared store: OnEnable creates it, InitData clears it
 * and loads page one, and later pages and newly posted comments are added to it. Each time
 * ItemList draws a row, OnComments reads the comment at that index. Bind subscribes to
 * message-broker events for loading more, inserting a new comment, like changes and count changes.
 * The subscriptions are disposed along with this component. OnEnable must run before InitData or
 * any event handler, because each of them uses _comments.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using Newtonsoft.Json;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PDCommentsItem : PDCommentsItemBase
    {
        [SerializeField] private ItemList _itemList;
        [SerializeField] private Text _commentNums;
        [SerializeField] private GameObject _nullGo;

        private int placeId;

        private int page = 1;
        private int nums = 20;
        private List<CommentData> _comments;
        private PlaceService PlaceService;
        private int maxNums;
        private CompositeDisposable _subscriptions = new CompositeDisposable();
        
        public void OnEnable()
        {
            Init();
        }

        public void OnDisable()
        {
            _itemList.Reset();
            _commentNums.text = string.Empty;
            _comments.Clear();
        }

        public void Init()
        {
            page = 1;
            _comments = new List<CommentData>();
        }

        public override void Bind(ViewBase view)
        {
            base.Bind(view);
            _subscriptions.Clear();
            _subscriptions.AddTo(this);

            // Loads the next page, then publishes the receive event so the sender knows loading
            // has finished. The lambda is async, so the subscriber does not wait for it.
            MessageBrokerExtensions.Singer.ReceiveEvent<RefreshCommentEvent_Send>().Subscribe(async x => { await RefreshComment(); MessageBrokerExtensions.Singer.PublishEvent(new RefreshCommentEvent_Receive()); }).AddTo(_subscriptions);

            MessageBrokerExtensions.Singer.ReceiveEvent<PlaceCommentEvent_Revice>().Subscribe(x =>
            {
                // The new comment goes to the front, so every index shifts by one and all rows are
                // redrawn from index 0.
                _comments.Insert(0, x.PlaceCommentData);               
                for (int i = 0; i < _comments.Count; i++)
                {
                    _itemList.Refresh<int>(i, i, OnComments);
                }
                
                var height = transform.GetComponent<RectTransform>().sizeDelta;
                var v = new Vector2(height.x, GetHeight());
                transform.GetComponent<RectTransform>().DOSizeDelta(v, 0.5f);
                // Scale one shows the empty-state object and scale zero hides it, so it is visible
                // only when there are no comments.
                _nullGo.transform.localScale = _comments.Count == 0 ? Vector3.one : Vector3.zero;
            }).AddTo(_subscriptions);

            MessageBrokerExtensions.Singer.ReceiveEvent<AsyncLike_Send>().Subscribe(RefreshLike).AddTo(_subscriptions);

            MessageBrokerExtensions.Singer.ReceiveEvent<UpdateNumsEvent_Send>().Subscribe(async x =>
            {
                if (x.CommentType == CommentType.Place)
                {
                    await UpdateCommentNums();
                }
            }).AddTo(_subscriptions);
        }


        /// <summary>
        /// This is async void, so callers cannot await it. The comment list is rebuilt from page
        /// one before the height is computed, so GetHeight sees the new count.
        /// </summary>
        public async void InitData(PlaceService PlaceService, int placeId)
        {
            page = 1;
            _comments.Clear();
            this.PlaceService = PlaceService;
            this.placeId = placeId;
            await UpdateComment(this.page);
            var height = transform.GetComponent<RectTransform>().sizeDelta;
            var v = new Vector2(height.x, GetHeight());
            transform.GetComponent<RectTransform>().DOSizeDelta(v, 0.5f);
            await UpdateCommentNums();
        }

        public float GetHeight()
        {
            // The height grows linearly with the count and has a floor of 411. For example, 3
            // comments give 3*297.1+88 = 979.3, while 1 comment gives 385.1, which is raised to
            // 411.
            float height = _comments.Count * 297.1f + 88;
            return height < 411 ? 411 : height;
        }

        private async Task RefreshComment()
        {
            await UpdateCommentNums();
            // A further page is fetched only while the total is larger than what has been loaded.
            // For example, with maxNums 45 and page 2 (40 loaded), page 3 is fetched; after that
            // 45 > 60 is false and nothing more loads. The panel is resized either way.
            if (maxNums > page * nums)
            {
                page++;
                await UpdateComment(page);
            }
            var height = transform.GetComponent<RectTransform>().sizeDelta;
            var v = new Vector2(height.x, GetHeight());
            transform.GetComponent<RectTransform>().DOSizeDelta(v, 0.5f);
        }

        /// <summary>
        /// Looks for the drawn row whose comment Id matches the liked comment and redraws only that
        /// row, stopping at the first match.
        /// </summary>
        private void RefreshLike(AsyncLike_Send data)
        {
            if (_itemList != null)
            {
                List<GameObject> l = _itemList.GetItemList();
                for (int i = 0; i < l.Count; i++)
                {
                    if (l[i].transform.GetComponent<CommentsItemInfo>().comment.Id == data.PlaceCommentData.Id)
                    {
                        l[i].transform.GetComponent<CommentsItemInfo>().OnComments(data.PlaceCommentData, false);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The stored maxNums is what RefreshComment's paging check uses, so this call must finish
        /// before that comparison.
        /// </summary>
        private async Task<int> UpdateCommentNums()
        {
            maxNums = await PlaceService.GetCommentNums(CommentType.Place, placeId);
            _commentNums.text = string.Format("这里有<color=#C96522>{0}</color>个便签", maxNums);
            return maxNums;
        }

        /// <summary>
        /// Fetches one page of nums items and appends it, so earlier pages stay in _comments, and
        /// then redraws every row. If the result is null, nothing is appended, but the rows are
        /// still redrawn and the empty-state check still runs.
        /// </summary>
        private async Task<List<CommentData>> UpdateComment(int page)
        {
            _itemList.Reset();

            List<CommentDto> commentDtos = await PlaceService.GetCommentsPage(CommentType.Place, placeId, page, nums);

            List<CommentData> tempCommentDatas = new List<CommentData>();

            if (commentDtos != null)
            {
                for (int i = 0; i < commentDtos.Count; i++)
                {
                    CommentData commentData = new CommentData();
                    commentData.Id = commentDtos[i].Id;
                    commentData.Name = commentDtos[i].UserName;
                    commentData.UserId = commentDtos[i].UserId;
                    // When IconName is null or empty, Image keeps whatever value CommentData
                    // starts with.
                    if (!string.IsNullOrEmpty(commentDtos[i].IconName))
                    {
                        commentData.Image = commentDtos[i].IconName;
                    }
                    commentData.Content = commentDtos[i].Content;
                    commentData.DateTime = commentDtos[i].DateTime;
                    commentData.LikeNums = commentDtos[i].LikeNums;
                    commentData.isLike = commentDtos[i].IsLike;
                    tempCommentDatas.Add(commentData);
                }
            }
            _comments.AddRange(tempCommentDatas);
            for (int i = 0; i < _comments.Count; i++)
            {
                _itemList.Refresh<int>(i, i, OnComments);
            }

            _nullGo.transform.localScale = _comments.Count == 0 ? Vector3.one : Vector3.zero;
            return _comments;
        }
        /// <summary>
        /// CommentsItemInfo is added once per row object. InitUI therefore runs only the first
        /// time, with the index the row had then, while OnComments runs on every redraw with the
        /// current comment.
        /// </summary>
        private void OnComments(int index, GameObject obj)
        {
            obj.gameObject.SetActive(true);
            CommentsItemInfo commentsItemInfo = obj.GetComponent<CommentsItemInfo>();
            if (commentsItemInfo == null)
            {
                commentsItemInfo = obj.AddComponent<CommentsItemInfo>();
                commentsItemInfo.InitUI(PlaceService, index, obj);
            }
            commentsItemInfo.OnComments(_comments[index], false);
        }
    }
}
