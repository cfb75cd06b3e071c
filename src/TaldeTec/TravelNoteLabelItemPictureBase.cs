/*
 * Pushes ClickNote commands into the TravelNoteLabelItemViewModel cast from its view, either with
 * a new command or with a caller's command.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class TravelNoteLabelItemPictureBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public TravelNoteLabelItemPictureBase()
        {
        }
        
        public virtual TravelNoteLabelItemViewModel TravelNoteLabelItem
        {
            get
            {
                return ((TravelNoteLabelItemViewModel)(View.ViewModelObject));
            }
        }
        
        public virtual void ExecuteClickNote()
        {
            TravelNoteLabelItem.ClickNote.OnNext(new ClickNoteCommand() {
                        Sender = TravelNoteLabelItem,
                    });
        }
        
        /// <summary>
        /// The caller's command is reused; only its Sender is set to this view's
        /// TravelNoteLabelItem before OnNext.
        /// </summary>
        public virtual void ExecuteClickNote(ClickNoteCommand command)
        {
            command.Sender = TravelNoteLabelItem;
            TravelNoteLabelItem.ClickNote.OnNext(command);
        }
    }
}
