/*
 * Declares an empty view-model command type in the TaldeTec namespace.
 */
using uFrame.Kernel;

using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine.Events;



namespace TaldeTec
{
    public class AddLoveCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
    }

}
