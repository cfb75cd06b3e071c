using UnityEngine;
using uFrame.MVVM.ViewModels;
using TaldeTec;

namespace TaldeTec
{
    public class IsAdministratorView : IsAdministratorViewBase
    {
        public IsAdministratorView()
        {
        }

        /// <summary>
        /// Forwards every administrator flag change to CheckQRCode.
        /// </summary>
        public override void IsAdministratorChanged(bool arg1)
        {
            CheckQRCode.SetAdministor(arg1);
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void AfterBind()
        {
            base.AfterBind();
            // Asks for the administrator status after binding completes.
            GetPersonal();
        }

        #region ViewModel绑定方法

        public void GetPersonal()
        {
            // Commands need a bound view model.
            if (!IsBound) return;
            ExecuteGetAdministrator();
        }

        #endregion
    }
}
