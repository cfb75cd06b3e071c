/*
 * Sends GetAtlas and Like commands into the ScenicAtlasGuiViewModel behind the owning view.
 * Parameterless methods build a new command with that view model as Sender. Overloads accept a
 * prepared command and reset its Sender before calling OnNext.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class ScenicAtlasObjBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public ScenicAtlasObjBase()
        {
        }
        
        public virtual ScenicAtlasGuiViewModel ScenicAtlasGui
        {
            get
            {
                return ((ScenicAtlasGuiViewModel)(View.ViewModelObject));
            }
        }
        
        public virtual void ExecuteGetAtlas()
        {
            this.ScenicAtlasGui.GetAtlas.OnNext(new GetAtlasCommand() {
                        Sender = this.ScenicAtlasGui,
                    });
        }
        
        /// <summary>
        /// A fresh LikeCommand is created for every call.
        /// </summary>
        public virtual void ExecuteLike()
        {
            this.ScenicAtlasGui.Like.OnNext(new LikeCommand() {
                        Sender = this.ScenicAtlasGui,
                    });
        }
        
        public virtual void ExecuteGetAtlas(GetAtlasCommand command)
        {
            command.Sender = this.ScenicAtlasGui;
            this.ScenicAtlasGui.GetAtlas.OnNext(command);
        }
        
        /// <summary>
        /// Sender is forced to this view's ScenicAtlasGui, so subscribers always see the same
        /// sender whatever the caller set.
        /// </summary>
        public virtual void ExecuteLike(LikeCommand command)
        {
            command.Sender = this.ScenicAtlasGui;
            this.ScenicAtlasGui.Like.OnNext(command);
        }
    }
}
