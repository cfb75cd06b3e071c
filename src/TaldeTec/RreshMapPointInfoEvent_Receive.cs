namespace TaldeTec
{
    /// <summary>
    /// The state of the map points changed (an explore point completed, an award used); the map
    /// reloads them.
    /// </summary>
    public class RreshMapPointInfoEvent_Receive
    {
    }
}
