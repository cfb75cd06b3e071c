/*
 * Shows the player's own awards. Each OneAwards item view model is bound to a clone of the
 * MineAwardObj template and activated, and each removed item has its GameObject destroyed. The
 * IsNullAward flag is handed to MineAwardNullObj.SetNull.
 */
namespace TaldeTec
{
	using UnityEngine;
	using System;
	using UniRx;
    using uFrame.MVVM.ViewModels;
    using Object = UnityEngine.Object;

    public class MineAwardView : MineAwardViewBase
	{

	    public MineAwardView()
	    {

	    }

        /// <summary>
        /// Create OneAwards view item
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns>View instance</returns>
	    public override uFrame.MVVM.Views.ViewBase OneAwardsCreateView(ViewModel viewModel)
	    {
	        var view = this.InstantiateView(MineAwardObj.gameObject, viewModel);
	        if (view.CreateEventData != null)
	        {
	            // When the item has creation event data, it is published before the clone is
	            // activated and returned.
	            Publish(view.CreateEventData.Value);
	        }
	        view.gameObject.SetActive(true);
            return view;
	    }

        /// <summary>
        /// Item OneAwards view added to collection OneAwards
        /// </summary>
        /// <param name="view"></param>
        public override void OneAwardsAdded(uFrame.MVVM.Views.ViewBase view)
        {
           
        }

        /// <summary>
        /// Remove OneAwards view item
        /// </summary>
        /// <param name="view"></param>
        public override void OneAwardsRemoved(uFrame.MVVM.Views.ViewBase view)
        {
            base.OneAwardsRemoved(view);
            // Destroy is deferred to the end of the frame, after the base removal has already run.
            Destroy(view.gameObject);
        }

	    public override void IsNullAwardChanged(bool arg1)
	    {
	        MineAwardNullObj.SetNull(arg1);
	    }

	    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
	    {
	        base.InitializeViewModel(model);
	    }

	    public override void Bind()
	    {
	        base.Bind();
	    }
	}
}
