/*
 * Data holder for a route summary with IsActive and IsOnMainpage flags.
 */
namespace TaldeTec
{
    public class RouteSimpleDto
    {
        public int RouteId;
        public string Name;
        public bool IsActive;
        public bool IsOnMainpage;
    }
}
