/*
 * Adds nothing to the base controller, which registers each initialized UserGradeInfoViewModel
 * with its manager.
 */
using Assets.Code.Grade.Services;

namespace TaldeTec
{
    public class UserGradeInfoController : UserGradeInfoControllerBase
    {
        public UserGradeInfoController()
        {
        }

        public override void InitializeUserGradeInfo(UserGradeInfoViewModel viewModel)
        {
            base.InitializeUserGradeInfo(viewModel);
        }
    }
}
