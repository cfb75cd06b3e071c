using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    /// <summary>
    /// Component of the award knapsack view; it forwards GetAwardKnapsack to the bound view model.
    /// </summary>
    public class BoxObjBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public BoxObjBase()
        {
        }
        
        /// <summary>
        /// Casts on every read, so it follows whatever model the view is bound to now; a wrong type
        /// throws.
        /// </summary>
        public virtual AwardKnapsackGuiViewModel AwardKnapsackGui
        {
            get
            {
                return ((AwardKnapsackGuiViewModel)(View.ViewModelObject));
            }
        }
        
        public virtual void ExecuteGetAwardKnapsack()
        {
            AwardKnapsackGui.GetAwardKnapsack.OnNext(new GetAwardKnapsackCommand() {
                        Sender = AwardKnapsackGui,
                    });
        }
        
        public virtual void ExecuteGetAwardKnapsack(GetAwardKnapsackCommand command)
        {
            // Any Sender supplied by the caller is replaced with this view's model.
            command.Sender = AwardKnapsackGui;
            AwardKnapsackGui.GetAwardKnapsack.OnNext(command);
        }
    }
}
