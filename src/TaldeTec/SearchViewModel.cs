/*
 * Concrete search view model that passes its event aggregator straight to SearchViewModelBase and
 * adds nothing further.
 */
namespace TaldeTec
{
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel;
    using TaldeTec;
    
    
    public class SearchViewModel : SearchViewModelBase
    {
        public SearchViewModel(IEventAggregator aggregator)  : 
                base(aggregator)
        {
        }
    }
}
