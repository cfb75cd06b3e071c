/*
 * Runs the award detail screen. Commands from an AwardDetailViewModel fetch the award's parameter
 * list and hint status through AwardServices, and add or remove an award hint. Parameters are
 * drawn into the sender's AwardParameters collection, reusing existing slots. A flag shared by
 * every view model gates add and delete, so they act only after a hint status fetch has completed.
 */
using Assets.Code.Grade.Services;
using TaldeTec.SimpleClasses;
using System;
using System.Collections.Generic;
using uFrame.MVVM;

namespace TaldeTec
{
    using uFrame.IOC;
    public class AwardDetailController : AwardDetailControllerBase
    {
        /// <summary>
        /// Holds only the most recently initialized view model; RefreshAward draws into the view
        /// model that sent the command.
        /// </summary>
        private AwardDetailViewModel mAwardDetailViewModel;

        [Inject]
        public AwardServices AwardServices;

        [Inject]
        public AwardParameterController AwardParameterController;

        /// <summary>
        /// Cleared on initialization, on refresh and on each hint request, and set only when a hint
        /// status fetch finishes. Add and delete do nothing while it is false.
        /// </summary>
        private bool _isActionAwardHint;

        public AwardDetailController()
        {
        }

        public override void InitializeAwardDetail(AwardDetailViewModel viewModel)
        {
            base.InitializeAwardDetail(viewModel);
            mAwardDetailViewModel = viewModel;
            _isActionAwardHint = false;
        }

        public override void RefreshAward(AwardDetailViewModel viewModel)
        {
            _isActionAwardHint = false;
            Refresh(viewModel.AwardId, viewModel);
        }

        public override void GetAwardHint(AwardDetailViewModel viewModel)
        {
            _isActionAwardHint = false;
            GetUserAwardHint(viewModel);
        }

        /// <summary>
        /// The command returns at the await, so the flag stays false until AwardServices answers.
        /// The answer is written to the sender's UserAwardHint before the flag is raised.
        /// </summary>
        private async void GetUserAwardHint(AwardDetailViewModel viewModel)
        {
            viewModel.UserAwardHint = await AwardServices.GetAwardHintStatus(viewModel.AwardId);
            _isActionAwardHint = true;
        }

        private async void Refresh(int awardId, AwardDetailViewModel viewModel)
        {
            var data = await AwardServices.GetAwardParameters(awardId);
            // The awaited data is drawn into the given view model.
            CreateView(data, viewModel, DrawData);
        }

        /// <summary>
        /// Item i goes into AwardParameters[i] if that slot exists; otherwise a new view model is
        /// created and appended. For example, 2 slots and 3 items reuse slots 0 and 1 and add slot
        /// 2, while 3 slots and 2 items leave slot 2 as it was. Empty data changes nothing.
        /// </summary>
        private void CreateView<T>(List<T> data, AwardDetailViewModel awardDetailViewModel, Action<int, AwardParameterViewModel, T> draw)
        {
            int index = 0;
            foreach (var d in data)
            {
                // The index starts at 0 and is raised after each item, so existing slots are reused.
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
                index++;
            }
        }

        private void DrawData(int index, AwardParameterViewModel vm, AwardParameterDto awardDto)
        {
            // Writes to the given slot, which may be a reused one.
            vm.Title = awardDto.Title;
            vm.Content = awardDto.Content;
        }

        private async void AddAwardHint(int awardId)
        {
            // Returns silently unless a hint status fetch has completed since the flag was last
            // cleared.
            if (_isActionAwardHint)
            {
                var isOk = await AwardServices.AddAwardHint(awardId);
                // On success the message call is started without being awaited and a fixed hint
                // text is published. On failure nothing is shown.
                if (isOk)
                {
                    AddAwardMessage();
                    Publish(new ShowHintCommand("已开启积分兑换提醒"));
                }
            }
        }

        private async void DeleteAwardHint(int awardId)
        {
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
