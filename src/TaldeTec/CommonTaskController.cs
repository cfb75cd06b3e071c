/*
 * Controller for a single daily task item; its initialization only defers to the base class.
 */
namespace  TaldeTec
{
    public class CommonTaskController : CommonTaskControllerBase
    {
        public CommonTaskController()
        {
            
        }

        public override void InitializeCommonTask(CommonTaskViewModel viewModel)
        {
            base.InitializeCommonTask(viewModel);
        }
    }
}
