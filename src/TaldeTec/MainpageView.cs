using System;
using UnityEngine;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    /// <summary>
    /// Put any extra code that you want to maintain here, MainpageView inherits from MainpageViewBase.
    /// </summary>
    public class MainpageView : MainpageViewBase
    {
        private void Awake()
        {
            // The view creates its own "MainPage" view model in Awake, and the event subscription
            // is disposed with this view.
            var controller = uFrameKernel.Container.Resolve<MainpageController>();
            ViewModelObject = controller.Create("MainPage");

            this.OnEvent<ResetMainRouteNameEvent>().Subscribe(a=>
            {
                ExecuteResetRouteName();
            }).DisposeWith(this);
        }
    }
}
