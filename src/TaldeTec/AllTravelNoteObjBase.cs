/*
 * Gives a view component typed access to its owning view's view model by casting
 * View.ViewModelObject to AllTravelNoteGuiViewModel on every read. A view bound to another view
 * model type makes the cast throw.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class AllTravelNoteObjBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public AllTravelNoteObjBase()
        {
        }
        
        public virtual AllTravelNoteGuiViewModel AllTravelNoteGui
        {
            get
            {
                return ((AllTravelNoteGuiViewModel)(View.ViewModelObject));
            }
        }
    }
}
