/*
 * Casts the owning view's view model to HotelGuiViewModel and forwards refresh requests into its
 * Refresh stream through OnNext.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class HotelServiceObjBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public HotelServiceObjBase()
        {
        }
        
        public virtual HotelGuiViewModel HotelGui
        {
            get
            {
                return ((HotelGuiViewModel)(View.ViewModelObject));
            }
        }
        
        public virtual void ExecuteRefresh()
        {
            this.HotelGui.Refresh.OnNext(new RefreshCommand() {
                        Sender = this.HotelGui,
                    });
        }
        
        /// <summary>
        /// The overload lets a caller prepare a command beforehand; only its Sender is changed here
        /// before it is pushed.
        /// </summary>
        public virtual void ExecuteRefresh(RefreshCommand command)
        {
            command.Sender = this.HotelGui;
            this.HotelGui.Refresh.OnNext(command);
        }
    }
}
