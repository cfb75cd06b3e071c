/*
 * An empty command type; MainpageControllerBase binds it to VirtualLocHandler, which passes its
 * sender to VirtualLoc.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Json;
    using uFrame.MVVM;
    
    
    public class VirtualLocCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
        
        public VirtualLocCommand()
        {
        }
    }
}
