/*
 * Opens the detail window when an accomplishment item is clicked and fills it from that item's
 * view model.
 */
using Newtonsoft.Json;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace TaldeTec
{
    public partial class AccomplishmentItemController : AccomplishmentItemControllerBase
    {

        
        
        public AccomplishmentItemController()
        {
        }
        /// <summary>
        /// The base wires up the click command and registers the item, and this override keeps that
        /// unchanged.
        /// </summary>
        public override void InitializeAccomplishmentItem(AccomplishmentItemViewModel viewModel)
        {
            base.InitializeAccomplishmentItem(viewModel);
        }

        /// <summary>
        /// A tapped badge opens its detail: name, badge, the date it was earned and its condition.
        /// </summary>
        public override async void ClickAccomplishment(AccomplishmentItemViewModel viewModel)
        {
            base.ClickAccomplishment(viewModel);
            // The window is filled only after OpenAsync completes. Because the method is async
            // void, the command returns before then, and an exception from the open does not reach
            // the caller.
            var gui = await FensaBex.Common.GuiManager.Instance.OpenAsync<AccomplishmentDetailGui>();
            gui.SetData(viewModel.Name, viewModel.BadgePicture, viewModel.State, viewModel.GetTime, viewModel.Condition);
        }
    }
    
}
