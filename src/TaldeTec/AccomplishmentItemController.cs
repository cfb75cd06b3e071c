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
        /// Keeps the base call so the click command is wired and the item is registered with its
        /// view-model manager.
        /// </summary>
        public override void InitializeAccomplishmentItem(AccomplishmentItemViewModel viewModel)
        {
            base.InitializeAccomplishmentItem(viewModel);
        }
    }
    
}
