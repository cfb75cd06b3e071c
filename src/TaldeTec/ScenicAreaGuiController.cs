using System;
using uFrame.IOC;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class ScenicAreaGuiController : ScenicAreaGuiControllerBase
    {
        [Inject]
        public ScenicSpotService ScenicSpotService { get; set; }

        private  ScenicAreaGuiViewModel _scenicAreaGuiViewModel;
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<SetVideoUrlEvent>().Subscribe(SetUrl);
        }
        /// <summary>
        /// Deferred System.Action InitializeScenicAreaGui
        /// </summary>
        public override void InitializeScenicAreaGui(ScenicAreaGuiViewModel viewModel)
        {
            base.InitializeScenicAreaGui(viewModel);
            _scenicAreaGuiViewModel = viewModel;
            GetScenicArea(viewModel);
        }

        /// <summary>
        /// The event's contents are not read; the event only triggers a reload.
        /// </summary>
        private void SetUrl(SetVideoUrlEvent evt)
        {
            GetScenicArea(_scenicAreaGuiViewModel);
        }

        public override async void GetScenicArea(ScenicAreaGuiViewModel viewModel)
        {
            base.GetScenicArea(viewModel);
            // The check uses the stored view model while the writes go to the parameter; both
            // calls here pass that same stored object.
            if (_scenicAreaGuiViewModel == null) return;
            // Always requests the scenic area with id 1.
            ScenicAreaDto scenicAreaDto =await ScenicSpotService.GetScenicAreaDto(1);
            if (scenicAreaDto == null) return;
            viewModel.ScenicName = scenicAreaDto.Name;
            viewModel.OpenTime =scenicAreaDto.OpenTime;
            viewModel.Location = scenicAreaDto.Location;
            viewModel.Copyright = scenicAreaDto.Copyright;
            viewModel.VideoUrl = scenicAreaDto.VideoUrl;
        }
    }
}
