/*
 * Keeps a vibration on/off flag and vibrates the device through Handheld.Vibrate only while that
 * flag is true; otherwise Shake just logs. Once the uFrame kernel has loaded, the component
 * resolves SettingService and PlayerSettingGuiController from the container. It seeds the flag
 * from the stored Shake setting and then follows the settings view model's EnableShakeProperty, so
 * toggles take effect at once. The same setup runs again on every LoginEvent. Instance is a static
 * handle to whichever component last ran Awake.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using TaldeTec;
using UniRx;

namespace FensaBex.Common
{
    public class ShakeHelp : uFrame.Kernel.uFrameComponent
    {
        [Inject]
        public PlayerSettingGuiController PlayerSettingGuiController { get; set; }

        [Inject]
        public SettingService SettingService { get; set; }


        //记录当前的震动状态 这用户在设置界面关闭震动后依然能生效
        private bool isShake = false;

        /// <summary>
        /// The getter is private, so other classes can set the flag but only this class reads it.
        /// </summary>
        public bool IsShake
        {
            private get
            {
                return isShake;
            }
            set
            {
                isShake = value;
            }
        }

        public static ShakeHelp Instance { get; private set; }

        public void Awake()
        {
            Instance = this;
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();

            // Resolved explicitly, replacing any injected values, because UserSetting below
            // dereferences SettingService and would throw if it were null.
            SettingService = uFrameKernel.Container.Resolve<SettingService>();
            PlayerSettingGuiController = uFrameKernel.Container.Resolve<PlayerSettingGuiController>();
            UserSetting();

            this.OnEvent<LoginEvent>()
                .Subscribe(Login)
                .DisposeWith(this);
        }

        void Login(LoginEvent evt)
        {
            UserSetting();
        }

        void UserSetting()
        {
            // The stored setting is read first; if the settings controller or its view model is
            // null, this value stays in force.
            isShake = SettingService.Shake;
            if (PlayerSettingGuiController != null)
            {
                var vm = PlayerSettingGuiController.PlayerSettingVM;
                if (vm != null)
                {
                    // Each change of EnableShakeProperty overwrites the flag; the subscription is
                    // disposed together with this component.
                    vm.EnableShakeProperty.Subscribe((p) =>
                    {
                        Debug.Log("设置ShakeHapl" + p);
                        isShake = p;
                    }).DisposeWith(this);
                }
            }
        }

        public void Shake()
        {
            if (isShake)
                Handheld.Vibrate();
            else
                Debug.Log("震动被禁止");
        }
    }
}
