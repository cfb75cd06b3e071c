/*
 * Exposes the owning view's view model as AllStoreFoodGuiViewModel. A view bound to another type
 * makes the cast throw.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class StoreFoodObjBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public StoreFoodObjBase()
        {
        }
        
        public virtual AllStoreFoodGuiViewModel AllStoreFoodGui
        {
            get
            {
                return ((AllStoreFoodGuiViewModel)(View.ViewModelObject));
            }
        }
    }
}
