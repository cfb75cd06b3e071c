/*
 * Fills the model display view model with one animation entry per role display returned by the
 * REST service and marks the entry whose ExploreId was requested. RefreshModelDisplayEvent and
 * view model initialization both go through RefreshModelHandle. That method remembers the last
 * requested ExploreId, so an event arriving before the view model exists is replayed once it does.
 * The role table of model and image names by ExploreId is fetched once and kept, while the display
 * list is fetched on every refresh. Results go out as RefreshModelAniListEvent and
 * RefreshModelDisplayViewEvent.
 */
using uFrame.IOC;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using TaldeTec;

namespace TaldeTec
{
	using System.Collections.Generic;
	using System.Linq;
	using uFrame.IOC;
	using uFrame.MVVM;
	using uFrame.MVVM.Services;
	using UniRx;
	using UnityEngine;
	
	public  class ModelDisplayController :  ModelDisplayControllerBase {
	
        /// <summary>
        /// Role table keyed by ExploreId; it stays null until one request succeeds.
        /// </summary>
        private Dictionary<int, ExploreRoleDto> _exploreRoles;

        private ModelDisplayViewModel _viewModel;

        private int _exploreId;

        [Inject]
        public RestService RestService { get; set; }

        [Inject]
        public SettingService SettingService { get; set; }

        [Inject]
        public ImageCacheService ImageCacheService { get; set; }

        public override void Setup()
        {
            base.Setup();

            this.OnEvent<RefreshModelDisplayEvent>().Subscribe(RefreshModelHandle);
        }

        public override void InitializeModelDisplay(ModelDisplayViewModel viewModel)
        {
            base.InitializeModelDisplay(viewModel);
            _viewModel = viewModel;
            // Replays the last requested ExploreId, or 0 if no refresh event has arrived yet.
            RefreshModelHandle(new RefreshModelDisplayEvent{ExploreId = _exploreId});
            // The first-visit event is published only once, because the flag is set before
            // publishing.
            if (SettingService.IsFirtInArPhoto == false)
            {
                SettingService.IsFirtInArPhoto = true;
                Publish(new IsFirstInArPhotoEvent());
            }
        }

        private async void RefreshModelHandle(RefreshModelDisplayEvent evt)
        {
	        _exploreId = evt.ExploreId;
	        if (_viewModel == null)
	        {
		        return;
	        }
	        if (_exploreRoles == null)
	        {
		        // Filled locally and assigned only when complete, so a refresh arriving during the
		        // request never sees a partial table.
		        var exploreRoles = new Dictionary<int, ExploreRoleDto>();
		        var result = await RestService.Get<List<ExploreRoleDto>>("/services/app/ExploreEvent/GetAllExploreRole");
		        // If the request fails, the role table stays unset and is fetched again on the next refresh.
		        if (result?.Result != null)
		        {
			        // Duplicate ExploreIds in the role list make Add throw.
			        foreach (var exploreRoleDto in result.Result)
			        {
				        exploreRoles.Add(exploreRoleDto.ExploreId, exploreRoleDto);
			        }
			        _exploreRoles = exploreRoles;
		        }
		        if (_exploreRoles == null)
		        {
			        return;
		        }
	        }
	        var roleDisplayResult = await RestService.Get<List<ExploreRoleDisplayDto>>("/services/app/ExploreEvent/GetAllExploreRoleDisplay");
	        _viewModel.ModelDisplayAnis.Clear();
	        // Stays 0 when no entry matches; with several matches, the last one wins.
	        var chooseIndex = 0;
	        if (roleDisplayResult?.Result != null)
	        {
		        for (int i = 0; i < roleDisplayResult.Result.Count; i++)
		        {
			        var modelAniDto = roleDisplayResult.Result[i];
			        var modelAniViewmodel = this.CreateViewModel<ModelDisplayAniViewModel>();
			        if (modelAniDto.ExploreId == evt.ExploreId)
			        {
				        chooseIndex = i;
			        }
			        modelAniViewmodel.IsChoose = modelAniDto.ExploreId == evt.ExploreId;
			        modelAniViewmodel.ExploreId = modelAniDto.ExploreId;
			        // Each display entry's ExploreId must exist in the role table, or the lookup
			        // throws.
			        modelAniViewmodel.ModelName = _exploreRoles[modelAniViewmodel.ExploreId].ModelName;
			        modelAniViewmodel.IsHave = modelAniDto.IsHave;
			        modelAniViewmodel.IconName = _exploreRoles[modelAniViewmodel.ExploreId].ImageName;
			        _viewModel.ModelDisplayAnis.Add(modelAniViewmodel);
		        }
	        }
	        // This is published even when the display request fails, and then carries an empty
	        // list.
	        Publish(new RefreshModelAniListEvent{ModelAnis = _viewModel.ModelDisplayAnis.ToList()});
	        // The selection event goes out only for an ExploreId known to the role table.
	        if (_exploreRoles.ContainsKey(evt.ExploreId))
	        {
		        Publish(new RefreshModelDisplayViewEvent{ExploreId = evt.ExploreId, ChooseDataIndex = chooseIndex});
	        }
        }
        
	}
}
