using Assets.Code.Grade.Services;
namespace TaldeTec
{
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;

using uFrame.MVVM.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
#if UNITY_5_4_OR_NEWER
using UnityEngine.Events;
#endif
using uFrame.MVVM.Bindings;

	public class IsAdministratorView : IsAdministratorViewBase {
		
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

		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
			base.InitializeViewModel(model);
		}
		
		public override void Bind() {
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
