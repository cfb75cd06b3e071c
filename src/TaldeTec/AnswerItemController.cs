/*
 * Concrete answer-item controller that adds no behavior and leaves view-model registration to the
 * base initializer.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{

    public class AnswerItemController : AnswerItemControllerBase
    {

        public AnswerItemController() : base()
        {
        }
        public override void InitializeAnswerItem(AnswerItemViewModel viewModel)
        {
            base.InitializeAnswerItem(viewModel);
        }
    }
}
