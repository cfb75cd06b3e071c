/*
 * Sets a new password from the view model's Password1 field through UserService and announces the
 * outcome with a SetPasswordEvent.
 */
using System;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class SetPasswordController : SetPasswordControllerBase
    {
        [Inject]
        public UserService UserService;

        public override void InitializeSetPassword(SetPasswordViewModel viewModel)
        {
            base.InitializeSetPassword(viewModel);
        }

        public override void SetPassword(SetPasswordViewModel viewModel)
        {
            base.SetPassword(viewModel);

            SetPasswordImpl(viewModel.Password1);
        }

        /// <summary>
        /// Being async void, this lets SetPassword return before the service answers. The event is
        /// published after the awaited result arrives and carries its true or false value.
        /// </summary>
        private async void SetPasswordImpl(string password)
        {
            bool success = await UserService.SetUserPassword(password);

            Publish(new SetPasswordEvent(success));
        }

    }
}
