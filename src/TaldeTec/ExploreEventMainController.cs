/*
 * Turns a refresh request from an ExploreEventMain view model into a published FreshExploreEvent.
 * The base controller routes the view model's RefreshEvent command to RefreshEvent, which passes
 * the view model's RouteId and ExploreId to Fresh. Fresh looks the explore up through the injected
 * RouteService and, when it is found, publishes its type and sub type together with both ids.
 */
namespace TaldeTec
{
    public class ExploreEventMainController : ExploreEventMainControllerBase
    {
        private ExploreDto _exploreData;
        /// <summary>
        /// Called after the view model has been initialized.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public override void InitializeExploreEventMain(ExploreEventMainViewModel viewModel)
        {
            base.InitializeExploreEventMain(viewModel);
        }

        [uFrame.IOC.Inject]
        public RouteService RouteService { get; set; }

        public override void RefreshEvent(ExploreEventMainViewModel viewModel)
        {
            base.RefreshEvent(viewModel);
            Fresh(viewModel.RouteId, viewModel.ExploreId);
        }

        /// <summary>
        /// async void, so RefreshEvent returns before the lookup finishes; the ids arrive as
        /// arguments, so later view model changes do not alter this publish, and each call
        /// overwrites _exploreData.
        /// </summary>
        async void Fresh(int routeId, int exploreId)
        {
            _exploreData = await RouteService.GetExploreById(exploreId);
            if (_exploreData == null)
                return;
            Publish<FreshExploreEvent>(new FreshExploreEvent()
            {
                RouteId = routeId,
                ExploreId = exploreId,
                ExploreType = (int)_exploreData.Type,
                ExploreSubType = _exploreData.SubType
            });
        }
    }
}
