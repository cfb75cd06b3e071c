/*
 * Controller for exchange item view models that leaves the base class's registration unchanged.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using TaldeTec;

using uFrame.IOC;

namespace TaldeTec
{
    public class ExchangeItemController : ExchangeItemControllerBase
    {
        public override void InitializeExchangeItem(ExchangeItemViewModel viewModel)
        {
            base.InitializeExchangeItem(viewModel);
        }
    }
		
}
