using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;

namespace TaldeTec
{
	public class ScenicAtlasGuiView : ScenicAtlasGuiViewBase
	{	
        /// <summary>
        /// Each atlas item is a copy of the ScenicAtlasObj template. Its create event is published
        /// if present, and the copy is activated explicitly so it shows even when the template is
        /// inactive.
        /// </summary>
        public override uFrame.MVVM.Views.ViewBase AtlasItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            var view = InstantiateView(ScenicAtlasObj.gameObject,viewModel);
            if (view.CreateEventData != null)
                Publish(view.CreateEventData.Value);
            view.gameObject.SetActive(true);
            return view;
        }

        /// <summary>
        /// Nothing extra is needed on add, because the created view is already active.
        /// </summary>
        public override void AtlasItemsAdded(uFrame.MVVM.Views.ViewBase view)
        {
        }

        public override void AtlasItemsRemoved(uFrame.MVVM.Views.ViewBase view)
        {
            base.AtlasItemsRemoved(view);
            // Base removal runs first, then the item's GameObject is destroyed, so removed items
            // are never reused.
            Destroy(view.gameObject);
        }

        /// <summary>
        /// This method is called when LikeSum is changed in the view model for the ScenicAtlasGuiView
        /// </summary>
        public override void LikeSumChanged(string arg1)
        {
        }

        /// <summary>
        /// This method is called when IsLike is changed in the view model for the ScenicAtlasGuiView
        /// </summary>
        public override void IsLikeChanged(bool arg1)
        {
        }

        /// <summary>
        /// This method is called when you should initialize the view model for the ScenicAtlasGuiView
        /// </summary>
        /// <param name="model"></param>
		protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model)
		{
		    base.InitializeViewModel(model);
		}

        /// <summary>
        /// This will be called after the view is injected but before the view is initialized.
        /// </summary>

        public override void Bind()
        {
            base.Bind();
        }
    }
}
