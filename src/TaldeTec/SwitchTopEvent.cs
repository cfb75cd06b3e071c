/*
 * A concrete event type; its topPlane field and JSON round trip come from SwitchTopEventBase.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Json;
    using uFrame.MVVM;
    
    
    public class SwitchTopEvent : SwitchTopEventBase
    {
        
        public SwitchTopEvent()
        {
        }
    }
}
