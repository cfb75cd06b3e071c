/*
 * Fades in the startup logo and publishes StartupCompleteEvent once the two-second fade has
 * finished and the uFrame kernel has loaded, in whichever order these happen. Each of the two
 * paths sets its own flag and then calls Check.
 */
using DG.Tweening;
using FensaBex.Common;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class StartupGui : uFrameComponent
    {
        public Image Logo;
        private bool _isAnimationReady;
        private bool _isKernelLoaded;

        public StartupGui()
        {

        }

        protected override void Start()
        {
            base.Start();
            // Snaps alpha to 0 at once so the fade always starts from transparent.
            Logo.DOFade(0, 0);
            Logo.DOFade(1, 2).SetEase(Ease.Linear).OnComplete(() =>
            {
                _isAnimationReady = true;
                Debug.Log("Animation is ready.");
                Check();
            });
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            _isKernelLoaded = true;
            Debug.Log("Kernel Loaded.");
            Check();
        }

        private void Check()
        {
            if (_isAnimationReady && _isKernelLoaded)
            {
                Publish(new StartupCompleteEvent());
            }
        }
    }
}
