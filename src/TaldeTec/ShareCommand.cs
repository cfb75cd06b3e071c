/*
 * Empty command pushed by ActivityViewModelBase.ExecuteShare into the Share signal.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
	
	public class ShareCommand : ViewModelCommand
	{
		
	}
}
