namespace TaldeTec
{
    /// <summary>
    /// Groups of grade tasks (GradeTaskDto.GradeTaskType).
    /// </summary>
    public enum GradeTaskType
    {
        Everyday = 1,
        Invite = 2,
        OnLine = 3,
        Share = 4
    }
}
