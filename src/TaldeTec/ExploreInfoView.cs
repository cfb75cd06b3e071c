/*
 * Thin view whose InitializeViewModel and Bind overrides only defer to the base view, adding no
 * behaviour of their own.
 */
using TaldeTec;
using UnityEngine;
using UnityEngine.Events;

namespace TaldeTec
{
    // DONT CHANGE CLASS NAME 
    public class ExploreInfoView : ExploreInfoViewBase
    {
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        public override void Bind()
        {
            base.Bind();
        }
    }
}
