namespace TaldeTec
{
    /// <summary>
    /// State of a task item: not finished, finished with the award to take, award taken.
    /// </summary>
    public enum MissionTaskStatus
    {
        NotOver,
        Over,
        Complete
    }
}
