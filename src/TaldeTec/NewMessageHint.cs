/*
 * Component on the view's game object that reaches the view's NewMessageViewModel to fire its
 * HaveNewMessage command. The subclass shows or hides the whole object.
 */
using uFrame.MVVM.Views;
using UnityEngine;

namespace TaldeTec
{
    public class NewMessageHintBase : ViewComponent
    {
        public NewMessageHintBase()
        {
        }

        public virtual NewMessageViewModel NewMessage
        {
            // The attached view must hold a NewMessageViewModel, or this cast throws.
            get { return (NewMessageViewModel)View.ViewModelObject; }
        }

        public virtual void ExecuteHaveNewMessage()
        {
            NewMessage.HaveNewMessage.OnNext(new HaveNewMessageCommand() { Sender = NewMessage });
        }

        public virtual void ExecuteHaveNewMessage(HaveNewMessageCommand command)
        {
            // Any Sender the caller set is replaced with this view's model.
            command.Sender = NewMessage;
            NewMessage.HaveNewMessage.OnNext(command);
        }
    }

    public class NewMessageHint : NewMessageHintBase
    {
        public override void Awake()
        {
            base.Awake();
        }

        public void ShowNewMessageHint(bool isAction)
        {
            // Passing false deactivates the entire game object, not only this component.
            gameObject.SetActive(isAction);
        }
    }
}
