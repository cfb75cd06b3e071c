/*
 * Checks network reachability once the kernel has loaded and publishes CheckNetworkEvent with the
 * result, pass or fail. A failed check also asks NetErrorGui to show itself, and that panel's
 * retry button runs the same check again.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class CheckNetwork : uFrameComponent
    {
        [Inject]
        public CommonService CommonService { get; set; }

        public NetErrorGui NetErrorGui;

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            // This replaces the injected property with a container lookup before Check uses the
            // service.
            CommonService = uFrameKernel.Container.Resolve<CommonService>();
            Check();
            NetErrorGui.SetAction(Check);
        }

        private async void Check()
        {
            bool result= await CommonService.CheckNet();
            if (!result)
            {
                this.NetErrorGui.ShowThis();
            }
            Publish(new CheckNetworkEvent(){IsOK = result });
        }

    }
}
