/*
 * Builds the explore list for the main route: it loads the route header, saves figures locally,
 * fetches the area's explores for that route, and turns each one into an item view model with
 * nested figure view models. Completion is counted during the build and shown as a ratio and as an
 * "x/y" string. The work runs in an async void method started from RefreshData, so RefreshData
 * returns before the data arrives, and IsFreshView marks when the view can redraw.
 */
using UnityEngine;
using TaldeTec;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.MVVM;

namespace TaldeTec
{
    public class ExploreListController : ExploreListControllerBase
    {
        [Inject]
        public RouteService RouteService { get; set; }

		[Inject]
	    public FigureService FigureService { get; set; }
		[Inject]
	    public SettingService SettingService { get; set; }
        private const string PlayTimeFormat = "预计游玩<color=#C06E2C>{0}</color>分钟";
		private const string ProcessFormat = "{0}/{1}";
        public override void RefreshData(ExploreListViewModel viewModel)
        {
            base.RefreshData(viewModel);
            RefreshExplores(viewModel);
        }

        private async void RefreshExplores(ExploreListViewModel viewModel)
        {
            RouteDto routeDto = await RouteService.GetMainRoute();
            // Without a main route nothing is filled in and IsFreshView is not set.
            if (routeDto == null) return;
            viewModel.RouteId = routeDto.Id;
            viewModel.RouteName = routeDto.Name;
            viewModel.PlayTime = string.Format(PlayTimeFormat, routeDto.RecommendTime);

			// This is awaited, so figure saving finishes before the explore list is requested.
			await FigureService.SaveAllFigureToLocal();
			var exploreItems = await RouteService.GetAreaExploreList(SettingService.MainAreaId, viewModel.RouteId);
            if(exploreItems!=null)
            {
                List<ExploreItemDto> items = new List<ExploreItemDto>(exploreItems) ;
                int c = 0;
                // The list is cleared only after a result has arrived; a null result keeps the old
                // items but still sets IsFreshView below.
                viewModel.ExploreItems.Clear();
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].Explore.isComplete)  c++;
                    var exploreItemViewModel = this.CreateViewModel<ExploreItemViewModel>();
                    exploreItemViewModel.ExploreId = items[i].Explore.Id;
                    exploreItemViewModel.Name = items[i].Explore.Name;
					exploreItemViewModel.IsComplete = items[i].Explore.isComplete;
                    if(items[i].SimpleFigures!=null)
                    {
                        for (int j = 0; j < items[i].SimpleFigures.Count; j++)
                        {
                            var exploreFigureItemViewModel = this.CreateViewModel<ExploreFigureItemViewModel>();
                            exploreFigureItemViewModel.ExploreId = items[i].Explore.Id;
							exploreFigureItemViewModel.IsGot = items[i].SimpleFigures[j].IsGot;
                            exploreFigureItemViewModel.FigureId = items[i].SimpleFigures[j].FigureId;
                            exploreFigureItemViewModel.IconName = items[i].SimpleFigures[j].IconName;
                            exploreItemViewModel.ExploreFigureItems.Add(exploreFigureItemViewModel);

                        }
                    }
                    viewModel.ExploreItems.Add(exploreItemViewModel);
                }
                // For example, 3 complete out of 4 gives 0.75 and "3/4"; an empty list gives 0 and
                // "0/0" instead of dividing by zero.
                viewModel.Complete = items.Count == 0 ? 0 : (c * 1.0f / items.Count);
                viewModel.Process = string.Format(ProcessFormat, c, items.Count);
            }

			viewModel.IsFreshView = true;
        }
    }
}
