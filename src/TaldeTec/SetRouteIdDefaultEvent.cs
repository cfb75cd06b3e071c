namespace TaldeTec
{
    /// <summary>
    /// Resets the main route id to the default one.
    /// </summary>
    public class SetRouteIdDefaultEvent
    {
    }
}
