/*
 * Fills the award knapsack GUI with BoxItemObj entries for the user's owned treasure boxes and for
 * exchange items. An item is marked overdue once enough whole days have passed since it was
 * obtained. InitializeAwardKnapsackGui keeps the view model so that the login, logout and refresh
 * handlers registered in Setup can rebuild it. Each load awaits the box list and then the item
 * list before touching BoxItems.
 */
using UnityEngine;
using System;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using TaldeTec;

namespace TaldeTec
{
    /// <summary>
    /// 奖品兑换GUI控制器扩展类
    /// </summary>
    public class AwardKnapsackGuiController : AwardKnapsackGuiControllerBase
    {
        private AwardKnapsackGuiViewModel _awardKnapsackGuiViewModel;

         [Inject]
        public AwardService AwardService { get; set; }

        [Inject]
        public ImageCacheService ImageCacheService { get; set; }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<LoginEvent>().Subscribe(this.Login);
            this.OnEvent<LogoutEvent>().Subscribe(this.Logout);
            this.OnEvent<RefreshAwardsEvent>().Subscribe(this.Refresh);
        }

        public override void InitializeAwardKnapsackGui(AwardKnapsackGuiViewModel viewModel)
        {
            base.InitializeAwardKnapsackGui(viewModel);
            this._awardKnapsackGuiViewModel = viewModel;
            this.GetAwardKnapsack(viewModel);
        }

        public async override void GetAwardKnapsack(AwardKnapsackGuiViewModel viewModel)
        {
            base.GetAwardKnapsack(viewModel);
            // BoxItems is cleared once both lists arrive, so each refresh from login, logout or a
            // refresh event rebuilds the entries.
            var userTreasureBoxDtos = await AwardService.GetUserBoxs();
            var exchangeItems = await AwardService.GetAllAwards();
            viewModel.BoxItems.Clear();
            if (userTreasureBoxDtos != null)
            {
                foreach (var box in userTreasureBoxDtos)
                {
                    // Only boxes with a positive GetNumber get an entry, and its ItemCount carries
                    // that number.
                    if (box.GetNumber > 0)
                    {
                        // Each entry's view model is created and initialized by the BoxItemObjController.
                        var boxItemObjViewModel = this.CreateViewModel<BoxItemObjViewModel>();
                        boxItemObjViewModel.ItemId = box.Id;
                        boxItemObjViewModel.ItemName = box.Name;
                        boxItemObjViewModel.ItemIntro = box.Intro;
                        boxItemObjViewModel.ItemCount = box.GetNumber;
                        viewModel.BoxItems.Add(boxItemObjViewModel);
                    }
                }
            }
            if (exchangeItems != null)
            {
                foreach (var item in exchangeItems)
                {
                    var boxItemObjViewModel = this.CreateViewModel<BoxItemObjViewModel>();
                    boxItemObjViewModel.ItemId = item.Id;
                    boxItemObjViewModel.ItemName = item.Name;
                    boxItemObjViewModel.ItemIntro = item.Intro;
                    boxItemObjViewModel.IsUse = item.IsUse;
                    if (item.GetTime != null)
                    {
                        // The reference time is GetTime plus ten minutes, rebuilt through DateSum
                        // on GetTime's own date. ts is the span from today's midnight back to that
                        // time, and ts.Days counts only whole days. Example: an item obtained at
                        // 10:00 three days ago has a reference of 10:10 that day, a span of 2 days
                        // 13:50, and so Days is 2.
                        TimeSpan ts = DateTime.Today.Subtract(DateSum(item.GetTime.Value.Date, item.GetTime.Value.AddMinutes(10)));
                        // IsOverTime is written only for items that have a GetTime; for the others
                        // it is left untouched.
                        boxItemObjViewModel.IsOverTime = (ts.Days >= GameConsts.OverTimeDay);
                    }
                    viewModel.BoxItems.Add(boxItemObjViewModel);
                }
            }

        }

        /// <summary>
        /// Returns dateTime1 moved forward by the hour, minute and second of dateTime2, dropping
        /// dateTime2's date and milliseconds. The caller passes GetTime.Date, so a GetTime of 23:55
        /// gives 00:05 on that same date, because the ten added minutes wrap the time of day.
        /// </summary>
        private DateTime DateSum(DateTime dateTime1, DateTime dateTime2)
        {
            dateTime1 = dateTime1.AddHours(dateTime2.Hour);
            dateTime1 = dateTime1.AddMinutes(dateTime2.Minute);
            dateTime1 = dateTime1.AddSeconds(dateTime2.Second);
            return dateTime1;
        }

        private void Refresh(RefreshAwardsEvent evt)
        {
            this.GetAwardKnapsack(_awardKnapsackGuiViewModel);
        }

        private void Login(LoginEvent evt)
        {
            this.GetAwardKnapsack(_awardKnapsackGuiViewModel);
        }

        private void Logout(LogoutEvent evt)
        {
            this.GetAwardKnapsack(_awardKnapsackGuiViewModel);
        } 
    }
}
