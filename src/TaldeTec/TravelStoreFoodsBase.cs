/*
 * View component base with a ScenicInformationGui property that casts the owning view's
 * ViewModelObject to that view model type on each read.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class TravelStoreFoodsBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public TravelStoreFoodsBase()
        {
        }
        
        public virtual ScenicInformationGuiViewModel ScenicInformationGui
        {
            get
            {
                return ((ScenicInformationGuiViewModel)(View.ViewModelObject));
            }
        }
    }
}
