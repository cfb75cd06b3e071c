/*
 * Empty command type that, unlike the other commands here, derives from no base class.
 */
using UniRx;
using uFrame.Kernel;

namespace TaldeTec
{
	public class SetMuteCommand
	{
	}
}
