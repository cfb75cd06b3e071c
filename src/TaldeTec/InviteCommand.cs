/*
 * Empty command pushed by ActivityViewModelBase.ExecuteInvite into the Invite signal.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
	
	public class InviteCommand : ViewModelCommand
	{
		
	}
}
