/*
 * Empty command type for RefreshEvent; it carries only inherited members such as the Sender the
 * controller reads.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using TaldeTec;

namespace TaldeTec
{
    public class RefreshEventCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
    }
}
