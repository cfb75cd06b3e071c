/*
 * Runs the base account registrations, then creates a UserService and registers it in the
 * container.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class AccountLoader : AccountLoaderBase
    {
        public override void Load()
        {
            base.Load();

            var service = new UserService();
            this.Container.RegisterService(service);
        }
    }
}
