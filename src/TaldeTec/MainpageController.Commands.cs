/*
 * Handles main page commands: reloading the main route's name, locating the user inside the area,
 * virtual location and the around view, mostly by publishing events after the base handler runs.
 */
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using TaldeTec.SimpleClasses;


namespace TaldeTec
{
    public partial class MainpageController : MainpageControllerBase
    {
        [Inject]
        public RouteService RouteService { get; set; }

        /// <summary>
        /// Does nothing when there is no main route; otherwise the published refresh event makes
        /// the route progress controller reload the name and progress for that route id.
        /// </summary>
        public override async void ResetRouteName(MainpageViewModel viewModel)
        {
            base.ResetRouteName(viewModel);
            var routeDto = await RouteService.GetMainRoute();
            if (routeDto != null)
            {
                viewModel.RouteName = routeDto.Name;
                // The place list button is hidden for every route type other than Normal.
                Publish(new SetPlaceListBtnActiveEvent() { IsHide = routeDto.RouteType != RouteType.Normal });
                Publish(new MainPageRouteProcessRefresEvent { RouteId = routeDto.Id });
            }
        }

        public override void Locate(MainpageViewModel viewModel)
        {
            base.Locate(viewModel);
            // Outside the area only a hint is published, and no location event is sent.
            if (MapService.Instance.IsUserPosInArea() == false)
            {
                Publish(new ShowHintCommand("当前不在景区内"));
                return;
            }
            Publish(new ClickMainpageBtnEvent() { MainType = MainBtnType.ClickLocalize });

        }

        public override void ARLocate(MainpageViewModel viewModel)
        {
            base.ARLocate(viewModel);
            if (MapService.Instance.IsUserPosInArea() == false)
            {
                Publish(new ShowHintCommand("当前不在景区内"));
                return;
            }
            // Same area check as Locate, but reports a press rather than a click.
            Publish(new ClickMainpageBtnEvent() { MainType = MainBtnType.PressLocalize });
        }

        public override void VirtualLoc(MainpageViewModel viewModel)
        {
            base.VirtualLoc(viewModel);
            // Virtual location skips the area check.
            Publish(new ClickMainpageBtnEvent() { MainType = MainBtnType.ClickVirtualLoc });
        }

        public override void Around(MainpageViewModel viewModel)
        {
            base.Around(viewModel);
            Publish(new ClickMainpageBtnEvent() { MainType = MainBtnType.ClickAround });
            Publish(new CloseGuideListEvent() { IsClearChooseState = true });
        }

    }

}
