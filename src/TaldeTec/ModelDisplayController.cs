using uFrame.IOC;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using TaldeTec;

namespace TaldeTec
{
}
