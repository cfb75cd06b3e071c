/*
 * Gives view components access to the bound LoginByCode view model and fires its GetCode and
 * LoginByCode signals, stamping that view model as each command's Sender.
 */
using uFrame.MVVM;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class GetCodeButtonBase : ViewComponent
    {
        public virtual LoginByCodeViewModel LoginByCode
        {
            get
            {
                // The cast throws if the view is bound to a different view-model type.
                return ((LoginByCodeViewModel)(View.ViewModelObject));
            }
        }

        public virtual void ExecuteGetCode()
        {
            this.LoginByCode.GetCode.OnNext(new GetCodeCommand() { Sender = this.LoginByCode });
        }

        public virtual void ExecuteLoginByCode()
        {
            this.LoginByCode.LoginByCode.OnNext(new LoginByCodeCommand() { Sender = this.LoginByCode });
        }

        /// <summary>
        /// Reuses the caller's command but overwrites its Sender before publishing.
        /// </summary>
        public virtual void ExecuteGetCode(GetCodeCommand command)
        {
            command.Sender = this.LoginByCode;
            this.LoginByCode.GetCode.OnNext(command);
        }

        public virtual void ExecuteLoginByCode(LoginByCodeCommand command)
        {
            command.Sender = this.LoginByCode;
            this.LoginByCode.LoginByCode.OnNext(command);
        }
    }
}
