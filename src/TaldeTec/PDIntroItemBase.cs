/*
 * Forwards UI actions from a view component to the command streams on the PlaceDetailInfoViewModel
 * bound to its View. Each action has two overloads: the parameterless one builds a new command
 * with Sender set to the view model, and the one taking a command overwrites its Sender before
 * pushing it, so every command pushed here carries the current view model as Sender. The view
 * model is read afresh from View.ViewModelObject on every call rather than cached.
 */
using UniRx;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using TaldeTec;

namespace TaldeTec
{
    public class PDIntroItemBase : ViewComponent
    {
        
        public virtual PlaceDetailInfoViewModel PlaceDetailInfo
        {
           // A direct cast throws InvalidCastException when the bound object is not a
           // PlaceDetailInfoViewModel; because nothing is cached, rebinding the view takes effect
           // on the next call.
           get { return (PlaceDetailInfoViewModel)View.ViewModelObject; }
        }
        public virtual void ExecutePlaceIdChange()
        {
            // Each call allocates a new command, so no command object is shared between pushes.
            PlaceDetailInfo.PlaceIdChange.OnNext(new PlaceIdChangeCommand(){
                Sender = PlaceDetailInfo        });
        }
        public virtual void ExecutePosBtn()
        {
            PlaceDetailInfo.PosBtn.OnNext(new PosBtnCommand(){
                Sender = PlaceDetailInfo        });
        }
        public virtual void ExecuteAllIntroBtn()
        {
            PlaceDetailInfo.AllIntroBtn.OnNext(new AllIntroBtnCommand(){
                Sender = PlaceDetailInfo        });
        }
        public virtual void ExecuteExploreBtn()
        {
            PlaceDetailInfo.ExploreBtn.OnNext(new ExploreBtnCommand(){
                Sender = PlaceDetailInfo        });
        }
        public virtual void ExecuteAudioBtn()
        {
            PlaceDetailInfo.AudioBtn.OnNext(new AudioBtnCommand(){
                Sender = PlaceDetailInfo        });
        }
        public virtual void ExecuteCommentBtn()
        {
            PlaceDetailInfo.CommentBtn.OnNext(new CommentBtnCommand(){
                Sender = PlaceDetailInfo        });
        }
        public virtual void ExecuteBackBtn()
        {
            PlaceDetailInfo.BackBtn.OnNext(new BackBtnCommand(){
                Sender = PlaceDetailInfo        });
        }
        public virtual void ExecuteLikeBtn()
        {
            PlaceDetailInfo.LikeBtn.OnNext(new LikeBtnCommand(){
                Sender = PlaceDetailInfo        });
        }
        /// <summary>
        /// Whatever Sender the caller set is replaced; a null command throws NullReferenceException
        /// at this assignment.
        /// </summary>
        public virtual void ExecutePlaceIdChange(PlaceIdChangeCommand command)
        {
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
            PlaceDetailInfo.LikeBtn.OnNext(command);
        }
    }
}
