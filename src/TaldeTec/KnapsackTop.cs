namespace TaldeTec
{
    /// <summary>
    /// The tabs of the figure knapsack.
    /// </summary>
    public enum KnapsackTop
    {
        None,
        All,
        Lane,
        Wharf,
        Object,
        Building
    }
}
