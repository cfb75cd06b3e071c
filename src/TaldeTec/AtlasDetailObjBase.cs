/*
 * Lets a view component send GetAtlas and Save commands into the AtlasDetailGuiViewModel of the
 * view it belongs to. The parameterless methods each build a new command whose Sender is that view
 * model. The overloads take a command from the caller, overwrite its Sender and push it with
 * OnNext, so subscribers always see this view's view model as the sender.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class AtlasDetailObjBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public AtlasDetailObjBase()
        {
        }
        
        public virtual AtlasDetailGuiViewModel AtlasDetailGui
        {
            get
            {
                return ((AtlasDetailGuiViewModel)(View.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Builds a fresh command on each call, so consecutive calls never share an object.
        /// </summary>
        public virtual void ExecuteGetAtlas()
        {
            this.AtlasDetailGui.GetAtlas.OnNext(new GetAtlasCommand() {
                        Sender = this.AtlasDetailGui,
                    });
        }
        
        public virtual void ExecuteSave()
        {
            this.AtlasDetailGui.Save.OnNext(new SaveCommand() {
                        Sender = this.AtlasDetailGui,
                    });
        }
        
        /// <summary>
        /// Any Sender the caller already set is replaced before the command is pushed.
        /// </summary>
        public virtual void ExecuteGetAtlas(GetAtlasCommand command)
        {
            command.Sender = this.AtlasDetailGui;
            this.AtlasDetailGui.GetAtlas.OnNext(command);
        }
        
        public virtual void ExecuteSave(SaveCommand command)
        {
            command.Sender = this.AtlasDetailGui;
            this.AtlasDetailGui.Save.OnNext(command);
        }
    }
}
