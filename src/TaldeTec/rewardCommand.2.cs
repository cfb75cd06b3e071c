/*
 * Empty plain class, distinct from RewardCommand and not derived from ViewModelCommand.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
	
	public class rewardCommand
	{
		
	}
}
