/*
 * Handles logout by running the empty base hook and then asking the injected UserService to log
 * the user out.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class LogoutController : LogoutControllerBase
    {
        [Inject]
        public UserService UserService{ get; set; }

        public override void InitializeLogout(LogoutViewModel viewModel)
        {
            base.InitializeLogout(viewModel);
        }

        public override void Logout(LogoutViewModel viewModel)
        {
            base.Logout(viewModel);
            UserService.Logout();
        }

    }
}
