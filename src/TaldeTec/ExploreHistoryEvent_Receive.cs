namespace TaldeTec
{
    /// <summary>
    /// The history of an explore point, as the server returned it.
    /// </summary>
    public class ExploreHistoryEvent_Receive
    {
        public ExploreHistoryDto HistoryItem { get; set; }
    }
}
