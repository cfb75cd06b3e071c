/*
 * Hides its own GameObject while AR scan mode is active and shows it again on exit; both
 * subscriptions are disposed with the component.
 */
using Assets.Code.Common.SimpleClasses;
using UniRx;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    public class HideWhenEnterArScanMode : uFrameComponent
    {
        public override void KernelLoaded()
        {
            base.KernelLoaded();

            OnEvent<EnterArScanMode>()
                .Subscribe(p => gameObject.SetActive(false))
                .DisposeWith(this);

            OnEvent<ExitArScanMode>()
                .Subscribe(p => gameObject.SetActive(true))
                .DisposeWith(this);
        }
        
    }
}
