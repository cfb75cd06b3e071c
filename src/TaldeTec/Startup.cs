/*
 * The concrete Startup scene; all of its members come from StartupBase.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class Startup : StartupBase
    {

    }
}
