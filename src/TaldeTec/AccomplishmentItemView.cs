using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// One accomplishment: its badge and state go to the AccomplishmentImage, and a click on the
    /// image sends ClickAccomplishment.
    /// </summary>
    public class AccomplishmentItemView : AccomplishmentItemViewBase
    {
        public AccomplishmentItemView()
        {
        }

        public override void BadgePictureChanged(Texture2D arg1)
        {
            AccomplishmentImage.SetAwardImage(arg1);
        }

        public override void StateChanged(int arg1)
        {
            AccomplishmentImage.SetState(arg1);
        }

        /// <summary>
        /// Called by the AccomplishmentImage when it is tapped.
        /// </summary>
        public void Click()
        {
            ExecuteClickAccomplishment();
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
