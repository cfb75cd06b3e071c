namespace TaldeTec
{
    /// <summary>
    /// The awards shown on the mine screen must be reloaded.
    /// </summary>
    public class RefreshMineAwardEvent
    {
    }
}
