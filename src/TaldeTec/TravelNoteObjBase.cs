/*
 * Gives components typed access to the view's ScenicInformationGuiViewModel; the cast throws if
 * another view model type is bound.
 */
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.IOC;

namespace TaldeTec
{
    public class TravelNoteObjBase : ViewComponent
    { 
        public virtual ScenicInformationGuiViewModel ScenicInformationGui {
            get { return (ScenicInformationGuiViewModel)this.View.ViewModelObject;}
        } 
    }
    
}
