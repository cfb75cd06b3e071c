/*
 * Backs the place detail panel and repeats the comments panel's pattern: Setup subscribes to
 * SendPlaceDetailInfoEvent_Send and sends each comment through AddComment, while the like button
 * calls the service and publishes refresh events. The comment button opens CommentsGui for this
 * place, and the position button opens the point view, closes a set of panels and reopens the main
 * footer. Several buttons (back, explore, intro, audio) only run the base handler. The viewModel
 * field, set at initialization, is what AddComment clears, so initialization has to come before
 * the first comment event.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FensaBex.Common;
using TaldeTec.SimpleClasses;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using UniRx;

namespace TaldeTec
{
    public partial class PlaceDetailInfoController : PlaceDetailInfoControllerBase
    {
        /// <summary>
        /// Only injection sets this field; unlike the comments controller, it is not resolved from
        /// the container at initialization.
        /// </summary>
        [Inject] public PlaceService PlaceService;

        //默认无参构造
        public PlaceDetailInfoController()
        { }

        public override void InitializePlaceDetailInfo(PlaceDetailInfoViewModel viewModel)
        {
            //初始化
            base.InitializePlaceDetailInfo(viewModel);
            // Stored because AddComment, called from a broker event, has no view model argument of
            // its own.
            this.viewModel = viewModel;
        }

        List<PlaceCommentsItemViewModel> _models;
        
        public override void Setup()
        {
            base.Setup();
            MessageBrokerExtensions.Singer.ReceiveEvent<SendPlaceDetailInfoEvent_Send>().Subscribe(p =>
            {
                // Posts to the event's PlaceId, which may differ from the place shown in this view
                // model.
                AddComment(p.PlaceId, p.Comment);
            });
        }

        PlaceDetailInfoViewModel viewModel;
        
        public override void LikeBtn(PlaceDetailInfoViewModel viewModel)
        {
            base.LikeBtn(viewModel);
            AddLike(viewModel);
        }

        public override void BackBtn(PlaceDetailInfoViewModel viewModel)
        {
            base.BackBtn(viewModel);
        }

        public override void CommentBtn(PlaceDetailInfoViewModel viewModel)
        {
            base.CommentBtn(viewModel);

            // Opens the comment editor with a comment type of Place, a like-target type of Place
            // and this place's id.
            GuiManager.Instance.Open<CommentsGui>(CommentType.Place,PointStateType.Place,viewModel.PlaceId);
        }

        public override void ExploreBtn(PlaceDetailInfoViewModel viewModel)
        {
            base.ExploreBtn(viewModel);
        }

        public override void AllIntroBtn(PlaceDetailInfoViewModel viewModel)
        {
            base.AllIntroBtn(viewModel);
        }

        public override void AudioBtn(PlaceDetailInfoViewModel viewModel)
        {
            base.AudioBtn(viewModel);
        }

        public override void PosBtn(PlaceDetailInfoViewModel viewModel)
        {
            base.PosBtn(viewModel);

            // Opens the point view with back support before closing the six panels by name.
            GuiManager.Instance.OpenBack<OnlyPointInfoGui>(2, viewModel.PlaceId);
            GuiManager.Instance.Close("PlaceDetailGui");
            GuiManager.Instance.Close("PlaceCommentsGui");
            GuiManager.Instance.Close("AFullingShotGui");
            GuiManager.Instance.Close("ScenicAtlasGui");
            GuiManager.Instance.Close("AtlasDetailGui");
            GuiManager.Instance.Close("ScenicSpotAllPlaceGui");
            // Reopens the footer on its Main panel after the panels above are closed.
            Publish(new OpenMainFooterPanelEvent(){PanelType = FooterPanelType.Main});
        }

        public override void PlaceIdChange(PlaceDetailInfoViewModel viewModel)
        {
            base.PlaceIdChange(viewModel);
            InitDataAsync(viewModel);
        }

        private async void InitDataAsync(PlaceDetailInfoViewModel viewModel)
        {
        }

        /// <summary>
        /// Likes by the view model's PlaceId, so it does not depend on a cached place lookup.
        /// </summary>
        private async void AddLike(PlaceDetailInfoViewModel viewModel)
        {
            var res = await PlaceService.SetLike(PointStateType.Place, viewModel.PlaceId);
            MessageBrokerExtensions.Singer.PublishEvent(new UpdateNumsEvent_Send() { CommentType = CommentType.Place });
            Publish(new RefreshRecommendPlaceEvent());
            //判断图标
            Publish(new RefreshSinglePlaceEvent(){PlaceId = viewModel.PlaceId,IsLove = res.Result});
        }

        private async void AddComment(int placeId, string comment)
        {
            // Whitespace-only text shows the empty-content hint and sends nothing.
            if (!string.IsNullOrEmpty(comment.Trim()))
            {
                // Counts the untrimmed length, so surrounding spaces count toward the
                // 100-character limit.
                if (comment.Length > 100)
                {
                    Publish(new ShowHintCommand("评论字数最多100个字"));
                    return;
                }

                CommentDto _commentDto = new CommentDto();
                _commentDto.CommentType = CommentType.Place;
                _commentDto.TypeId = placeId;
                _commentDto.Content = comment;
                var userInfoDom = await PlaceService.SetPlaceComment(_commentDto);
                //当前用户登录，其信息存在
                if (userInfoDom != null)
                {
                    // From here on the server's copy is used, including its Id, which is also
                    // copied into the display data.
                    _commentDto = userInfoDom;
                    CommentData _placeCommentDto = new CommentData();
                    _placeCommentDto.Id = _commentDto.Id;
                    _placeCommentDto.Name = _commentDto.UserName;
                    _placeCommentDto.UserId = _commentDto.UserId;
                    // Image keeps CommentData's default when the returned icon name is empty.
                    if (!string.IsNullOrEmpty(_commentDto.IconName))
                    {
                        _placeCommentDto.Image = _commentDto.IconName;
                    }

                    _placeCommentDto.Content = _commentDto.Content;
                    _placeCommentDto.LikeNums = _commentDto.LikeNums;
                    _placeCommentDto.isLike = _commentDto.IsLike;
                    _placeCommentDto.DateTime = _commentDto.DateTime;
                    // Broadcasts the new comment and then a Place count update; this path shows no
                    // success hint and only clears the input.
                    MessageBrokerExtensions.Singer.PublishEvent(new PlaceCommentEvent_Revice() { PlaceCommentData = _placeCommentDto });
                    MessageBrokerExtensions.Singer.PublishEvent(new UpdateNumsEvent_Send() { CommentType = CommentType.Place });
                    viewModel.Comment = string.Empty;
                }
                ///当前用户不存在，未登录
                else
                {
                    // A null result still clears the input, then shows a login hint and opens
                    // LoginGui.
                    viewModel.Comment = string.Empty;
                    Publish(new ShowHintCommand("请先登录您的账号"));
                    GuiManager.Instance.Open<LoginGui>();
                }
            }
            else
            {
                Publish(new ShowHintCommand("发送内容不能为空"));
            }
        }

        /// <summary>
        /// Asks the service for the like state of the comment with this id, using the comment like
        /// type, and returns that bool.
        /// </summary>
        private async Task<bool> GetIsLike(int id)
        {
            bool res = await PlaceService.GetLike(PointStateType.Commnents, id);
            return res;
        }
    }
}
