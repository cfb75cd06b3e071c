/*
 * Shows one comment in a list and handles liking it. A click on the like object calls SetLike, and
 * only if that succeeds re-reads the like state and count into the view model. IsLoveChanged then
 * swaps the two like icons and recolours the count. The result is forwarded as well: place
 * comments publish an AsyncLike_Send carrying a CommentData copy, and path comments publish a
 * RefreshCommentLikeEvent. SetViewModel binds the view model and then loads the user icon
 * asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

using System;
using FensaBex.Common;
using uFrame.Kernel;
using UniRx;
using UnityEngine.UI;


namespace TaldeTec
{
    public class PublicCommentItemView : PublicCommentItemViewBase
    {
        [SerializeField]
        private Color _likeColor;
        [SerializeField]
        private Color _unLikeColor;
        [SerializeField]
        private Image _userIcon;
        [SerializeField]
        private GameObject _loveOnClickGo;
        [SerializeField]
        private GameObject[] _isLoveGos;

        private PlaceService _placeService;

        private void Awake()
        {
            _placeService = uFrameKernel.Container.Resolve<PlaceService>();
            // The handler is registered once in Awake, and the comment id is read from
            // PublicCommentItem only when the click happens.
            EventTriggerListener.Get(_loveOnClickGo).OnClick += async o =>
            {
                var result = await _placeService.SetLike(PointStateType.Commnents, PublicCommentItem.CommentId);
                // A failed SetLike leaves both the like state and the count as they were.
                if (!result.Success) return;

                var vm = PublicCommentItem;

                vm.IsLove = await _placeService.GetLike(PointStateType.Commnents, PublicCommentItem.CommentId);
                var loveNum = await _placeService.GetLikeNums(PointStateType.Commnents, PublicCommentItem.CommentId);
                // Counts above 999 show as "999+": 1200 shows "999+" and 42 shows "42". The raw
                // number still goes into the published event below.
                PublicCommentItem.LoveNum = loveNum > 999 ? "999+" : loveNum + "";

                //点赞数返回给打卡界面投影

                if (PublicCommentItem.CommentType == (int) CommentType.PlaceComment)
                {
                    // The event carries the fresh count and like state along with the comment's
                    // identity and content, so listeners can rebuild their own copy of this
                    // comment.
                    MessageBrokerExtensions.Singer.PublishEvent(new AsyncLike_Send
                    {
                        PlaceCommentData = new CommentData
                        {
                            Id = PublicCommentItem.CommentId,
                            UserId = PublicCommentItem.UserId,
                            Name = PublicCommentItem.UserName,
                            Image = PublicCommentItem.UserIcon,
                            Content = PublicCommentItem.Content,
                            LikeNums = loveNum,
                            isLike = PublicCommentItem.IsLove,
                            DateTime = PublicCommentItem.DateTime
                        }
                    });
                }
                else if (PublicCommentItem.CommentType == (int) CommentType.PathComment)
                {
                    // For path comments the whole item view model is passed on instead of a copy.
                    Publish(new RefreshCommentLikeEvent()
                    {
                        CommentItem = PublicCommentItem
                    });
                }
            };
        }

        public async void SetViewModel(PublicCommentItemViewModel vm)
        {
            this.ViewModelObject = vm;
            var image = _userIcon;
            // The view model is assigned before the icon is awaited, so nothing else in the item
            // waits on the image download.
            image.ChangeImageSprite(await ImageCacheService.Instance.GetUserIcon(vm.UserId));
        }

        public override void IsLoveChanged(bool arg1)
        {
            base.IsLoveChanged(arg1);
            // _isLoveGos needs at least two entries: index 0 shows when liked and index 1 when
            // not. They are hidden by zero scale, not by deactivation.
            _isLoveGos[0].transform.localScale = arg1 ? Vector3.one : Vector3.zero;
            _isLoveGos[1].transform.localScale = !arg1 ? Vector3.one : Vector3.zero;

            if (_LoveNumInput != null)
            {
                _LoveNumInput.color = arg1 ? _likeColor : _unLikeColor;
            }
        }
    }
}
