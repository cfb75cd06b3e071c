/*
 * Forwards four UI actions to the PlaceCommentsInfoViewModel taken from the owning view,
 * publishing each as a command through OnNext on the view model stream of the same name. Every
 * method stamps Sender with that view model, so subscribers can tell which instance raised the
 * command. The overloads take a command the caller built; the others create a new one.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using TaldeTec;

namespace TaldeTec
{ 
    public class PCBottomItemBase : uFrame.MVVM.Views.ViewComponent
    {
        #region AUTO-GENERATED
        public PCBottomItemBase()
        {
        }
		#region PROPERTIES
		public virtual PlaceCommentsInfoViewModel PlaceCommentsInfo
		{
			get
			{
				// The cast runs on every read with no caching, so it follows whatever view model
				// the view holds now. A view model of another type throws InvalidCastException.
				return (PlaceCommentsInfoViewModel)View.ViewModelObject;
			}
		}
		#endregion
		#region COMMAND EVENTS
		public virtual void ExecuteLikeBtn()
		{
			PlaceCommentsInfo.LikeBtn.OnNext(new LikeBtnCommand() { Sender = PlaceCommentsInfo});
		}
		
		public virtual void ExecutePlaceIdChange()
		{
			PlaceCommentsInfo.PlaceIdChange.OnNext(new PlaceIdChangeCommand() { Sender = PlaceCommentsInfo});
		}
		
		public virtual void ExecuteCommands()
		{
			PlaceCommentsInfo.Commands.OnNext(new CommandsCommand() { Sender = PlaceCommentsInfo});
		}
		
		public virtual void ExecutePosBtn()
		{
			PlaceCommentsInfo.PosBtn.OnNext(new PosBtnCommand() { Sender = PlaceCommentsInfo});
		}
		
		public virtual void ExecuteLikeBtn(LikeBtnCommand command)
		{
			// Sender is assigned before OnNext, so subscribers receive the command already
			// stamped. Any Sender the caller chose is replaced.
			command.Sender = PlaceCommentsInfo;
			PlaceCommentsInfo.LikeBtn.OnNext(command);
		}
		
		public virtual void ExecutePlaceIdChange(PlaceIdChangeCommand command)
		{
			command.Sender = PlaceCommentsInfo;
			PlaceCommentsInfo.PlaceIdChange.OnNext(command);
		}
		
		public virtual void ExecuteCommands(CommandsCommand command)
		{
			command.Sender = PlaceCommentsInfo;
			PlaceCommentsInfo.Commands.OnNext(command);
		}
		
		public virtual void ExecutePosBtn(PosBtnCommand command)
		{
			command.Sender = PlaceCommentsInfo;
			PlaceCommentsInfo.PosBtn.OnNext(command);
		}

		#endregion

		#endregion
    }
}
