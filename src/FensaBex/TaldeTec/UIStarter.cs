/*
 * After the uFrame kernel loads, this component hands LoadMainGui to Tools.Delay and opens
 * GuideGui on each ShowGuideEvent; the subscription is disposed with the component.
 */
using System;
using TaldeTec;
using FensaBex.Common;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace FensaBex.TaldeTec
{
    public class UIStarter : uFrameComponent
    {
        public bool Enable = true;
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            global::TaldeTec.Tools.Delay(0.1f, () =>
            {
                LoadMainGui();
            },this.gameObject);
            uFrameKernel.Instance.OnEvent<ShowGuideEvent>().Subscribe((p) => 
            {
                GuiManager.Instance.Open<View.GuideGui>();
            }).DisposeWith(this);
        }


        private async void LoadMainGui()
        {
            // With Enable off nothing is opened. A logged-in user gets MainGui, and
            // LoginAnimaEndEvent is published only after it has opened; otherwise a LoginHelper is
            // reused or added and started.
            if (!Enable)
            {
                return;
            }
            ScreenUtils.Init();

            //已登陆,直接打开mainui
            if (UserService.Instance.IsLogin())
            {
                await GuiManager.Instance.OpenAsync<MainGui>();
                
                Publish(new LoginAnimaEndEvent());
            }//未登陆情况下，执行登录逻辑，可能会显示注册界面
            else
            {
                var login = gameObject.GetComponent<LoginHelper>();
                if (login == null)
                    login = gameObject.AddComponent<LoginHelper>();
                login.Login(LoginMethod.None);
            }
        }
    }
}
