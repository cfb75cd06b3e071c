/*
 * Lets a view component ask the ScenicAreaGuiViewModel of its view to run GetScenicArea by pushing
 * a command into that stream. The view model is cast from View.ViewModelObject on every access.
 */
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class ScenicAreaNodeBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public ScenicAreaNodeBase()
        {
        }
        
        public virtual ScenicAreaGuiViewModel ScenicAreaGui
        {
            get
            {
                return ((ScenicAreaGuiViewModel)(View.ViewModelObject));
            }
        }
        
        public virtual void ExecuteGetScenicArea()
        {
            this.ScenicAreaGui.GetScenicArea.OnNext(new GetScenicAreaCommand() {
                        Sender = this.ScenicAreaGui,
                    });
        }
        
        /// <summary>
        /// Overwrites any Sender already on the caller's command with this view's ScenicAreaGui
        /// before pushing it.
        /// </summary>
        public virtual void ExecuteGetScenicArea(GetScenicAreaCommand command)
        {
            command.Sender = this.ScenicAreaGui;
            this.ScenicAreaGui.GetScenicArea.OnNext(command);
        }
    }
}
