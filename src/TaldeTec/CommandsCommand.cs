/*
 * Empty view-model command type with no payload of its own.
 */
using uFrame.MVVM.ViewModels;

namespace TaldeTec 
{
    public class CommandsCommand : ViewModelCommand
    {
    }
}
