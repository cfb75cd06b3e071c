/*
 * A command type with no members of its own; MainpageControllerBase binds it to ARLocateHandler.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Json;
    using uFrame.MVVM;
    
    
    public class ARLocateCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
        
        public ARLocateCommand()
        {
        }
    }
}
