/*
 * Tap view that relies entirely on its base class; its initialization and binding overrides only
 * call the base methods.
 */
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UniRx;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace TaldeTec
{
    public class TapView : TapViewBase
    {

        public TapView() : base()
        {
        }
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
