/*
 * Sets the grade text of a user-center view model whenever GetUserGrade is called, using the
 * injected grade-record service.
 */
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

        /// <summary>
        /// Only GetUserGrade reads this, and it converts the awaited value to a string for display.
        /// </summary>
        [Inject] public Assets.Code.Grade.Services.GradeRecordServices GradeRecordServices;

        public override async void GetUserGrade(UserCenterGradeViewModel viewModel)
        {
            base.GetUserGrade(viewModel);

            // The user's points as the server holds them.
            viewModel.UserGrade = (await GradeRecordServices.GetUserGrade()).ToString();
        }
    }
}
