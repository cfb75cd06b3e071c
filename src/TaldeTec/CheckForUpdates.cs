/*
 * The concrete update-check scene; all of its members come from CheckForUpdatesBase.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class CheckForUpdates : CheckForUpdatesBase
    {

    }
}
