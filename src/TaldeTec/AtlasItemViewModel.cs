/*
 * Declares two parameterless command types, ClickPictureCommand and SaveCommand, and the concrete
 * AtlasItemViewModel, which only passes the event aggregator on to AtlasItemViewModelBase.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    
    public class ClickPictureCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
        
        public ClickPictureCommand()
        {
        }
    }
    
    public class SaveCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
        
        public SaveCommand()
        {
        }
    }
    
    public class AtlasItemViewModel : AtlasItemViewModelBase
    {
        
        public AtlasItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
