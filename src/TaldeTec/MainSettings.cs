/*
 * Concrete settings type for the Main scene; it adds no fields.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class MainSettings : MainSettingsBase
    {
	    
    }
}
