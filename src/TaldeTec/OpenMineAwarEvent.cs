namespace TaldeTec
{
    /// <summary>
    /// Asks the mine screen to open its award frame.
    /// </summary>
    public class OpenMineAwarEvent
    {
    }
}
