/*
 * Controller for the serve GUI. It runs RefreshViewHandle whenever a RefreshServesGuiEvent arrives
 * and once more when its view model is initialized.
 */
using FensaBex.TaldeTec;
using UniRx;
using uFrame.MVVM;
using UnityEngine;
using uFrame.Kernel;

namespace TaldeTec
{
    public partial class ServeGuiController : ServeGuiControllerBase
    {
        private ServeGuiViewModel _viewModel;
        [uFrame.IOC.Inject]
        public ServeService ServeService { get; set; }

        [uFrame.IOC.Inject]
        public WeatherService WeatherService { get; set; }

        [uFrame.IOC.Inject]
        public ImageCacheService ImageCacheService { get; set; }

        public override void Setup()
        {
            base.Setup();
            
            this.OnEvent<RefreshServesGuiEvent>().Subscribe(RefreshViewHandle);
        }

        public override void InitializeServeGui(ServeGuiViewModel viewModel)
        {
            base.InitializeServeGui(viewModel);

            // Stored before the first refresh call below.
            _viewModel = viewModel;
            
            // Null stands in for the event, since no event triggered this initial call.
            RefreshViewHandle(null);
        }
    }
}
