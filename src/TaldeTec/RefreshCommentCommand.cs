/*
 * Defines an argument-free view-model command with no members of its own.
 */
namespace TaldeTec
{
    
    
    public class RefreshCommentCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
    }
}
