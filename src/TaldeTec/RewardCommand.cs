/*
 * Empty command pushed by ActivityViewModelBase.ExecuteReward into the Reward signal.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
	
	public class RewardCommand : ViewModelCommand
	{
		
	}
}
