/*
 * Empty command published on the view model's GetCode signal.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    public class GetCodeCommand : ViewModelCommand {
        
    }
}
