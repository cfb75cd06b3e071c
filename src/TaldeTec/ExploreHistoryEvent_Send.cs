namespace TaldeTec
{
    /// <summary>
    /// Asks the AR explore controller for the history text of an explore point.
    /// </summary>
    public class ExploreHistoryEvent_Send
    {
        public int ExploreId { get; set; }
    }
}
