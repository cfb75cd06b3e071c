namespace TaldeTec
{
    /// <summary>
    /// State of a daily task in the activity list, sorted by this order: not done, done and award to
    /// take, done and taken.
    /// </summary>
    public enum CommonTaskStatus
    {
        NotClick,
        ClickForDaily,
        Close
    }
}
