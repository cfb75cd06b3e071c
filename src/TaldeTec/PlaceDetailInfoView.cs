namespace TaldeTec
{
    using SimpleClasses;
    using FensaBex.TaldeTec.View;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using UnityEngine;

    /// <summary>
    /// The place detail screen: loads the place and hands it to its parts (carousel, intro,
    /// explore, comments, bottom bar) and puts the place's name in the header.
    /// </summary>
    public class PlaceDetailInfoView : PlaceDetailInfoViewBase
    {
        private PlaceDetailInfoViewModel viewModel;
        private PlaceService PlaceService;
        private RouteService RouteService;

        /// <summary>
        /// Set by PlaceDetailGui once its header is created; it may still be null when the first
        /// place loads, and then the title is left empty.
        /// </summary>
        public GuiHeader Header { get; set; }

        public PlaceDetailInfoView()
        {
        }

        public override void Bind()
        {
            base.Bind();
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            this.viewModel = model as PlaceDetailInfoViewModel;
            this.PlaceService = uFrameKernel.Container.Resolve<PlaceService>(null, false, null);
            this.RouteService = uFrameKernel.Container.Resolve<RouteService>(null, false, null);
        }

        /// <summary>
        /// An id of 0 or less loads nothing. A place the server does not know leaves the parts as
        /// they were.
        /// </summary>
        public async void InitDataAsync(int placeId)
        {
            if (placeId <= 0) return;
            // The screen hands this view its view model, so InitializeViewModel never ran to resolve these.
            PlaceService = PlaceService ?? uFrameKernel.Container.Resolve<PlaceService>(null, false, null);
            RouteService = RouteService ?? uFrameKernel.Container.Resolve<RouteService>(null, false, null);
            var place = await PlaceService.GetPlacesByPlaceId(placeId, false);
            if (place == null)
                return;
            if (Header != null) Header.SetTitle(place.Name);
            this.PDCarouselItem.InitCarousel(place);
            this.PDIntroItem.UpdateIntro(place.Introduction);
            this.PDCommentsItem.InitData(this.PlaceService, place.Id);
            this.PDBottomItem.InitData(this.PlaceService, place.Id);
            // A place without an explore point hides the explore part (both arguments null).
            var placeExplore = await PlaceService.GetLocalPlaceExploreByPlaceId(place.Id);
            ExploreDto explore = null;
            if (placeExplore != null)
                explore = await RouteService.GetLocalExploreById(placeExplore.ExploreId);
            this.PDExploreItem.InitData(placeExplore, explore);
        }

        /// <summary>
        /// Hides the carousel so the next place does not show the last one's pictures.
        /// </summary>
        public void Clear()
        {
            this.PDCarouselItem.Clear();
        }

        public override void CommentChanged(string arg1)
        {
            base.CommentChanged(arg1);
            if (arg1 == null || arg1.Length <= 100) return;
            PlaceDetailInfo.Comment = arg1.Substring(0, 100);
            this.Publish<ShowHintCommand>(new ShowHintCommand("评论字数最多100个字"));
        }
    }
}
