namespace TaldeTec
{
    /// <summary>
    /// The points page's view: the base binds MyGrade to its text; the award and record lists are
    /// drawn by MyGradeGui from RefreshMyGradeContentEvent.
    /// </summary>
    public class MyGradeView : MyGradeViewBase
    {
    }
}
