namespace TaldeTec
{
    /// <summary>
    /// The tabs of the grade screen.
    /// </summary>
    public enum MyGradeTop
    {
        Award,
        Record
    }
}
