/*
 * Renders the OneAwards collection. Each item view model gets a clone of the AwardObj template
 * bound to it, and each removed item has its GameObject destroyed. The IsNull flag shows or hides
 * the AwardNullObj placeholder.
 */
namespace TaldeTec
{
	using UnityEngine;
	using System;
	using UniRx;
    using uFrame.MVVM.ViewModels;
    using Object = UnityEngine.Object;

    public class AllAwardView : AllAwardViewBase
	{

	    public AllAwardView()
	    {

	    }

        /// <summary>
        /// Create OneAwards view item
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns>View instance</returns>
	    public override uFrame.MVVM.Views.ViewBase OneAwardsCreateView(ViewModel viewModel)
	    {
	        // Clones the AwardObj template for this view model. The SetActive(true) call below
	        // makes each clone visible whatever the template's active state.
	        var view = this.InstantiateView(AwardObj.gameObject,viewModel);
	        if (view.CreateEventData != null)
	        {
	            Publish(view.CreateEventData.Value);
	        }
	        view.gameObject.SetActive(true);
            return view;
	    }

        /// <summary>
        /// Remove OneAwards view item
        /// </summary>
        /// <param name="view"></param>
        public override void OneAwardsRemoved(uFrame.MVVM.Views.ViewBase view)
        {
            base.OneAwardsRemoved(view);
            // Base removal runs first, then Destroy removes the item's GameObject at the end of
            // the frame.
            Destroy(view.gameObject);
        }

	    public override void IsNullChanged(bool arg1)
	    {
	        // True shows the placeholder and false hides it.
	        AwardNullObj.gameObject.SetActive(arg1);
	    }
    }
}
