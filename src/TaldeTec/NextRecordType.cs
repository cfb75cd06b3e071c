namespace TaldeTec
{
    /// <summary>
    /// Which way to step through the grade records.
    /// </summary>
    public enum NextRecordType
    {
        Left,
        Right
    }
}
