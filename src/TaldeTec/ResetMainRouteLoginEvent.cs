namespace TaldeTec
{
    /// <summary>
    /// After a login the main route is set again from the user's data.
    /// </summary>
    public class ResetMainRouteLoginEvent
    {
    }
}
