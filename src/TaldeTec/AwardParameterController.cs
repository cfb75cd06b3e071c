/*
 * Keeps the most recently initialized AwardParameterViewModel and lets callers copy a DTO's Title
 * and Content into it.
 */
using Assets.Code.Grade.Services;

namespace TaldeTec
{
    public class AwardParameterController : AwardParameterControllerBase
    {
        private AwardParameterViewModel mAwardParameterViewModel;
        public AwardParameterController()
        {
        }

        public override void InitializeAwardParameter(AwardParameterViewModel viewModel)
        {
            base.InitializeAwardParameter(viewModel);
            mAwardParameterViewModel = viewModel;
        }

        /// <summary>
        /// Writes only to the last initialized view model, so one must be initialized first, or the
        /// field is null.
        /// </summary>
        public void SetData(AwardParameterDto awardParameterDto)
        {
            mAwardParameterViewModel.Title = awardParameterDto.Title;
            mAwardParameterViewModel.Content = awardParameterDto.Content;
        }
    }
}
