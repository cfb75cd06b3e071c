// =====================================================
// uFrame Generated Component (Do not change)
// =====================================================
namespace TaldeTec
{
    using UniRx;
    
    
    public class SignItemBase : uFrame.MVVM.Views.ViewComponent
    {
        
        /// <summary>
        /// Direct cast of the owning view's view model. It throws if the view is bound to anything
        /// other than UserSignViewModel.
        /// </summary>
        public virtual UserSignViewModel UserSign
        {
            get
            {
                return (UserSignViewModel)this.View.ViewModelObject;
            }
        }

        /// <summary>
        /// Builds a fresh click-sign command with the view model as sender and pushes it into the
        /// ClickSign stream.
        /// </summary>
        public virtual void ExecuteClickSign()
        {
            this.UserSign.ClickSign.OnNext(new ClickSignCommand() {Sender = this.UserSign});
        }

        /// <summary>
        /// Same approach for the GetUserSign stream.
        /// </summary>
        public virtual void ExecuteGetUserSign()
        {
            this.UserSign.GetUserSign.OnNext(new GetUserSignCommand() {Sender = this.UserSign});
        }

        /// <summary>
        /// The caller's command object is reused, but its sender is always replaced by this view's
        /// view model.
        /// </summary>
        public virtual void ExecuteClickSign(ClickSignCommand command)
        {
            command.Sender = this.UserSign;
            this.UserSign.ClickSign.OnNext(command);
        }

        /// <summary>
        /// Same sender override, applied before publishing to GetUserSign.
        /// </summary>
        public virtual void ExecuteGetUserSign(GetUserSignCommand command)
        {
            command.Sender = this.UserSign;
            this.UserSign.GetUserSign.OnNext(command);
        }
    }
}
