/*
 * A command type that declares no members of its own beyond ViewModelCommand.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


namespace TaldeTec
{
    public class ClickPlaceCommand : ViewModelCommand
    {
    }
}
