/*
 * Lets the food carousel trigger its view model's Refresh command, with that view model stamped as
 * the sender.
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
    public class FoodCarouselBase : ViewComponent
    { 
        /// <summary>
        /// The explicit cast throws if the view is bound to anything other than
        /// StoreFoodGuiViewModel.
        /// </summary>
        public virtual StoreFoodGuiViewModel StoreFoodGui {
            get { return (StoreFoodGuiViewModel)this.View.ViewModelObject;}
        } 
        
        public virtual void ExecuteRefresh()
        {
            this.StoreFoodGui.Refresh.OnNext(new RefreshCommand(){ Sender = this.StoreFoodGui});
        }
        
        public virtual void ExecuteRefresh(RefreshCommand command)
        {
            // Any Sender the caller already set is overwritten.
            command.Sender = this.StoreFoodGui;
            this.StoreFoodGui.Refresh.OnNext(command);
        }
    }
    
}
