/*
 * A command type with no members of its own; MainpageControllerBase binds it to LocateHandler.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Json;
    using uFrame.MVVM;
    
    
    public class LocateCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
        
        public LocateCommand()
        {
        }
    }
}
