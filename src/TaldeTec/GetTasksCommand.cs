/*
 * Empty command sent by ActivityCommonTaskViewModelBase.ExecuteGetTasks through the GetTasks
 * signal.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
	
	public class GetTasksCommand : ViewModelCommand
	{
		
	}
}
