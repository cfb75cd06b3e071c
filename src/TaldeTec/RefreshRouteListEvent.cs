namespace TaldeTec
{
    /// <summary>
    /// The route list must be reloaded.
    /// </summary>
    public class RefreshRouteListEvent
    {
    }
}
