/*
 * Mirrors the sign-in view model onto a SignItem component on the same object; sign state and
 * count are sent whenever either one changes.
 */
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The user's sign-in; the base binds its properties.
    /// </summary>
    public class UserSignView : UserSignViewBase
    {
        public UserSignView()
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

        /// <summary>
        /// Also refreshes the count from the view model, so a flag change alone keeps the count
        /// shown. A missing SignItem makes this throw.
        /// </summary>
        public override void IsSignChanged(bool arg1)
        {
            var signItem = GetComponent<SignItem>();
            signItem.SetIsSign(arg1);
            signItem.SetCount(UserSign.SignCount);
        }

        public override void SignCountChanged(int arg1)
        {
            GetComponent<SignItem>().SetCount(arg1);
        }
    }
}
