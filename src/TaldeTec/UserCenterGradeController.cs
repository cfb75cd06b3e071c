namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.IOC;
    using Newtonsoft.Json;

    public class UserCenterGradeController : UserCenterGradeControllerBase
    {
        [Inject] public UserService UserService;
	    public override void InitializeUserCenterGrade(UserCenterGradeViewModel viewModel)
        {
            base.InitializeUserCenterGrade(viewModel);
        }

        public override void GetUserGrade(UserCenterGradeViewModel viewModel)
        {
            base.GetUserGrade(viewModel);

            // The level shown is always "0"; it is set here without asking any service.
            viewModel.UserGrade = "0";
        }
    }
}
