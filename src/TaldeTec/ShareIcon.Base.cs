using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.Views;

namespace TaldeTec {
	// Code is generated all changes will be lost. 
    // This class wraps any operation regarding the User Interface. There should be
    // no business or application logic in this class.
    /// <summary>
    /// The View class for ShareIcon, should only be modified in the user region
    /// </summary>
    public class ShareIconBase : ViewComponent
    {
        /// <summary>
        /// The view model object for this view, this is a convenience property that will always return the view model casted to your resolved type
        /// </summary>
        public virtual ShareMainViewModel ShareMain
        {
            // The cast throws when the bound view model is not a ShareMainViewModel and fails with
            // a null reference when no view model is bound.
            get { return (ShareMainViewModel)View.ViewModelObject; }
        }

        /// <summary>
        /// Each parameterless method raises a fresh command with Sender set to the bound view
        /// model.
        /// </summary>
        public virtual void ExecuteShareQQ()
        {
            ShareMain.ShareQQ.OnNext(new ShareQQCommand(){Sender = ShareMain});
        }
        
        public virtual void ExecuteShareWX()
        {
            ShareMain.ShareWX.OnNext(new ShareWXCommand(){Sender = ShareMain});
        }
        
        public virtual void ExecuteShareWEIBO()
        {
            ShareMain.ShareWEIBO.OnNext(new ShareWEIBOCommand(){Sender = ShareMain});
        }
        
        public virtual void ExecuteShareWXFriend()
        {
            ShareMain.ShareWXFriend.OnNext(new ShareWXFriendCommand(){Sender = ShareMain});
        }
        
        public virtual void ExecutePop()
        {
            ShareMain.Pop.OnNext(new PopCommand(){Sender = ShareMain});
        }
        
        public virtual void ExecuteBackBtn()
        {
            ShareMain.BackBtn.OnNext(new BackBtnCommand(){Sender = ShareMain});
        }
        

        //Execution of commands to a signal can also be done by using the 'Command' classes that are generated from the signals
 
        public virtual void ExecuteShareQQ(ShareQQCommand command)
        {
            command.Sender = ShareMain;
            ShareMain.ShareQQ.OnNext(command);
        }
        
        public virtual void ExecuteShareWX(ShareWXCommand command)
        {
            command.Sender = ShareMain;
            ShareMain.ShareWX.OnNext(command);
        }
        
        public virtual void ExecuteShareWEIBO(ShareWEIBOCommand command)
        {
            command.Sender = ShareMain;
            ShareMain.ShareWEIBO.OnNext(command);
        }
        
        public virtual void ExecuteShareWXFriend(ShareWXFriendCommand command)
        {
            command.Sender = ShareMain;
            ShareMain.ShareWXFriend.OnNext(command);
        }
        
        public virtual void ExecutePop(PopCommand command)
        {
            command.Sender = ShareMain;
            ShareMain.Pop.OnNext(command);
        }
        
        public virtual void ExecuteBackBtn(BackBtnCommand command)
        {
            command.Sender = ShareMain;
            ShareMain.BackBtn.OnNext(command);
        }
        
    }
    
}
