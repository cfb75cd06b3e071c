/*
 * Thin view whose InitializeViewModel and Bind overrides only pass through to the base view, so
 * all binding behaviour is inherited.
 */
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace TaldeTec
{
    // DONT CHANGE CLASS NAME 
    public class RouteInfoView : RouteInfoViewBase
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
