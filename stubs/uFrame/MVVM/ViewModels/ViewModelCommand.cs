// Stand-in for uFrame.MVVM.ViewModels.IViewModelCommand and ViewModelCommand (uFrame MVVM): a command object carrying the view model that sent it.
namespace uFrame.MVVM.ViewModels
{
    public interface IViewModelCommand
    {
        ViewModel Sender { get; set; }
    }

    public class ViewModelCommand : IViewModelCommand
    {
        public ViewModel Sender { get; set; }
    }
}
