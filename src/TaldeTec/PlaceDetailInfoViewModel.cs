/*
 * Concrete PlaceDetailInfoViewModel that adds nothing to its generated base and only forwards the
 * event aggregator to it.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec {
    public class PlaceDetailInfoViewModel : PlaceDetailInfoViewModelBase {

        public PlaceDetailInfoViewModel(IEventAggregator aggregator) : base(aggregator) {
          
        }
    }
}
