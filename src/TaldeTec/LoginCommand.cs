/*
 * Empty view-model command with no payload of its own.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    public class LoginCommand : ViewModelCommand {
        
    }
}
