/*
 * View component base that reads its view's view model as ScenicInformationGuiViewModel, casting
 * it again on every access.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class TravelHotelsBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public TravelHotelsBase()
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
