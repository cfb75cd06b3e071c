/*
 * Controller for the version view model with an injected VersionService. Initialization and
 * GetVersion do nothing beyond calling the base class.
 */
using Assets.Code.UserCenter.Services;
using UnityEngine;
using uFrame.IOC;

namespace TaldeTec
{
    public class VersionController : VersionControllerBase
    {
        [Inject]
        public VersionService VersionService;

        public override void InitializeVersion(VersionViewModel viewModel)
        {
            base.InitializeVersion(viewModel);
        }

        public override void GetVersion(VersionViewModel viewModel)
        {
            base.GetVersion(viewModel);
        }
    }
}
