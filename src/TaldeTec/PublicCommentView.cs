/*
 * Shows a comment list in a TableView and passes changes to its owner through callbacks. When
 * IsRefreshView becomes true, it shows or hides the empty-list placeholder. It then builds the
 * table on first use, hooking row setup and scrolling, or reloads it with the new count, and
 * clears IsLoadMore. Scroll moves, comment-count changes and new-comment flags go to their
 * callbacks only when those are set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using System;
using FensaBex.Common;
using UniRx;
using UnityEngine.Events;


namespace TaldeTec
{
    public class PublicCommentView : PublicCommentViewBase
    {
        [SerializeField]
        private Color _likeColor;
        [SerializeField]
        private Color _unLikeColor;
        [SerializeField]
        private GameObject _commentViewGo;
        [SerializeField]
        private GameObject _nullGo;

        private TableView _commentView;

        public Action<Vector2> UpdateScroll; //下拉加载更多评论回调
        public Action<string> UpdateCommentNum; //更新评论数目回调
        public Action<CommentType> AddNewCommentCallback; //添加新评论回调

        public override void IsRefreshViewChanged(bool arg1)
        {
            base.IsRefreshViewChanged(arg1);
            if (arg1)
            {
                var num = PublicComment.CommentItems.Count;
                _nullGo.transform.localScale = num == 0 ? Vector3.one : Vector3.zero;

                // The table is wired only on the first refresh, so later refreshes do not stack
                // duplicate row or scroll handlers.
                if (_commentView == null)
                {
                    _commentView = _commentViewGo.GetComponent<TableView>();
                    _commentView.SetItemCallBack += CommentItem;
                    _commentView.InitList(num);
                    _commentView.scrollRect.onValueChanged.AddListener(UpdateContent);
                }
                else
                {
                    // The second argument is false when this refresh comes from loading more
                    // comments and true otherwise.
                    _commentView.ReLoad(num, !PublicComment.IsLoadMore, true);
                }

                // Reset here, so the next refresh counts as a full reload unless IsLoadMore is set
                // again.
                PublicComment.IsLoadMore = false;
            }
        }

        private void CommentItem(GameObject go, int index)
        {
            var item = go.GetComponent<PublicCommentItemView>();
            // The index stays within CommentItems because the row count given to InitList or
            // ReLoad is that list's Count.
            item.SetViewModel(PublicComment.CommentItems[index]);
        }

        private void UpdateContent(Vector2 pos)
        {
            if (UpdateScroll == null) return;
            UpdateScroll(pos);
        }

        public override void CommentNumChanged(string arg1)
        {
            base.CommentNumChanged(arg1);
            if (UpdateCommentNum == null) return;
            UpdateCommentNum(arg1);
        }

        public override void IsLoveChanged(bool arg1)
        {
            base.IsLoveChanged(arg1);
            if (_LikeNumInput != null)
            {
                _LikeNumInput.color = arg1 ? _likeColor : _unLikeColor;
            }
        }

        public override void IsAddNewCommentChanged(bool arg1)
        {
            base.IsAddNewCommentChanged(arg1);

            if (arg1)
            {
                if(AddNewCommentCallback == null)return;
                // The stored integer CommentType is cast back to the enum for the callback.
                AddNewCommentCallback((CommentType)PublicComment.CommentType);
            }
        }
    }
}
