namespace TaldeTec
{
    /// <summary>
    /// Adds nothing to PPAllIntroBase; the base forwards the detail screen's commands.
    /// </summary>
    public class PPAllIntro : PPAllIntroBase
    {
    }
}
