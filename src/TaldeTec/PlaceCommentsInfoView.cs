/*
 * Shows the comments for one place and limits the length of the comment being typed. PlaceService
 * is resolved when the view model is initialised. A change to the place id raises the id-change
 * command, loads the place, and passes the service and the place's Id to the table item and the
 * bottom item. An edited comment longer than 100 characters is cut down, and a hint is published.
 */
namespace TaldeTec
{
    using SimpleClasses;
    using System;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using UnityEngine;
    using UnityEngine.UI;

    public class PlaceCommentsInfoView : PlaceCommentsInfoViewBase
    {
        // Fields
        private PlaceCommentsInfoViewModel viewModel;
        private PlaceService PlaceService;

        // Methods
        public PlaceCommentsInfoView()
        {
        }

        public override void Bind()
        {
            base.Bind();
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            this.viewModel = model as PlaceCommentsInfoViewModel;
            // The service is resolved here and not in Bind, so InitDataAsync only works after
            // InitializeViewModel has run.
            this.PlaceService = uFrameKernel.Container.Resolve<PlaceService>(null, false, null);
        }

        public override void PlaceIdChanged(int arg1)
        {
            base.PlaceIdChanged(arg1);
            this.ExecutePlaceIdChange();

            InitDataAsync(arg1);
        }

        private async void InitDataAsync(int PlaceId)
        {
            // Ids of zero or below skip the lookup, and a lookup that finds no place also returns
            // early, so both child items keep whatever data they already had.
            if (PlaceId > 0)
            {
                var place = await PlaceService.GetPlacesByPlaceId(PlaceId, false);
                if (place == null)
                    return;

                this.PCTableViewItem.InitData(this.PlaceService, place.Id);
                this.PCBottomItem.InitData(this.PlaceService, place.Id);
            }
        }

        public override void CommentChanged(string arg1)
        {
            base.CommentChanged(arg1);
            // A 130-character comment becomes its first 100 characters and a hint is published. A
            // comment of 100 characters or fewer returns here untouched.
            if (arg1.Length <= 100) return;
            viewModel.Comment = arg1.Substring(0,100);
            this.Publish<ShowHintCommand>(new ShowHintCommand("评论字数最多100个字"));
        }
    }
}
