/*
 * Empty command published on the set-password view model's SetPassword signal.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class SetPasswordCommand : ViewModelCommand
    {
    }
}
