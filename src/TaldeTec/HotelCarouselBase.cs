/*
 * Lets a view component ask the HotelGuiViewModel behind its view to refresh by pushing a
 * RefreshCommand into its Refresh stream.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class HotelCarouselBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public HotelCarouselBase()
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
        /// Reuses the caller's command after setting Sender to this view's HotelGui, so any
        /// subscriber can tell which view model it came from.
        /// </summary>
        public virtual void ExecuteRefresh(RefreshCommand command)
        {
            command.Sender = this.HotelGui;
            this.HotelGui.Refresh.OnNext(command);
        }
    }
}
