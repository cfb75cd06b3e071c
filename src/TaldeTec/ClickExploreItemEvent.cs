namespace TaldeTec
{
    /// <summary>
    /// An explore item in the route's explore list was clicked; the map opens that explore point.
    /// </summary>
    public class ClickExploreItemEvent
    {
        public int ExploreId { get; set; }
    }
}
