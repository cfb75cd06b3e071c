/*
 * Empty ViewModelCommand subclass; NicknameTextBase assigns Sender and pushes it with OnNext.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
	public class GetPersonalInfoCommand : ViewModelCommand
	{
	}
}
