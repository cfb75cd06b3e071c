namespace TaldeTec
{
    /// <summary>
    /// Adds nothing to PPIntroBase; the base forwards the detail screen's commands.
    /// </summary>
    public class PPIntro : PPIntroBase
    {
    }
}
