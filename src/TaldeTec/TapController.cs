/*
 * Keeps a Tap view model in step with the server. Setup subscribes handlers for refresh and
 * complete events. InitializeTap stores the view model that both handlers write into. A refresh
 * fetches the tape for an explore id and copies its name and audio. A completion marks the route
 * explore complete, records the outcome and publishes a map refresh on success.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using Timer = System.Timers.Timer;

namespace TaldeTec
{
	public class TapController : TapControllerBase
	{
		[Inject]
		public RouteService RouteService;

		[Inject]
		public RestService RestService;

		/// <summary>
		/// The last view model passed to InitializeTap. Both handlers write to it.
		/// </summary>
		private TapViewModel _viewModel;
        public override void Setup()
        {
            base.Setup();
            
            this.OnEvent<CompleteTapEvent>().Subscribe(CompleteTap);
            this.OnEvent<RefreshTapEvent>().Subscribe(RefreshTape);
            
        }

        public override void InitializeTap(TapViewModel viewModel)
        {
            base.InitializeTap(viewModel);
            _viewModel = viewModel;
        }
        private async void RefreshTape(RefreshTapEvent evt)
        {
	        // The endpoint receives the explore id as a query argument named exploreId.
	        var args = new Dictionary<string, string>
	        {
		        { "exploreId", evt.ExploreId.ToString() }
	        };
	        
	        var result = await RestService.Get<ExploreTapeDto>("/services/app/ExploreEvent/GetTape", args);
	        
	        // When no tape comes back, the view model keeps its previous name and audio.
	        if (result.Result == null)
	        {
		        return;
	        }
	        
	        _viewModel.Name = result.Result.Name;
	        _viewModel.Audio = result.Result.Audio;
        }
        
        #region Property Changed Events
        #endregion

        private async void CompleteTap(CompleteTapEvent evt)
		{
			var vm = _viewModel;
			
			// The result is assigned even when false, so a failed call sets IsComplete back to
			// false.
			vm.IsComplete = await RouteService.SetRouteExploreComplete(evt.ExploreId);
			// Listeners are told to refresh map points only when completion succeeded.
			if (_viewModel.IsComplete)
			{
				Publish(new RreshMapPointInfoEvent_Receive());
			}
		}
      

    }
}
