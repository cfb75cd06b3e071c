using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The user centre's counts; the base binds them to their texts.
    /// </summary>
    public class UserCenterMainView : UserCenterMainViewBase
    {
        public UserCenterMainView()
        {
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
