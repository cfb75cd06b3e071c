/*
 * View component base whose StoreFoodItem property casts the owning view's ViewModelObject to
 * StoreFoodItemViewModel on each read.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class StoreFoodLabelObjBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public StoreFoodLabelObjBase()
        {
        }
        
        public virtual StoreFoodItemViewModel StoreFoodItem
        {
            get
            {
                return ((StoreFoodItemViewModel)(View.ViewModelObject));
            }
        }
    }
}
