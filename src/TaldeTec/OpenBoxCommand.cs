/*
 * The controller's OpenBoxHandler casts this command's Sender to the treasure box view model.
 */
namespace TaldeTec
{
    public class OpenBoxCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
    }
}
