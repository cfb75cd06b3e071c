/*
 * Two empty command types on the view-model command base, carrying no extra data.
 */
using TaldeTec;




namespace TaldeTec
{
    public class ResetRouteNameCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
    }

    public class AroundCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
    }
}
