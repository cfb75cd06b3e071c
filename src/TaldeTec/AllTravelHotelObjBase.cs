/*
 * Gives components on a view typed access to that view's AllTravelHotelGuiViewModel.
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
    public class AllTravelHotelObjBase : ViewComponent
    { 
        public virtual AllTravelHotelGuiViewModel AllTravelHotelGui {
            // The explicit cast throws if the view is bound to a view model of another type.
            get { return (AllTravelHotelGuiViewModel)this.View.ViewModelObject;}
        } 
    }
    
}
