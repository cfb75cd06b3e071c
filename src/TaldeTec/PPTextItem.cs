namespace TaldeTec
{
    /// <summary>
    /// Adds nothing to PPTextItemBase; the base forwards the detail screen's commands.
    /// </summary>
    public class PPTextItem : PPTextItemBase
    {
    }
}
