using Assets.Code.Grade.Services;
using TaldeTec.SimpleClasses;
using System;
using System.Collections.Generic;
using uFrame.MVVM;

namespace TaldeTec
{
    using uFrame.IOC;
    /// <summary>
    /// Loads award parameters and toggles reminders. The hint flag blocks reminder changes until
    /// the current reminder status has been fetched.
    /// </summary>
    public class AwardDetailController : AwardDetailControllerBase
    {
        /// <summary>
        /// Holds only the most recently initialized view model, and Refresh always draws into that
        /// one.
        /// </summary>
        private AwardDetailViewModel mAwardDetailViewModel;

        [Inject]
        public AwardServices AwardServices;

        [Inject]
        public AwardParameterController AwardParameterController;

        private bool _isActionAwardHint;

        public AwardDetailController()
        {
        }

        public override void InitializeAwardDetail(AwardDetailViewModel viewModel)
        {
            base.InitializeAwardDetail(viewModel);
            mAwardDetailViewModel = viewModel;
            // A new view model starts with reminder changes blocked.
            _isActionAwardHint = false;
        }

        public override void RefreshAward(AwardDetailViewModel viewModel)
        {
            // A refresh blocks reminder changes again until GetAwardHint finishes.
            _isActionAwardHint = false;
            Refresh(viewModel.AwardId);
        }

        public override void GetAwardHint(AwardDetailViewModel viewModel)
        {
            _isActionAwardHint = false;
            GetUserAwardHint(viewModel);
        }

        private async void GetUserAwardHint(AwardDetailViewModel viewModel)
        {
            viewModel.UserAwardHint = await AwardServices.GetAwardHintStatus(viewModel.AwardId);
            // Set only after the status arrives, so add and delete stay ignored while the request
            // is pending or if it throws.
            _isActionAwardHint = true;
        }

        private async void Refresh(int awardId)
        {
            var data = await AwardServices.GetAwardParameters(awardId);
            // The awaited data is drawn into the stored view model, which may differ from the one
            // that sent the command.
            CreateView(data, mAwardDetailViewModel, DrawData);
        }

        private void CreateView<T>(List<T> data, AwardDetailViewModel awardDetailViewModel, Action<int, AwardParameterViewModel, T> draw)
        {
            int index = 0;
            foreach (var d in data)
            {
                // The index is raised before it is used, so it starts at 1: with two items and an
                // empty list, both are created and drawn with indices 1 and 2.
                index++;
                AwardParameterViewModel awardViewModel;
                if (awardDetailViewModel.AwardParameters.Count > index)
                {
                    awardViewModel = awardDetailViewModel.AwardParameters[index];
                }
                else
                {
                    awardViewModel = this.CreateViewModel<AwardParameterViewModel>();
                    awardDetailViewModel.AwardParameters.Add(awardViewModel);
                }
                draw(index, awardViewModel, d);
            }
        }

        private void DrawData(int index, AwardParameterViewModel vm, AwardParameterDto awardDto)
        {
            // Writes to the parameter controller's single stored view model, whatever the vm
            // argument is.
            AwardParameterController.SetData(awardDto);
        }

        private async void AddAwardHint(int awardId)
        {
            if (_isActionAwardHint)
            {
                var isOk = await AwardServices.AddAwardHint(awardId);
                if (isOk)
                {
                    // Started without being awaited, so the hint is published without waiting for
                    // it to finish.
                    AddAwardMessage();
                    Publish(new ShowHintCommand("已开启积分兑换提醒"));
                }
            }
        }

        private async void DeleteAwardHint(int awardId)
        {
            // Calls made before the reminder status has loaded are dropped and produce no message.
            if (_isActionAwardHint)
            {
                var isOk = await AwardServices.DeleteAwardHint(awardId);
                if (isOk)
                {
                    Publish(new ShowHintCommand("已取消提醒"));
                }
            }
        }

        public override void AddAwardHint(AwardDetailViewModel viewModel)
        {
            AddAwardHint(viewModel.AwardId);
        }

        public override void DeleteAwardHint(AwardDetailViewModel viewModel)
        {
            DeleteAwardHint(viewModel.AwardId);
        }

        private async void AddAwardMessage()
        {
            await AwardServices.AwardHintMessage();
        }
    }
}
