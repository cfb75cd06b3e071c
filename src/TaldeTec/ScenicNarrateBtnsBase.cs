/*
 * View component base giving typed access to the owning view's ScenicInformationGuiViewModel, cast
 * from ViewModelObject each time it is read.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class ScenicNarrateBtnsBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public ScenicNarrateBtnsBase()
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
