/*
 * Concrete settings type for the CheckForUpdates scene; it adds no fields.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class CheckForUpdatesSettings : CheckForUpdatesSettingsBase
    {
	    
    }
}
