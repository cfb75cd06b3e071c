/*
 * Shows one place card with a name, an icon, like and comment counts, and a liked or unliked
 * marker. SetViewModle fills the card and stores the view model that every click handler reads, so
 * it must run before any click. Tapping the card opens the place detail, and tapping the comment
 * count opens the comments. Tapping the like count sets the like on the server and publishes
 * refresh events, and count-update broadcasts make the card reload its numbers.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class ScenicSpotPlaceItemView : uFrameComponent
    {
        [SerializeField] private Image _placeIcon;
        [SerializeField] private Text _placeName;
        [SerializeField] private Text _loveCount;
        [SerializeField] private Text _commentCount;
        [SerializeField] private GameObject _loveGo;
        [SerializeField] private GameObject _unLoveGo;
        private ScenicSpotPlaceViewModel _placeViewModel;

        public void Awake()
        {
            EventTriggerListener.Get(gameObject).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<PlaceDetailGui>(_placeViewModel.PlaceId);
            };
            // This subscription is disposed with the component; every
            // card refreshes on any place-type count update, not only its own.
            MessageBrokerExtensions.Singer.ReceiveEvent<UpdateNumsEvent_Send>().Subscribe(x=>
            {
                if (x.CommentType == CommentType.Place)
                {
                    RefreshLikeAndCommentSum();
                }
            }).AddTo(this);
            EventTriggerListener.Get(_loveCount.gameObject).OnClick += async o =>
            {
                // The like result is awaited first, so the single-place event carries the server's
                // returned like state. The broadcast then makes every card reload, and the
                // recommend event re-queries the scenic list.
                AbpRestResult<bool> isLike = await PlaceService.Instance.SetLike(PointStateType.Place, _placeViewModel.PlaceId);
                MessageBrokerExtensions.Singer.PublishEvent(new UpdateNumsEvent_Send() {CommentType = CommentType.Place});
                this.Publish(new RefreshRecommendPlaceEvent());
                this.Publish(new RefreshSinglePlaceEvent() {PlaceId = _placeViewModel.PlaceId, IsLove = isLike.Result});
            };
            EventTriggerListener.Get(_commentCount.gameObject).OnClick += o =>
            {
                GuiManager.Instance.Open<CommentsGui>(CommentType.Place, PointStateType.Place, _placeViewModel.PlaceId);
            };
        }

        public async void SetViewModle(ScenicSpotPlaceViewModel vm)
        {
            _placeViewModel = vm;
            _placeName.text = vm.PlaceName;
            _loveCount.text = vm.LoveCount.ToString();
            _commentCount.text = vm.CommentCount.ToString();
            // Scaling to zero hides a marker while leaving it active; exactly one of the two
            // markers is shown.
            _loveGo.transform.localScale = vm.IsLove ? Vector3.one : Vector3.zero;
            _unLoveGo.transform.localScale = !vm.IsLove ? Vector3.one : Vector3.zero;
            // A null or empty icon name skips the load, and the card keeps whatever sprite it
            // already has.
            if (!string.IsNullOrEmpty(vm.IconName))
            {
                var placeIcon = _placeIcon;
                placeIcon.ChangeImageSprite(await ImageCacheService.Instance.LoadTexture2DFromServer(vm.IconName));
            }
        }

        private async void RefreshLikeAndCommentSum()
        {
            // The comment count is always reloaded, but the like state is only fetched when the
            // user is logged in; otherwise the card shows unliked. The like count text is not
            // touched here.
            int nums = await PlaceService.Instance.GetCommentNums(CommentType.Place, _placeViewModel.PlaceId);
            _commentCount.text = nums.ToString();
            bool isLove = false;
            if (UserService.Instance.IsLogin())
            {
                isLove = await PlaceService.Instance.GetLike(PointStateType.Place, _placeViewModel.PlaceId);
            }
            _loveGo.transform.localScale = isLove ? Vector3.one : Vector3.zero;
            _unLoveGo.transform.localScale = !isLove ? Vector3.one : Vector3.zero;
        }
    }
}
