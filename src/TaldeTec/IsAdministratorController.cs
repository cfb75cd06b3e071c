/*
 * Answers the get-administrator command by setting the view model's IsAdministrator flag from the
 * user's login state.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    public class IsAdministratorController : IsAdministratorControllerBase
    {
        [Inject]
        public UserService UserService;
        public IsAdministratorController()
        {
        }

        public override void InitializeIsAdministrator(IsAdministratorViewModel viewModel)
        {
            base.InitializeIsAdministrator(viewModel);
        }

        public override void GetAdministrator(IsAdministratorViewModel viewModel)
        {
            base.GetAdministrator(viewModel);
            // Only ever sets the flag to true; when not logged in, the previous value is kept.
            if (UserService.IsLogin())
            {
                viewModel.IsAdministrator = true;
            }
        }
    }
}
