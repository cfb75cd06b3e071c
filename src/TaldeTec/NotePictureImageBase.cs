/*
 * Forwards note clicks to the ClickNote stream of the TravelNoteItemViewModel bound to the owning
 * view. Each send sets that view model as the command's Sender.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class NotePictureImageBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public NotePictureImageBase()
        {
        }
        
        public virtual TravelNoteItemViewModel TravelNoteItem
        {
            get
            {
                return ((TravelNoteItemViewModel)(View.ViewModelObject));
            }
        }
        
        /// <summary>
        /// A new ClickNoteCommand is built per click, so subscribers never receive the same command
        /// object twice from this path.
        /// </summary>
        public virtual void ExecuteClickNote()
        {
            TravelNoteItem.ClickNote.OnNext(new ClickNoteCommand() {
                        Sender = TravelNoteItem,
                    });
        }
        
        public virtual void ExecuteClickNote(ClickNoteCommand command)
        {
            command.Sender = TravelNoteItem;
            TravelNoteItem.ClickNote.OnNext(command);
        }
    }
}
