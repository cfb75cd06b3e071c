namespace TaldeTec
{
    /// <summary>
    /// Adds nothing to PDTitleItemBase; the base forwards the detail screen's commands.
    /// </summary>
    public class PDTitleItem : PDTitleItemBase
    {
    }
}
