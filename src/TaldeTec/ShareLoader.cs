using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
/// <summary>
/// Loader the sets the necessary IOC container bindings for the System.  Every system needs a loader for injection to
/// work.
/// </summary>
namespace TaldeTec {
    public partial class ShareLoader : ShareLoaderBase
    {
        public override void Load()
        {
            // Keeps the generated registrations; additions belong after this call.
            base.Load();
        }
    }
}
