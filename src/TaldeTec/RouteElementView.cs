/*
 * When RefreshView turns true, forwards the current RouteItems collection to any handler assigned
 * to UpdateView.
 */
using System;
using FensaBex.Common;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class RouteElementView : RouteElementViewBase
    {
        public Action<ModelCollection<RouteItemViewModel>> UpdateView;
        public override void IsRefreshViewChanged(bool arg1)
        {
            base.IsRefreshViewChanged(arg1);
            if (arg1)
            {
                // With no handler assigned, the null-conditional call does nothing.
                UpdateView?.Invoke(RouteElement.RouteItems);
            }
        }
    }
}
