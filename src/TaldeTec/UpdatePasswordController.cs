/*
 * Handles the update-password command by sending the view model's old and new passwords to the
 * injected UserService and publishing an UpdatePasswordEvent with the boolean result.
 */
using System;
using uFrame.Kernel;

namespace TaldeTec
{
    public class UpdatePasswordController : UpdatePasswordControllerBase
    {

        [uFrame.IOC.Inject]
        public UserService UserService { get; set; }


        public override void InitializeUpdatePassword(UpdatePasswordViewModel viewModel)
        {
            base.InitializeUpdatePassword(viewModel);
        }

        public override void UpdatePassword(UpdatePasswordViewModel viewModel)
        {
            base.UpdatePassword(viewModel);
            UpdatePasswordImpl(viewModel.OldPassword, viewModel.NewPassword);
        }

        /// <summary>
        /// As async void, it lets UpdatePassword return before the service call completes, and its
        /// exceptions never reach that caller.
        /// </summary>
        private async void UpdatePasswordImpl(string oldPassword, string newPassword)
        {
            bool result = await UserService.UpdateUserPassword(oldPassword, newPassword);
            Publish(new UpdatePasswordEvent(result));
        }
    }
}
