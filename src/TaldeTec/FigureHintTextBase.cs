using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.Json;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.Views;
using UnityEngine.EventSystems;
using System.Linq;


namespace TaldeTec
{
    // View representing FigureHintText
    /// <summary>
    /// Code-Behind class for FigureHintText View
    /// <para>Derives from the uFrame ViewComponent class</para>
    /// </summary>
    public class FigureHintTextBase : uFrame.MVVM.Views.ViewComponent
    {
    }
}
