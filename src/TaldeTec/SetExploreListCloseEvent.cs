namespace TaldeTec
{
    /// <summary>
    /// Tells the route explores screen whether it may close (UnClose true keeps it open).
    /// </summary>
    public class SetExploreListCloseEvent
    {
        public bool UnClose { get; set; }
    }
}
