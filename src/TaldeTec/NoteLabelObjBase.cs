/*
 * A view component that sends ClickNote commands to the TravelNoteLabelItemViewModel it casts from
 * its view's ViewModelObject. The plain overload makes a new command and the other reuses the
 * caller's.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class NoteLabelObjBase : uFrame.MVVM.Views.ViewComponent
    {
        
        public NoteLabelObjBase()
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
        /// The caller's Sender is overwritten with this view's TravelNoteLabelItem before the
        /// command enters the ClickNote stream.
        /// </summary>
        public virtual void ExecuteClickNote(ClickNoteCommand command)
        {
            command.Sender = TravelNoteLabelItem;
            TravelNoteLabelItem.ClickNote.OnNext(command);
        }
    }
}
