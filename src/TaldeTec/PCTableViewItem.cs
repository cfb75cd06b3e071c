/*
 * Drives a scrolling list of a place's comments. InitData stores the service and place id, fetches
 * the comments into _comments, then builds or reloads the TableView. Bind subscribes to
 * new-comment events, which put the comment at the front of the same list and reload the view. The
 * TableView asks for rows by index through OnComments, so _comments is the state every row reads,
 * and its Count must match the count the view was given. InitData must run before any row is
 * requested, because OnComments hands PlaceService to each new row.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FensaBex.Common;
using UniRx;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    public class PCTableViewItem : PCTableViewItemBase
    {
        private PlaceService PlaceService;
        private int placeId;

        private int commentNums;
        private int likeNums;

        private TableView tableView;

        private IDisposable commentSubscription;

        /// <summary>
        /// Backing list for every row: live comments go in at index 0, ahead of the fetched ones,
        /// which keep the order the service returned.
        /// </summary>
        private List<CommentData> _comments { get; set; }

        public PCTableViewItem()
        {
        }

        public override void Awake()
        {
            base.Awake();
            _comments = new List<CommentData>();
        }


        public void OnEnable()
        {
        }

        public override void Bind(uFrame.MVVM.Views.ViewBase view)
        {
            base.Bind(view);
            // Disposing the earlier subscription keeps a repeated Bind from inserting each
            // incoming comment twice.
            if (commentSubscription != null)
            {
                commentSubscription.Dispose();
            }

            commentSubscription = MessageBrokerExtensions.Singer.ReceiveEvent<PlaceCommentEvent_Revice>().Subscribe(x =>
            {
                _comments.Insert(0, x.PlaceCommentData);
                UpdateComment();
            }).AddTo(this);
        }


        public async void InitData(PlaceService PlaceService, int placeId)
        {
            this.PlaceService = PlaceService;
            this.placeId = placeId;
            await UpdateCommentInfo();
            UpdateComment();
        }


        /// <summary>
        /// Clears first, so the list holds only the latest fetch, and a null result leaves it
        /// empty. It returns the same _comments instance rather than a copy.
        /// </summary>
        private async Task<List<CommentData>> UpdateCommentInfo()
        {
            _comments.Clear();
            List<CommentDto> commentList = await PlaceService.GetPlaceComments(CommentType.Place, placeId);


            var commentDatas = new List<CommentData>();
            if (commentList != null)
                for (int i = 0; i < commentList.Count; i++)
                {
                    var commentData = new CommentData();
                    commentData.Id = commentList[i].Id;
                    commentData.Name = commentList[i].UserName;
                    commentData.UserId = commentList[i].UserId;
                    // Image stays null when the icon name is null or empty.
                    if (!string.IsNullOrEmpty(commentList[i].IconName))
                    {
                        commentData.Image = commentList[i].IconName;
                    }

                    commentData.Content = commentList[i].Content;
                    commentData.DateTime = commentList[i].DateTime;
                    commentData.LikeNums = commentList[i].LikeNums;
                    commentData.isLike = commentList[i].IsLike;
                    commentDatas.Add(commentData);
                }

            _comments.AddRange(commentDatas);

            return _comments;
        }


        private void UpdateComment()
        {
            // On the first call it finds the TableView on this object, hooks the row callback and
            // sizes the list. Later calls only reload with the new count, so the callback is added
            // just once.
            if (tableView == null)
            {
                tableView = transform.GetComponent<TableView>();
                tableView.SetItemCallBack += OnComments;
                tableView.InitList(_comments.Count);
            }
            else
            {
                tableView.ReLoad(_comments.Count, true, true);
            }
        }

        private void OnComments(GameObject obj, int index)
        {
            CommentsItemInfo _commentsItemInfo = obj.GetComponent<CommentsItemInfo>();
            // A row object that already has the component skips InitUI, so the index passed to
            // InitUI is the one from its first use. The comment data is still refreshed from the
            // current index on every call.
            if (_commentsItemInfo == null)
            {
                _commentsItemInfo = obj.AddComponent<CommentsItemInfo>();
                _commentsItemInfo.InitUI(PlaceService, index, obj);
            }

            _commentsItemInfo.OnComments(_comments[index], true);
        }


        private void CompleteUpdateComments()
        {
            MessageBrokerExtensions.Singer.PublishEvent(new RefreshCommentEvent_Receive());
        }
    }
}
