/*
 * Backs a place-comments panel: Setup subscribes to a shared message-broker event carrying a place
 * id and comment text, and AddComment checks that text, posts it through PlaceService, then
 * republishes the stored comment so listeners can show it and update counts. The like and position
 * buttons run the base handler first, then call the service or GuiManager. The viewModel field is
 * set in InitializePlaceCommentsInfo and read by AddComment, which clears its Comment, so
 * initialization has to happen before the first comment event arrives. The async void helpers run
 * without being awaited, so each handler returns before its service call finishes.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec.SimpleClasses;
using UniRx;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;

namespace TaldeTec
{
    public partial class PlaceCommentsInfoController : PlaceCommentsInfoControllerBase
    {
        //默认无参构造
        public PlaceCommentsInfoController()
        { }

        [Inject] private PlaceService PlaceService;
        public override void InitializePlaceCommentsInfo(PlaceCommentsInfoViewModel viewModel)
        {
            //初始化
            base.InitializePlaceCommentsInfo(viewModel);
            // Kept because AddComment is reached from a broker event that carries no view model,
            // yet still has to clear the input field.
            this.viewModel = viewModel;
            // Resolves the service straight from the kernel container, so PlaceService is set at
            // initialization whether or not injection has filled it, replacing any injected
            // instance.
            this.PlaceService = uFrameKernel.Container.Resolve<PlaceService>();
        }

        List<PlaceCommentsItemViewModel> _models;

        private PlaceDto _placeDto;
        
        public override void Setup()
        {
            base.Setup();
            // AddComment gets the event's own PlaceId, not the view model's, so the comment goes
            // to whichever place the sender names.
            MessageBrokerExtensions.Singer.ReceiveEvent<SendPlaceCommentEvent_Send>().Subscribe(p =>
            {
                AddComment(p.PlaceId, p.Comment);
            });
        }

        PlaceCommentsInfoViewModel viewModel;

        public override void PlaceIdChange(PlaceCommentsInfoViewModel viewModel)
        {
            base.PlaceIdChange(viewModel);

            // Not awaited: PlaceIdChange returns while the place lookup is still pending.
            InitDataAsync(viewModel);
        }

        /// <summary>
        /// Caches the place; until this await finishes, or when the lookup returns null,
        /// _placeDto stays null or keeps the previous place.
        /// </summary>
        private async void InitDataAsync(PlaceCommentsInfoViewModel viewModel)
        {
            _placeDto = await PlaceService.GetPlacesByPlaceId(viewModel.PlaceId,false);

            if (_placeDto == null)
            {
                return;
            }
        }

        public override void LikeBtn(PlaceCommentsInfoViewModel viewModel)
        {
            base.LikeBtn(viewModel);

            AddLike(viewModel);
        }

        public override void PosBtn(PlaceCommentsInfoViewModel viewModel)
        {
            base.PosBtn(viewModel);

            // Opens the point-info view for this place, then hides the footer and closes the three
            // panels by their registered names.
            GuiManager.Instance.OpenBack<OnlyPointInfoGui>(2, viewModel.PlaceId, true);
            Publish(new CloseMainFooterPanelEvent());
            GuiManager.Instance.Close("PlaceDetailGui");
            GuiManager.Instance.Close("PlaceCommentsGui");
            GuiManager.Instance.Close("ScenicSpotAllPlaceGui");
        }

        /// <summary>
        /// Likes by the view model's PlaceId, then refreshes like counts, the recommended list and
        /// the single place's like icon from the returned state.
        /// </summary>
        private async void AddLike(PlaceCommentsInfoViewModel viewModel)
        {
            var res = await PlaceService.SetLike(PointStateType.Place, viewModel.PlaceId);
            // The count update goes through the broker singleton, while the two refresh events go
            // through the controller's Publish, so listeners must subscribe on the matching
            // channel.
            MessageBrokerExtensions.Singer.PublishEvent(new UpdateNumsEvent_Send() { CommentType = CommentType.Place });
            Publish(new RefreshRecommendPlaceEvent());
            Publish(new RefreshSinglePlaceEvent(){PlaceId = viewModel.PlaceId,IsLove = res.Result});
        }

        private async void AddComment(int placeId, string comment)
        {
            // Trim is used only for the emptiness test; whitespace-only input such as "   " falls
            // to the else branch and only shows a hint.
            if (!string.IsNullOrEmpty(comment.Trim()))
            {
                // Length is counted on the untrimmed text: 100 characters pass, while 98 letters
                // plus 3 trailing spaces (101) are rejected and nothing is sent.
                if (comment.Length > 100)
                {
                    Publish(new ShowHintCommand("评论字数最多100个字"));
                    return;
                }
                
                CommentDto _commentDto = new CommentDto();
                _commentDto.CommentType = CommentType.Place;
                _commentDto.TypeId = placeId;
                _commentDto.Content = comment;
                // When the result is not null, the returned dto replaces the one sent and supplies
                // the user, icon, time and like fields for display.
                var userInfoDom = await PlaceService.SetPlaceComment(_commentDto);
                //当前用户登录，其信息存在
                if (userInfoDom != null)
                {
                    _commentDto = userInfoDom;
                    CommentData _placeCommentDto = new CommentData();
                    _placeCommentDto.Name = _commentDto.UserName;
                    _placeCommentDto.UserId = _commentDto.UserId;
                    // With no icon name, Image is left at CommentData's default.
                    if (!string.IsNullOrEmpty(_commentDto.IconName))
                    {
                        _placeCommentDto.Image = _commentDto.IconName;
                    }

                    _placeCommentDto.Content = _commentDto.Content;
                    _placeCommentDto.DateTime = _commentDto.DateTime;
                    _placeCommentDto.LikeNums = _commentDto.LikeNums;
                    _placeCommentDto.isLike = _commentDto.IsLike;
                    MessageBrokerExtensions.Singer.PublishEvent(new PlaceCommentEvent_Revice() { PlaceCommentData = _placeCommentDto });
                    // Uses the CommentType from the returned dto, not the Place value set before
                    // sending.
                    MessageBrokerExtensions.Singer.PublishEvent(new UpdateNumsEvent_Send(){CommentType = _commentDto.CommentType});
                    Publish(new ShowHintCommand("发送成功"));

                    // The input is cleared after a successful post and after the login prompt, but
                    // kept when the empty or length check fails.
                    viewModel.Comment = string.Empty;
                }
                ///当前用户不存在，未登录
                else
                {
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
    }
}
