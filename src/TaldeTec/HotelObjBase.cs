/*
 * Gives the hotel card typed access to its TravelHotelLabelItemViewModel and sends Click commands
 * through it, with the view model as sender.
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
    public class HotelObjBase : ViewComponent
    { 
        public virtual TravelHotelLabelItemViewModel TravelHotelLabelItem {
            // The explicit cast throws if the view holds another view model type.
            get { return (TravelHotelLabelItemViewModel)this.View.ViewModelObject;}
        } 
        
        public virtual void ExecuteClick()
        {
            TravelHotelLabelItem.Click.OnNext(new ClickCommand(){ Sender = TravelHotelLabelItem});
        }
        
        public virtual void ExecuteClick(ClickCommand command)
        {
            // Overwrites any Sender already on the command before publishing it.
            command.Sender = TravelHotelLabelItem;
            TravelHotelLabelItem.Click.OnNext(command);
        }
    }
    
}
