/*
 * A view component that fires Refresh on the HotelGuiViewModel it reads from its view, either with
 * a new command or with one the caller provides.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class HotelLabelObjBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public HotelLabelObjBase()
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
        
        public virtual void ExecuteRefresh(RefreshCommand command)
        {
            // Sender is written before OnNext so that subscribers never receive a command without
            // this view model as its sender.
            command.Sender = this.HotelGui;
            this.HotelGui.Refresh.OnNext(command);
        }
    }
}
