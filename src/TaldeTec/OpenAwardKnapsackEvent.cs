namespace TaldeTec
{
    /// <summary>
    /// Asks for the award knapsack (the award tab of the main panel) to be opened.
    /// </summary>
    public class OpenAwardKnapsackEvent
    {
    }
}
