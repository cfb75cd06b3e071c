namespace TaldeTec
{
    /// <summary>
    /// Asks the AR explore controller to mark an explore point of a route as complete.
    /// </summary>
    public class ExploreCompleteEvent_Send
    {
        public int ExploreId { get; set; }

        public int RouteId { get; set; }
    }
}
