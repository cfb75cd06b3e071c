/*
 * Drives a comment panel for one target, which the view model identifies by CommentType,
 * PointStateType and TypeId. RefreshData pulls the like count, comment count and liked flag from
 * PlaceService. RefreshComment fetches one page of comments and appends item view models. SetLove
 * sends a like and then re-runs RefreshData. AddComment checks the text, stamps the current user's
 * profile onto the item, posts it, puts the server's copy at the top and re-runs RefreshData. The
 * handlers are async void, so callers cannot await them; results appear only through view-model
 * properties and published events.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using System;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.IOC;


using TaldeTec.SimpleClasses;
using DG.Tweening;
using UnityEngine.UI;
using UniRx;

namespace TaldeTec
{
    public class PublicCommentController : PublicCommentControllerBase
    {
        [Inject]
        public PlaceService PlaceService { get; set; }

        [Inject]
        public PersonalInfoService PersonalInfoService { get; set; }


        /// <summary>
        /// 单评论的数据刷新
        /// </summary>
        /// <param name="viewModel">View model.</param>
        public async override void RefreshData(PublicCommentViewModel viewModel)
        {
            base.RefreshData(viewModel);
            var comemntType = viewModel.CommentType;
            var typeId = viewModel.TypeId;
            // 刷新点赞的数字
            int loveNum = await PlaceService.GetLikeNums((PointStateType)viewModel.PointStateType, typeId);
            // Counts above 999 are shown as a fixed label: 1000 becomes "999+", while 999 stays
            // "999".
            viewModel.LikeNum = loveNum > 999 ? "999+" : loveNum.ToString();
            // 刷新评论的数字
            int commentNum = await PlaceService.GetCommentNums((CommentType)comemntType, typeId);
            viewModel.CommentNum = commentNum > 999 ? "999+" : commentNum.ToString();
            // 判断是否以经点赞了
            viewModel.IsLove = await PlaceService.GetLike((PointStateType)viewModel.PointStateType, typeId);
        }


        private const int DataNumMax = 20;
        /// <summary>
        /// 刷新评论列表
        /// </summary>
        public async override void RefreshComment(PublicCommentViewModel viewModel)
        {
            base.RefreshComment(viewModel);
            // 创建评论
            var commentType = viewModel.CommentType;
            var typeId = viewModel.TypeId;
            int page = viewModel.CurPage;
            // With IsLoadMore set, the next page is requested: CurPage 2 asks for page 3;
            // otherwise the current page is fetched again.
            if (viewModel.IsLoadMore) page = (page + 1);
            // 获取评论数据
            var list = await PlaceService.GetCommentsPage((CommentType)commentType, typeId, page, DataNumMax);
            // Items are appended to CommentItems without clearing it first, so existing entries
            // stay and the new page lands after them.
            for (var i = 0; i < list.Count; i++)
            {
                var comment = list[i];
                var newCommentItem = this.CreateViewModel<PublicCommentItemViewModel>();
                newCommentItem.CommentId = comment.Id;
                newCommentItem.IsLove = comment.IsLike;
                newCommentItem.UserId = comment.UserId;
                newCommentItem.Content = comment.Content;
                newCommentItem.UserName = comment.UserName;
                newCommentItem.UserIcon = comment.IconName;
                newCommentItem.DateTime = comment.DateTime;
                newCommentItem.LoveNum = comment.LikeNums.ToString();
                newCommentItem.CommentType = viewModel.CommentType;
                newCommentItem.Time = TimeCycle.SetTimeText(comment.DateTime);
                viewModel.CommentItems.Add(newCommentItem);
            }
            // CurPage advances only when the page had data: if page 3 comes back empty, CurPage
            // stays 2, so the next load-more asks for page 3 again.
            if (list.Count > 0) viewModel.CurPage = page;
            viewModel.IsRefreshView = true;
        }


        /// <summary>
        /// 设置点赞
        /// </summary>
        public async override void SetLove(PublicCommentViewModel viewModel, int typeId)
        {
            base.SetLove(viewModel, typeId);
            // The like targets the typeId argument rather than viewModel.TypeId, though both use
            // the view model's PointStateType.
            var result = await PlaceService.SetLike((PointStateType)viewModel.PointStateType, typeId);
            // 刷新数据
            RefreshData(viewModel);
            if (result.Success)
            {
                MessageBrokerExtensions.PublishEvent(MessageBrokerExtensions.Singer, new UpdateNumsEvent_Send() { CommentType = (CommentType)viewModel.CommentType });
            }
        }

        /// <summary>
        /// 添加评论
        /// </summary>
        public async override void AddComment(PublicCommentViewModel viewModel, PublicCommentItemViewModel vm)
        {
            base.AddComment(viewModel, vm);
            // Text over 100 characters is refused with a hint before any service call.
            if (vm.Content.Length > 100)
            {
                Publish(new ShowHintCommand("评论字数最多100个字"));
                return;
            }
            // 创建一个评论
            var personInfo = await PersonalInfoService.GetPersonalInfo();
            // Without profile data the method stops silently, and the item is neither sent nor
            // shown.
            if (personInfo == null)
                return;
            vm.UserId = personInfo.UserId;
            vm.UserIcon = personInfo.IconName;
            vm.UserName = personInfo.Nickname;
            // 赋值
            vm.CommentType = viewModel.CommentType;
            var comment = await PlaceService.SetComment(new CommentDto()
            {
                UserId = vm.UserId,
                Content=vm.Content,
                UserName=vm.UserName,
                IconName=vm.UserIcon,
                TypeId = viewModel.TypeId,
                CommentType =(CommentType) viewModel.CommentType
            });
            if (comment != null)
            {
                // The comment returned by the server overwrites the local values, giving the item
                // its real Id, like state and formatted time.
                vm.Content = comment.Content;
                vm.CommentId = comment.Id;
                vm.IsLove = comment.IsLike;
                vm.LoveNum = comment.LikeNums.ToString();
                vm.Time = TimeCycle.SetTimeText(comment.DateTime);
                // Inserted at index 0 so the newest comment shows first.
                viewModel.CommentItems.Insert(0, vm);
                viewModel.IsLoadMore = true;
                viewModel.IsRefreshView = true;
                Publish(new ShowHintCommand("发送成功"));
                // 刷新评论数据
                RefreshData(viewModel);
                viewModel.IsAddNewComment = true;
                // 如果是地图评论，通知 更新地点cell 
                if (vm.CommentType == 3)
                {
                    MessageBrokerExtensions.PublishEvent(MessageBrokerExtensions.Singer, new UpdateNumsEvent_Send() { CommentType = CommentType.Place });
                    MessageBrokerExtensions.PublishEvent(MessageBrokerExtensions.Singer, new PlaceCommentEvent_Revice()
                    {
                        PlaceCommentData = new CommentData()
                        {
                            Id = comment.Id,
                            UserId = comment.UserId,
                            Name = comment.UserName,
                            Image = comment.IconName,
                            Content = comment.Content,
                            LikeNums = comment.LikeNums,
                            isLike =comment.IsLike,
                            DateTime = comment.DateTime
                                                    
                        }
                    });
                }
            }
            else
            {
                // A null reply from SetComment is reported as a network problem, and nothing is
                // inserted.
                Publish(new ShowHintCommand("网络异常，请检查网络"));
            }
        }
    }
}
