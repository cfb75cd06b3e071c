/*
 * Empty command pushed by ActivityViewModelBase.ExecuteTask into the Task signal.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
	
	public class TaskCommand : ViewModelCommand
	{
		
	}
}
