/*
 * Empty command published on the third-party login view model's LoginWEIBO signal.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    public class LoginWEIBOCommand : ViewModelCommand {
        
    }
}
