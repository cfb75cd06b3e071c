/*
 * Records which activity section the user picked by writing a fixed number to the view model's
 * index after each base command runs: 1 for Invite, 2 for Share, 3 for Task and 4 for Reward.
 */
namespace TaldeTec
{
    public class ActivityController : ActivityControllerBase
    {
        public ActivityController()
        {
        }

        public override void InitializeActivity(ActivityViewModel viewModel)
        {
            base.InitializeActivity(viewModel);
        }

        public override void Invite(ActivityViewModel viewModel)
        {
            base.Invite(viewModel);
            // Set after the base call, so the base handling still sees the previous index.
            viewModel.index = 1;
        }

        public override void Share(ActivityViewModel viewModel)
        {
            base.Share(viewModel);
            viewModel.index = 2;
        }

        public override void Task(ActivityViewModel viewModel)
        {
            base.Task(viewModel);
            viewModel.index = 3;
        }

        public override void Reward(ActivityViewModel viewModel)
        {
            base.Reward(viewModel);
            viewModel.index = 4;
        }
    }
}
