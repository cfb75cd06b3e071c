/*
 * Empty ViewComponent subclass with no members of its own.
 */
using uFrame.Kernel;
using uFrame.MVVM.Views;
using UnityEngine;
using UniRx;

namespace TaldeTec
{
    public class SceneIconBase : ViewComponent
    {          
    }
}
