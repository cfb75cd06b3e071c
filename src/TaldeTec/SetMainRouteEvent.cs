namespace TaldeTec
{
    /// <summary>
    /// Makes a route the main route.
    /// </summary>
    public class SetMainRouteEvent
    {
        public int RouteId { get; set; }
    }
}
