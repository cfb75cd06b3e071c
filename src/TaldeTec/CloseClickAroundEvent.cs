/*
 * Event pairing an isOpen flag with a RouteDto, both unchecked auto-properties.
 */
namespace TaldeTec
{
    public class CloseClickAroundEvent
    {
        public bool isOpen { get; set; }   

        public RouteDto routeDto { get; set; }
    }
}
