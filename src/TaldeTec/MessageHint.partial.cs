/*
 * Concrete view for NewMessageViewModel that forwards each isNewMessage value to the hint
 * component and fires HaveNewMessage once binding has finished.
 */
using uFrame.MVVM;
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{

    /// <summary>
    /// A view of class NewMessageViewModel
    /// </summary>
    public class NewMessageView : NewMessageViewBase
    {
        public NewMessageView()
        {

        }


        public override void isNewMessageChanged(bool arg1)
        {
            // True activates the hint's game object and false deactivates it.
            NewMessageHint.ShowNewMessageHint(arg1);
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
        

        public override void AfterBind()
        {
            base.AfterBind();
           HaveNewMessaga();
        }

        /// <summary>
        /// 是否有新的消息
        /// </summary>
        public void HaveNewMessaga()
        {
            // The command lives on the bound view model, so calling this before binding does
            // nothing.
            if (!IsBound)
            {
                return;
            }
            ExecuteHaveNewMessage();
        }
    }
}
