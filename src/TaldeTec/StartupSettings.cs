/*
 * Concrete settings type for the Startup scene; it adds no fields.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class StartupSettings : StartupSettingsBase
    {
	    
    }
}
