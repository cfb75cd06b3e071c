namespace TaldeTec
{
    /// <summary>
    /// Adds nothing to PDNameItemBase; the base forwards the detail screen's commands.
    /// </summary>
    public class PDNameItem : PDNameItemBase
    {
    }
}
