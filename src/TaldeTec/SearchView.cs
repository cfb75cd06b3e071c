/*
 * Concrete search view; both overrides only defer to SearchViewBase, leaving room for custom
 * initialization and binding.
 */
using FensaBex.Common;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

namespace TaldeTec
{
    public class SearchView : SearchViewBase
    {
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
