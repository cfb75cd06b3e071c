namespace TaldeTec
{
    /// <summary>
    /// The explore list of the current route must be reloaded.
    /// </summary>
    public class RefreshExploreListEvent
    {
    }
}
