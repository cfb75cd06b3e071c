/*
 * Entry screen that offers private account login and embeds a third-party login panel. Any
 * LoginEvent closes and releases it.
 */
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class UserLoginGui : BaseGui
    {
        private GameObject _loginBtnGo;

        public override void Init()
        {
            base.Init();
            var reference = GetComponent<GameObjectRef>();

            EventTriggerListener.Get(reference["PrivateLogin"]).OnClick += OnClickPrivateLogin;
            // The panel is cloned from a referenced prefab and parented with worldPositionStays
            // false, so it keeps its local layout under this screen.
            var thirdLoginGo = Object.Instantiate(reference["ThirdLoginGui"]);
            thirdLoginGo.transform.SetParent(transform, false);

            this.OnEvent<LoginEvent>()
                .Subscribe(OnLogin)
                .DisposeWith(this);
        }

        private void OnClickPrivateLogin(GameObject obj)
        {
            GuiManager.Instance.Open<LoginGui>();
        }

        public override void SetArgs()
        {
            base.SetArgs();
        }

        public override void Open()
        {
            base.Open();
        }

        public override void Close()
        {
            base.Close();
            GuiManager.Instance.ReleaseGui(this);
        }

        public void OnLogin(LoginEvent events)
        {
            // Closing here also releases the GUI through the Close override.
            Close();
        }
    }
}
