/*
 * On each refresh passed true, runs the base handling and then any delegate in UpdateView; with
 * none assigned, nothing more happens.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

namespace TaldeTec
{
    public class SetMealShowView : SetMealShowViewBase
    {
        public Action UpdateView;

        public SetMealShowView()
        {
        }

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
