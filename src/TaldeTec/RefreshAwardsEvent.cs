namespace TaldeTec
{
    /// <summary>
    /// The user's awards changed; award lists reload.
    /// </summary>
    public class RefreshAwardsEvent
    {
    }
}
