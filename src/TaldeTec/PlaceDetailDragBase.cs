/*
 * Turns eight UI actions into commands on the PlaceDetailInfoViewModel bound to the owning view.
 * Every Execute method stamps Sender with that view model, then publishes through OnNext on the
 * view model stream with the same name. The parameterless forms allocate a fresh command per call.
 * The overloads take a caller's command and overwrite its Sender, so handlers always receive the
 * view model as the source regardless of how the command was built.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using TaldeTec;

namespace TaldeTec
{ 
    public class PlaceDetailDragBase : uFrame.MVVM.Views.ViewComponent
    {
        #region AUTO-GENERATED
        public PlaceDetailDragBase()
        {
        }
		#region PROPERTIES
		public virtual PlaceDetailInfoViewModel PlaceDetailInfo
		{
			get
			{
				// The cast is not cached, so each read reflects the view's current
				// ViewModelObject. A view model of the wrong type throws InvalidCastException, and
				// a null View throws NullReferenceException.
				return (PlaceDetailInfoViewModel)View.ViewModelObject;
			}
		}
		#endregion
		#region COMMAND EVENTS
		public virtual void ExecutePlaceIdChange()
		{
			// The property is evaluated twice here, for the target stream and for Sender. Both
			// give the same object unless the view rebinds between the reads.
			PlaceDetailInfo.PlaceIdChange.OnNext(new PlaceIdChangeCommand() { Sender = PlaceDetailInfo});
		}
		
		public virtual void ExecutePosBtn()
		{
			PlaceDetailInfo.PosBtn.OnNext(new PosBtnCommand() { Sender = PlaceDetailInfo});
		}
		
		public virtual void ExecuteAllIntroBtn()
		{
			PlaceDetailInfo.AllIntroBtn.OnNext(new AllIntroBtnCommand() { Sender = PlaceDetailInfo});
		}
		
		public virtual void ExecuteExploreBtn()
		{
			PlaceDetailInfo.ExploreBtn.OnNext(new ExploreBtnCommand() { Sender = PlaceDetailInfo});
		}
		
		public virtual void ExecuteAudioBtn()
		{
			PlaceDetailInfo.AudioBtn.OnNext(new AudioBtnCommand() { Sender = PlaceDetailInfo});
		}
		
		public virtual void ExecuteCommentBtn()
		{
			PlaceDetailInfo.CommentBtn.OnNext(new CommentBtnCommand() { Sender = PlaceDetailInfo});
		}
		
		public virtual void ExecuteBackBtn()
		{
			PlaceDetailInfo.BackBtn.OnNext(new BackBtnCommand() { Sender = PlaceDetailInfo});
		}
		
		public virtual void ExecuteLikeBtn()
		{
			PlaceDetailInfo.LikeBtn.OnNext(new LikeBtnCommand() { Sender = PlaceDetailInfo});
		}
		
		public virtual void ExecutePlaceIdChange(PlaceIdChangeCommand command)
		{
			// The caller's Sender value is lost here. A null command throws on this assignment, so
			// subscribers never receive it.
			command.Sender = PlaceDetailInfo;
			PlaceDetailInfo.PlaceIdChange.OnNext(command);
		}
		
		public virtual void ExecutePosBtn(PosBtnCommand command)
		{
			command.Sender = PlaceDetailInfo;
			PlaceDetailInfo.PosBtn.OnNext(command);
		}
		
		public virtual void ExecuteAllIntroBtn(AllIntroBtnCommand command)
		{
			command.Sender = PlaceDetailInfo;
			PlaceDetailInfo.AllIntroBtn.OnNext(command);
		}
		
		public virtual void ExecuteExploreBtn(ExploreBtnCommand command)
		{
			command.Sender = PlaceDetailInfo;
			PlaceDetailInfo.ExploreBtn.OnNext(command);
		}
		
		public virtual void ExecuteAudioBtn(AudioBtnCommand command)
		{
			command.Sender = PlaceDetailInfo;
			PlaceDetailInfo.AudioBtn.OnNext(command);
		}
		
		public virtual void ExecuteCommentBtn(CommentBtnCommand command)
		{
			command.Sender = PlaceDetailInfo;
			PlaceDetailInfo.CommentBtn.OnNext(command);
		}
		
		public virtual void ExecuteBackBtn(BackBtnCommand command)
		{
			command.Sender = PlaceDetailInfo;
			PlaceDetailInfo.BackBtn.OnNext(command);
		}
		
		public virtual void ExecuteLikeBtn(LikeBtnCommand command)
		{
			command.Sender = PlaceDetailInfo;
			// Sender is stamped before OnNext, so subscribers receive the command with this view
			// model already set.
			PlaceDetailInfo.LikeBtn.OnNext(command);
		}

		#endregion

		#endregion
    }
}
