/*
 * Concrete PublicPlaceDetailInfoViewModel with no members of its own; it only passes the event
 * aggregator to its generated base class.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec {
    public class PublicPlaceDetailInfoViewModel : PublicPlaceDetailInfoViewModelBase {

        public PublicPlaceDetailInfoViewModel(IEventAggregator aggregator) : base(aggregator) {

        }
    }
}
