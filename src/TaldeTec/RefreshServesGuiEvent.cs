namespace TaldeTec
{
    /// <summary>
    /// Asks the serve controller to reload the serves.
    /// </summary>
    public class RefreshServesGuiEvent
    {
    }
}
