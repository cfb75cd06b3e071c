/*
 * Concrete grade view model; it adds nothing and passes the event aggregator to
 * UserGradeGuiViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    
    public class UserGradeGuiViewModel : UserGradeGuiViewModelBase
    {
        
        public UserGradeGuiViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
