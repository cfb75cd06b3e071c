/*
 * Passes a true IsRefreshView value on to the UpdateView callback, which other code sets; false
 * values only reach the base handler.
 */
namespace TaldeTec {
    using System;
    using DG.Tweening;
    using UniRx;
    using uFrame.Kernel;
    using UnityEngine;

    public class FigureSetMealView : FigureSetMealViewBase
    {
        public Action UpdateView;

        public override void IsRefreshViewChanged(bool arg1)
        {
            base.IsRefreshViewChanged(arg1);

            if (arg1)
            {
                UpdateView?.Invoke();
            }
        }
    }
}
