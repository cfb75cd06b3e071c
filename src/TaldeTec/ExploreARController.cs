/*
 * Turns explore request events into service calls and publishes matching reply events. Loaded
 * creates a "Singleton" view model and subscribes three async handlers, each tied to that view
 * model's lifetime. Dispose disposes that view model, which ends the subscriptions. Each handler
 * passes the event's ExploreId to a service. It publishes a receive event only when the call
 * returns usable data or success.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace TaldeTec
{
    public class ExploreARController : ExploreARControllerBase
    {
		[Inject]
	    public RestService RestService;

		[Inject]
	    public RouteService RouteService;

		[Inject]
	    public ExploreEventService ExploreEventService;

        public ExploreARViewModel SingletonVM { get; private set; }

        public override void InitializeExploreAR(ExploreARViewModel viewModel)
        {
            base.InitializeExploreAR(viewModel);
        }

        public override void Loaded()
        {
            base.Loaded();
            // Created before the subscriptions so that each one can be tied to this view model
            // with DisposeWith.
            this.SingletonVM = (ExploreARViewModel)Create("Singleton");
            // The subscriber does not wait for an async lambda, so several requests can be in
            // flight at once and their replies may arrive in any order.
            OnEvent<ExploreRoleDialogItemsEvent_Send>().Subscribe(async p =>
            {
                await GetRoleDialog(p);
            }).DisposeWith(this.SingletonVM);
	        
	        OnEvent<ExploreCompleteEvent_Send>().Subscribe(async p =>
	        {
		        await SetExploreComplete(p);
	        }).DisposeWith(this.SingletonVM);
	        
	        OnEvent<ExploreHistoryEvent_Send>().Subscribe(async p =>
	        {
		        await GetHistoryInfo(p);
	        }).DisposeWith(this.SingletonVM);
        }

		private async Task GetRoleDialog(ExploreRoleDialogItemsEvent_Send args)
		{
		    var result = await ExploreEventService.GetExploreRoleDialogByExploreId(args.ExploreId);
		    // Both the response and its payload must be non-null. Otherwise no reply event is
		    // published, so listeners get nothing rather than an empty item list.
		    if (result != null && result.Result != null)
		    {
			    Publish(new ExploreRoleDialogItemsEvent_Receive()
			    {
				    RoleDialogItems = result.Result
			    });
		    }
	    }
        
        private async Task SetExploreComplete(ExploreCompleteEvent_Send args)
        {
	        var result = await RouteService.SetRouteExploreComplete(args.ExploreId);
	        
	        // A map refresh is published only when the service reports true. A false result
	        // publishes nothing.
	        if (result)
	        {
		        Publish(new RreshMapPointInfoEvent_Receive());
	        }
        }
        
        private async Task GetHistoryInfo(ExploreHistoryEvent_Send args)
        {
	        var result = await ExploreEventService.GetExploreHistoryByExploreId(args.ExploreId);
	        
	        // When the history payload is null, no history event is published.
	        if (result.Result != null)
	        {
		        Publish(new ExploreHistoryEvent_Receive()
			        {
				        HistoryItem = result.Result
			        });
	        }
        }

        public override void Dispose()
        {
            base.Dispose();
            // Called after base.Dispose. Disposing the singleton view model ends the three event
            // subscriptions made in Loaded.
            this.SingletonVM.Dispose();
        }
        
        #region Property Changed Events
        public override void IdChange(ExploreARViewModel viewModel)
        {
            base.IdChange(viewModel);
        }
        #endregion





    }
}
