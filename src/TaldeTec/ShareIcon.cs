using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.Views;

/// <summary>
/// This class is the View class for ShareIcon.  Be careful of editing as it will not be replaced after its first generations /// unless you manually delete the file. Do not modify class name of file name.
/// </summary>
namespace TaldeTec {
    public partial class ShareIcon : ShareIconBase
    {
    }
    
}
