using uFrame.IOC;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Fills the general situation with the scenic area's situations when its view model is
    /// initialized.
    /// </summary>
    public class GeneralSituationController : GeneralSituationControllerBase
    {
        [Inject]
        public ScenicSpotService ScenicSpotService { get; set; }

        public override void InitializeGeneralSituation(GeneralSituationViewModel viewModel)
        {
            base.InitializeGeneralSituation(viewModel);
            LoadSituations(viewModel);
        }

        /// <summary>
        /// Replaces the items with the server's situations, then flips IsRefresh so the view
        /// redraws
        /// the list. A failed request leaves the items as they were.
        /// </summary>
        private async void LoadSituations(GeneralSituationViewModel viewModel)
        {
            var situations = await ScenicSpotService.GetGeneralSituation();
            if (situations == null) return;
            viewModel.SituationItems.Clear();
            foreach (var dto in situations)
            {
                var item = new SituationItemViewModel(EventAggregator);
                item.Name = dto.Name;
                item.Cover = dto.Cover;
                item.Intro = dto.Intro;
                item.Address = dto.Address;
                item.Time = dto.OpenTime;
                item.Video = dto.Video;
                item.Json = dto.Json;
                viewModel.SituationItems.Add(item);
            }
            viewModel.IsRefresh = !viewModel.IsRefresh;
        }
    }
}
