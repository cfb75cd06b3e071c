/*
 * Routes picture clicks from a view component to the ClickPicture stream of the AtlasItemViewModel
 * behind its view. The view model is cast from View.ViewModelObject on each access.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class AtlasItemImageBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public AtlasItemImageBase()
        {
        }
        
        public virtual AtlasItemViewModel AtlasItem
        {
            get
            {
                return ((AtlasItemViewModel)(View.ViewModelObject));
            }
        }
        
        public virtual void ExecuteClickPicture()
        {
            AtlasItem.ClickPicture.OnNext(new ClickPictureCommand() {
                        Sender = AtlasItem,
                    });
        }
        
        /// <summary>
        /// Stamps the caller's command with this view's AtlasItem as Sender and then pushes it,
        /// discarding any earlier Sender.
        /// </summary>
        public virtual void ExecuteClickPicture(ClickPictureCommand command)
        {
            command.Sender = AtlasItem;
            AtlasItem.ClickPicture.OnNext(command);
        }
    }
}
