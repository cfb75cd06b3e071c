namespace TaldeTec
{
	using UnityEngine;
	using System;
	using UniRx;
    using uFrame.MVVM.ViewModels;
    using Object = UnityEngine.Object;

    /// <summary>
    /// List of collected boxes; each entry is a clone of BoxObj.
    /// </summary>
    public class AwardKnapsackView : AwardKnapsackViewBase
	{

	    public AwardKnapsackView()
	    {

	    }

        /// <summary>
        /// Create BoxItems view item
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns>View instance</returns>
	    public override uFrame.MVVM.Views.ViewBase BoxItemsCreateView(ViewModel viewModel)
	    {
	        var view = this.InstantiateView(BoxObj.gameObject,viewModel);
	        // Publishes the view's creation event only when one was set.
	        if (view.CreateEventData != null)
	        {
	            Publish(view.CreateEventData.Value);
	        }
	        // The clone is activated here, letting the BoxObj template stay inactive in the scene.
	        view.gameObject.SetActive(true);
            return view;
	    }

        /// <summary>
        /// Item BoxItems view added to collection BoxItems
        /// </summary>
        /// <param name="view"></param>
        public override void BoxItemsAdded(uFrame.MVVM.Views.ViewBase view)
        {
            
        }

        /// <summary>
        /// Remove BoxItems view item
        /// </summary>
        /// <param name="view"></param>
        public override void BoxItemsRemoved(uFrame.MVVM.Views.ViewBase view)
        {
            base.BoxItemsRemoved(view);
            // Base cleanup runs first, then the object is destroyed to match the clone made on
            // creation.
            Destroy(view.gameObject);
        }
        protected override void InitializeViewModel(ViewModel model)
	    {
	        base.InitializeViewModel(model);
	        
	    }
	    
	    public override void Bind()
	    {
	        base.Bind();
	    }
	}
}
