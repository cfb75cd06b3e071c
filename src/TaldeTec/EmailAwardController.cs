/*
 * Concrete controller for EmailAward view models. Its initialize override only calls the base,
 * which adds the view model to its manager.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace TaldeTec
{
    
    public class EmailAwardController : EmailAwardControllerBase
    {
        

        public EmailAwardController()
        {
        }

        public override void InitializeEmailAward(EmailAwardViewModel viewModel)
        {
            base.InitializeEmailAward(viewModel);


        }
    }
}
