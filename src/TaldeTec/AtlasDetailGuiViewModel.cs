/*
 * Declares five parameterless command types and the concrete AtlasDetailGuiViewModel. The commands
 * carry no data, so the type alone tells which action was requested.
 */
namespace TaldeTec
{
    using UnityEngine;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using UniRx;
    
    public class GetAtlasCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
        
        public GetAtlasCommand()
        {
        }
    }
    
    public class ClickNoteCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
        
        public ClickNoteCommand()
        {
        }
    }
    
    public class GetScenicAreaCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
        
        public GetScenicAreaCommand()
        {
        }
    }
    
    public class ChooseFlightNumberCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
        
        public ChooseFlightNumberCommand()
        {
        }
    }
    
    public class LikeCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
        
        public LikeCommand()
        {
        }
    }
    
    public class AtlasDetailGuiViewModel : AtlasDetailGuiViewModelBase
    {
        
        /// <summary>
        /// Adds nothing beyond passing the aggregator to the base constructor, so any state or
        /// behaviour lives in AtlasDetailGuiViewModelBase.
        /// </summary>
        public AtlasDetailGuiViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
