/*
 * Empty command published on the view model's LoginByCode signal.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    public class LoginByCodeCommand : ViewModelCommand {
        
    }
}
