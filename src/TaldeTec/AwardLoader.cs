using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Loader for the award screens. It adds the award service on top of the generated
    /// registrations.
    /// </summary>
    public class AwardLoader : AwardLoaderBase
    {
        public AwardLoader()
        {
        }

        public override void Load()
        {
            // Runs first so every view-model manager and controller is in the container before the
            // service is registered.
            base.Load();
            Container.RegisterService(new AwardService());
        }
    }
}
