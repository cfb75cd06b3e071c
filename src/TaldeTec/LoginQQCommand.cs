/*
 * Empty command published on the third-party login view model's LoginQQ signal.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    public class LoginQQCommand : ViewModelCommand {
        
    }
}
