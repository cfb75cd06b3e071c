/*
 * Empty command published on the third-party login view model's LoginWX signal.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    public class LoginWXCommand : ViewModelCommand {
        
    }
}
